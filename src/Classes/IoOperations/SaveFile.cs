using System;
using System.IO;
using System.Xml;
using Password.Classes.Security;
using ProbsolCollection.Classes;

namespace Password.Classes.IoOperations
{
    public static class SaveFile
    {
        const string Uid = "C3";

        public static void SaveUserLogFile(ref XmlDocument xdoc)
        {
            string ErrNum = "1";
            try
            {
                xdoc.Save(FilesLocation.UserLogFilePath);
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
        }

        /// <summary>
        /// Re-encrypts a data file with a new password. FilePath may be the stored "(Default)"
        /// form. Returns false when the file does not open with OldPassword.
        /// </summary>
        public static bool SaveUserDataFile(string FilePath, string OldPassword, string NewPassword)
        {
            string path = FilesLocation.GetFullPath(FilePath);
            XmlDocument xdoc = OpenFiles.OpenDataFile(path, OldPassword);
            if (xdoc == null)
            {
                return false;
            }
            return SaveDataFile(path, xdoc.OuterXml, NewPassword);
        }

        /// <summary>
        /// Writes the text of a data file encrypted with Password.
        /// </summary>
        public static bool SaveDataFile(string FilePath, string Xml, string Password)
        {
            string ErrNum = "2";
            try
            {
                string encrypted;
                if (EncryptDecrypt.EncryptString(Xml, Password, true, out encrypted))
                {
                    File.WriteAllText(FilePath, encrypted);
                    return true;
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return false;
        }
    }
}
