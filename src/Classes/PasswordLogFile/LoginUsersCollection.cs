using System;
using System.Collections.Generic;
using System.Xml;
using Password.Classes.IoOperations;
using Password.Classes.Security;
using ProbsolCollection.Classes;

namespace Password.Classes.PasswordLogFile
{
    /// <summary>
    /// The accounts of the user log and the account that is logged in.
    /// </summary>
    class LoginUsersCollection
    {
        private const string Uid = "C7";

        public class LoginUser
        {
            public string AdminName;
            public string AdminPassword;
            public string FilePath;
            public string CreatedDate;
            public string LastAccess;
        }

        /// <summary>
        /// The logged-in account: the plain password, which is the data file's key, and the real
        /// data file path. All fields are null while nobody is logged in.
        /// </summary>
        public static LoginUser CurrentLogin = new LoginUser();

        /// <summary>
        /// The accounts as the user log stores them: encrypted password and the path as stored,
        /// possibly "(Default)...". Null means "not loaded"; GetAllUsers loads it.
        /// </summary>
        internal static List<LoginUser> AllUsers;

        protected static List<LoginUser> GetAllUsers()
        {
            string ErrNum = "1";
            if (AllUsers == null)
            {
                AllUsers = new List<LoginUser>();
                try
                {
                    XmlDocument xdoc = OpenFiles.OpenLogFile();
                    if (xdoc != null)
                    {
                        foreach (XmlNode item in xdoc.SelectNodes("/users/all/New"))
                        {
                            LoginUser user = new LoginUser();
                            user.AdminName = item.ChildNodes[0].InnerText;
                            user.AdminPassword = item.ChildNodes[1].InnerText;
                            user.CreatedDate = item.ChildNodes[2].InnerText;
                            user.LastAccess = item.ChildNodes[3].InnerText;
                            user.FilePath = item.ChildNodes[4].InnerText;
                            AllUsers.Add(user);
                        }
                    }
                }
                catch (Exception ex)
                {
                    EMessage.SetError(Uid, ErrNum, ex.Message);
                }
            }
            return AllUsers;
        }

        private static LoginUser FindUser(string UserName)
        {
            foreach (LoginUser user in GetAllUsers())
            {
                if (user.AdminName == UserName)
                {
                    return user;
                }
            }
            return null;
        }

        public static bool IsUserAlreadyExist(string UserName)
        {
            return FindUser(UserName) != null;
        }

        /// <summary>
        /// Renames the logged-in account. It must be called while CurrentLogin still holds the old
        /// name; the account takes CurrentLogin's file path, which the rename has changed.
        /// </summary>
        public static void UpdateUserName_InList(string NewName)
        {
            LoginUser user = FindUser(CurrentLogin.AdminName);
            if (user != null)
            {
                user.AdminName = NewName;
                user.FilePath = CurrentLogin.FilePath;
            }
        }

        /// <summary>
        /// With IsEncrypted false the password is encrypted with itself as key before it is stored.
        /// </summary>
        public static void UpdatePassword_InList(string UserName, string Password, bool IsEncrypted)
        {
            LoginUser user = FindUser(UserName);
            if (user != null)
            {
                if (!IsEncrypted)
                {
                    EncryptDecrypt.EncryptString(Password, Password, true, out Password);
                }
                user.AdminPassword = Password;
            }
        }

        /// <summary>
        /// Checks a name and password against the accounts. On success CurrentLogin is filled and
        /// true is returned.
        /// </summary>
        public static bool Login(string UserName, string Password)
        {
            LoginUser user = FindUser(UserName);
            string encp;
            if (user == null || !EncryptDecrypt.EncryptString(Password, Password, true, out encp) || encp != user.AdminPassword)
            {
                return false;
            }
            CurrentLogin.AdminName = user.AdminName;
            CurrentLogin.AdminPassword = Password;
            CurrentLogin.FilePath = FilesLocation.GetFullPath(user.FilePath);
            CurrentLogin.CreatedDate = user.CreatedDate;
            CurrentLogin.LastAccess = user.LastAccess;
            return true;
        }
    }
}
