using System;
using System.IO;
using System.Windows.Forms;
using System.Xml;
using Password.Classes.Security;
using ProbsolCollection.Classes;

namespace Password.Classes.IoOperations
{
    public static class OpenFiles
    {
        const string Uid = "C2";

        /// <summary>
        /// The program's folder, ending in a backslash. Copied password files and the user log
        /// live here.
        /// </summary>
        public static string startupPath = Application.StartupPath + "\\";

        /// <summary>
        /// Returns null when there is no user log yet.
        /// </summary>
        public static XmlDocument OpenLogFile()
        {
            XmlDocument xdoc = null;
            string ErrNum = "1";
            try
            {
                if (File.Exists(FilesLocation.UserLogFilePath))
                {
                    xdoc = new XmlDocument();
                    xdoc.Load(FilesLocation.UserLogFilePath);
                }
            }
            catch (Exception ex)
            {
                xdoc = null;
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return xdoc;
        }

        /// <summary>
        /// Decrypts a password data file. Returns null when the file is missing, the password is
        /// wrong or the text is not a password data file.
        /// </summary>
        public static XmlDocument OpenDataFile(string FilePath, string Password)
        {
            string ErrNum = "2";
            try
            {
                string xml;
                if (EncryptDecrypt.DecryptString(File.ReadAllText(FilePath), Password, true, out xml))
                {
                    XmlDocument xdoc = new XmlDocument();
                    xdoc.LoadXml(xml);
                    if (xdoc.DocumentElement.Name == FilesLocation.DataFileRoot)
                    {
                        return xdoc;
                    }
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return null;
        }
    }
}
