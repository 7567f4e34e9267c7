/*
 * Shows the login form and starts a message loop tied to no form, so closing a form does not by
 * itself end the program.
 */
using System;
using System.Windows.Forms;

namespace Password
{
    static class Program
    {
        /// <summary>
        /// The main entry point for the application.
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            Password.Forms.Form_login loginForm = new Forms.Form_login(true);
            loginForm.Show();

            Application.Run();
        }
    }
}
