/*
 * Edits one user's entry in the user log XML. Each method loads the document through
 * OpenFiles.OpenLogFile, walks the /users/all/New nodes and picks the entry whose first child text
 * equals the session's AdminName or a given name. It changes that entry's child values and writes
 * the whole document back with SaveFile.SaveUserLogFile. Going by how the children are used, child
 * 0 holds the name, 1 the encrypted password, 3 the last access time and 4 the data file path.
 * CurrentLogin is shared session state: it is read for the match and updated after a rename or
 * password change. Exceptions are caught and sent to EMessage.SetError with Uid and a per-method
 * position code, and the bool methods then return false.
 */
using System;
using Password.Classes.IoOperations;
using ProbsolCollection.Classes;
using Password.Classes.Security;
using System.Xml;

namespace Password.Classes.PasswordLogFile
{
    /// <summary>
    /// Inherits LoginUsersCollection, whose UpdatePassword_InList is called unqualified below to
    /// keep the in-memory account list in step with the file.
    /// </summary>
    class ChangeLoginInformation : LoginUsersCollection
    {
        /// <summary>
        /// Passed as the first argument to every EMessage.SetError call in this class, paired with
        /// each method's error_pos.
        /// </summary>
        const string Uid = "C9";

        /// <summary>
        /// Update user LastTimeAccess 
        /// </summary>
        public void UpdateUserATime()
        {
            // Skipped when no one is logged in, so the log file is neither read nor written
            // without a session name and password.
            if (CurrentLogin.AdminName != null && CurrentLogin.AdminPassword != null)
            {
                try
                {
                    XmlDocument xdoc = OpenFiles.OpenLogFile();
                    XmlNodeList xNodeList;

                    xNodeList = xdoc.SelectNodes("/users/all/New");
                    foreach (XmlNode item in xNodeList)
                    {
                        // The match is exact, case-sensitive text equality on the entry's first
                        // child.
                        if (item.ChildNodes[0].InnerText == CurrentLogin.AdminName)
                        {
                            // Writes the local time as text in the current culture's default
                            // DateTime format.
                            item.ChildNodes[3].InnerText = DateTime.Now.ToString();
                            break;
                        }
                    }
                    // Saves even when no entry matched, and this method does not check for a null
                    // document before SelectNodes.
                    SaveFile.SaveUserLogFile(ref xdoc);
                }
                catch (Exception ex)
                {
                    string error_pos = "1";
                    EMessage.SetError(Uid, error_pos, ex.Message);
                }
            }
        }

        /// <summary>
        /// Deletes user account
        /// </summary>
        /// <returns>return true if deleted</returns>
        public bool deleteUserAccount()
        {
            bool flag = false;
            string error_pos = "2";
            try
            {
                XmlDocument xdoc = OpenFiles.OpenLogFile();
                XmlNodeList xNodeList;

                // A null document is treated as nothing to delete, and false is returned.
                if (xdoc == null)
                {
                    return false;
                }

                xNodeList = xdoc.SelectNodes("/users/all/New");
                foreach (XmlNode item in xNodeList)
                {
                    if (item.ChildNodes[0].InnerText == CurrentLogin.AdminName)
                    {
                        // The break that follows stops the enumeration as soon as the node list
                        // has been changed.
                        item.ParentNode.RemoveChild(item);
                        flag = true;
                        break;
                    }
                }
                // Writes only if a node was removed, so a missing user leaves the file untouched
                // and the method returns false.
                if (flag)
                {
                    SaveFile.SaveUserLogFile(ref xdoc);
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, error_pos, ex.Message);
                flag = false;
            }
            return flag;
        }

