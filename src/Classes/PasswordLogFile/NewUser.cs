using System;
using System.Collections.Generic;
using System.Xml;
using Password.Classes.IoOperations;
using Password.Classes.Security;
using ProbsolCollection.Classes;

namespace Password.Classes.PasswordLogFile
{
    class NewUser : LoginUsersCollection
    {
        const string Uid = "C10";

        /// <summary>
        /// Adds an account to the user log, creating the log when there is none. FilePath is
        /// stored as given. With IsNewFile an empty data file encrypted with Password is written
        /// there too.
        /// </summary>
        public bool CreateNewUser(string UserName, string Password, string FilePath, bool IsNewFile)
        {
            string ErrNum = "1";
            try
            {
                // Loaded before the log changes, so the new account is added only once.
                List<LoginUser> users = GetAllUsers();
                XmlDocument xdoc = OpenFiles.OpenLogFile();
                if (xdoc == null)
                {
                    xdoc = new XmlDocument();
                    xdoc.LoadXml("<users><all /></users>");
                }

                LoginUser user = new LoginUser();
                user.AdminName = UserName;
                EncryptDecrypt.EncryptString(Password, Password, true, out user.AdminPassword);
                user.CreatedDate = DateTime.Now.ToString();
                user.LastAccess = user.CreatedDate;
                user.FilePath = FilePath;

                if (IsNewFile && !SaveFile.SaveDataFile(FilesLocation.GetFullPath(FilePath), "<" + FilesLocation.DataFileRoot + " />", Password))
                {
                    return false;
                }

                // Children in the order the log is read by: name, encrypted password, created
                // date, last access, data file path.
                XmlElement entry = xdoc.CreateElement("New");
                string[] names = { "Name", "Password", "Created", "LastAccess", "FilePath" };
                string[] values = { user.AdminName, user.AdminPassword, user.CreatedDate, user.LastAccess, user.FilePath };
                for (int i = 0; i < names.Length; i++)
                {
                    entry.AppendChild(xdoc.CreateElement(names[i])).InnerText = values[i];
                }
                xdoc.SelectSingleNode("/users/all").AppendChild(entry);
                SaveFile.SaveUserLogFile(ref xdoc);
                users.Add(user);
                return true;
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return false;
        }
    }
}
