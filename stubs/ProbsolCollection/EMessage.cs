// Stand-in for the maker's ProbsolCollection message library, which cannot be had. Only the
// members the program calls are here.
using System;
using System.Windows.Forms;

namespace ProbsolCollection.Classes
{
    public static class EMessage
    {
        /// <summary>
        /// Reports a caught error as one line on standard error. It shows no dialog, so it never
        /// blocks.
        /// </summary>
        public static void SetError(string Uid, string ErrNum, string Message)
        {
            Console.Error.WriteLine("Error " + Uid + "-" + ErrNum + ": " + Message);
        }

        public static void ShowExclamination(string Message)
        {
            MessageBox.Show(Message, "Password Manager", MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }
    }
}