        /// <summary>
        /// Update AdminUserName
        /// </summary>
        /// <param name="NewAdminName">New User Name</param>
        public bool UpdateAccountName(string NewAdminName)
        {
            bool flag = false;
            string error_pos = "3";
            try
            {
                XmlDocument xdoc = OpenFiles.OpenLogFile();
                if (xdoc == null)
                {
                    return false;
                }

                XmlNodeList xNodeList;

                xNodeList = xdoc.SelectNodes("/users/all/New");
                foreach (XmlNode item in xNodeList)
                {
                    if (item.ChildNodes[0].InnerText == CurrentLogin.AdminName)
                    {
                        // Keeps the folder and swaps the file name. For example, C:\Data\bob.psm
                        // with "alice" gives C:\Data\alice.psm. With no backslash, lastSlash is -1
                        // and the result is just alice.psm.
                        int lastSlash = CurrentLogin.FilePath.LastIndexOf('\\');
                        string newloc = CurrentLogin.FilePath.Substring(0, lastSlash + 1) + NewAdminName + ".psm";

                        // The log entry changes only after the move succeeds. RenameFile returns
                        // false for a null FilePath or a failed move, and the loop still breaks,
                        // so flag stays false and nothing is saved.
                        if (RenameFile(CurrentLogin.FilePath, newloc))
                        {
                            item.ChildNodes[0].InnerText = NewAdminName;
                            item.ChildNodes[4].InnerText = newloc;
                            CurrentLogin.FilePath = newloc;
                            flag = true;
                        }
                        break;
                    }
                }
                if (flag)
                {
                    LoginUsersCollection.UpdateUserName_InList(NewAdminName);
                    // The backup path is built from the old name, so this line must run before
                    // AdminName is reassigned. With old name bob, the file removed is
                    // BackupFolderPath + bob.bak, and File.Delete does not throw when that file is
                    // absent.
                    System.IO.File.Delete(FilesLocation.BackupFolderPath + CurrentLogin.AdminName + ".bak");
                    CurrentLogin.AdminName = NewAdminName;
                    // The log is saved last, after the data file has already been renamed on disk.
                    SaveFile.SaveUserLogFile(ref xdoc);
                }
            }
            catch (Exception ex)
            {
                flag = false;
                EMessage.SetError(Uid, error_pos, ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// Update Admin Password
        /// </summary>
        /// <param name="Username"></param>
        /// <param name="OldPassword">Data file Password</param>
        /// <param name="NewPassword">New Password</param>
        /// <returns></returns>
        public bool UpdateAccountPass(string Username, string OldPassword, string NewPassword)
        {
            bool flag = false;
            string error_pos = "4";
            try
            {
                XmlDocument xdoc = OpenFiles.OpenLogFile();
                if (xdoc == null)
                {
                    return false;
                }

                XmlNodeList xNodeList;

                xNodeList = xdoc.SelectNodes("/users/all/New");
                foreach (XmlNode item in xNodeList)
                {
                    // Matches the given Username rather than the session, so any listed account
                    // can be targeted.
                    if (item.ChildNodes[0].InnerText == Username)
                    {
                        string encp;
                        // The new password is encrypted with itself as the key, and the result
                        // replaces child 1.
                        EncryptDecrypt.EncryptString(NewPassword, NewPassword, true, out encp);
                        item.ChildNodes[1].InnerText = encp;
                        flag = true;

                        // When the password really changes, the data file at child 4 is
                        // re-encrypted from OldPassword to NewPassword. The shorter overloads pass
                        // the same value twice, which skips this step.
                        if (OldPassword != NewPassword)
                        {
                            // If re-encryption fails, flag turns false and neither the log file
                            // nor the account list and session change.
                            if (!SaveFile.SaveUserDataFile(item.ChildNodes[4].InnerText, OldPassword, NewPassword))
                            {
                                flag = false;
                                EMessage.ShowExclamination("Password file is not valid.");
                            }
                        }

                        if (flag)
                        {
                            // Runs only after the data file step succeeded, so the in-memory list
                            // never holds a value the file lacks.
                            UpdatePassword_InList(Username, encp, true);
                            // The session keeps its password unless it is this user's.
                            if (Username == CurrentLogin.AdminName)
                            {
                                CurrentLogin.AdminPassword = NewPassword;
                            }
                        }
                        break;
                    }
                }

                if (flag)
                {
                    SaveFile.SaveUserLogFile(ref xdoc);
                }
            }
            catch (Exception ex)
            {
                flag = false;
                EMessage.SetError(Uid, error_pos, ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// Update the password of user
        /// NOTE: IF USER USES SAME PASSWORD AS FAR AS DATA FILE IS CONCERN 
        /// USE THIS METHOD
        /// </summary>
        /// <param name="Username">Name of user</param>
        /// <param name="NewPassword">Data file Password</param>
        /// <returns></returns>
        public bool UpdateAccountPass(string Username, string NewPassword)
        {
            // Old and new are equal, so only the log entry is rewritten and the data file is left
            // alone.
            return UpdateAccountPass(Username, NewPassword, NewPassword);
        }

        /// <summary>
        /// USE THIS METHOD IF USER IS LOGGED IN
        /// NOTE: IF USER USES SAME PASSWORD AS FAR AS DATA FILE IS CONCERN 
        /// USE THIS METHOD
        /// </summary>
        /// <param name="NewPassword">Data file Password</param>
        /// <returns></returns>
        public bool UpdateAccountPass(string NewPassword)
        {
            // Targets the session's own account, so CurrentLogin.AdminPassword is also updated on
            // success.
            return UpdateAccountPass(CurrentLogin.AdminName, NewPassword);
        }

        /// <summary>
        /// Update Date Time
        /// </summary>
        /// <param name="NewDate">System date + Time</param>
        public bool UpdateLastAccess(string NewDate)
        {
            bool flag = false;
            string error_pos = "5";
            try
            {
                XmlDocument xdoc = OpenFiles.OpenLogFile();
                if (xdoc == null)
                {
                    return false;
                }

                XmlNodeList xNodeList;

                xNodeList = xdoc.SelectNodes("/users/all/New");
                foreach (XmlNode item in xNodeList)
                {
                    // There is no break here, so every entry carrying the session's name gets
                    // NewDate, whereas the other methods stop at the first match.
                    if (item.ChildNodes[0].InnerText == CurrentLogin.AdminName)
                    {
                        // NewDate is stored exactly as given, with no parsing or format check.
                        item.ChildNodes[3].InnerText = NewDate;
                        flag = true;
                    }
                }
                if (flag)
                {
                    SaveFile.SaveUserLogFile(ref xdoc);
                }
            }
            catch (Exception ex)
            {
                flag = false;
                EMessage.SetError(Uid, error_pos, ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// Changes Users file name
        /// </summary>
        /// <param name="Filepath"></param>
        /// <param name="NewFilePath"></param>
        private bool RenameFile(string Filepath, string NewFilePath)
        {
            bool flag = false;
            string error_pos = "6";
            try
            {
                // A null source yields false without trying the move. File.Move throws if the
                // target already exists, and that exception lands in the catch and also yields
                // false.
                if (Filepath != null)
                {
                    System.IO.File.Move(Filepath, NewFilePath);
                    flag = true;
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, error_pos, ex.Message);
            }
            return flag;
        }

        /// <summary>
        /// Points the session user's child 4 at NewLocation without moving any file or changing
        /// CurrentLogin.FilePath.
        /// </summary>
        public bool UpdateFileLocation(string NewLocation)
        {
            string error_pos = "7";
            bool flag = false;
            try
            {
                XmlDocument xdoc = OpenFiles.OpenLogFile();
                if (xdoc == null)
                {
                    return false;
                }

                XmlNodeList xNodeList;

                xNodeList = xdoc.SelectNodes("/users/all/New");
                foreach (XmlNode item in xNodeList)
                {
                    if (item.ChildNodes[0].InnerText == CurrentLogin.AdminName)
                    {
                        item.ChildNodes[4].InnerText = NewLocation;
                        flag = true;
                        break;
                    }
                }
                if (flag)
                {
                    SaveFile.SaveUserLogFile(ref xdoc);
                }
            }
            catch (Exception ex)
            {
                flag = false;
                EMessage.SetError(Uid, error_pos, ex.Message);
            }
            return flag;
        }
    }
}
