using System;
using System.Collections.Generic;
using System.Xml;
using Password.Classes.IoOperations;
using Password.Classes.PasswordLogFile;
using ProbsolCollection.Classes;

namespace Password.Classes.PasswordDataFile
{
    /// <summary>
    /// Reads the logged-in account's data file: a "passwords" root holding "node" elements with a
    /// "path" attribute, each holding "entry" elements with Id, UserName, Password, Url, Comment
    /// and LastModified attributes.
    /// </summary>
    public class RetrievePasswords
    {
        const string Uid = "C5";

        /// <summary>
        /// Returns null when the data file does not open with the account's password. Total gets
        /// the number of entries, and every user name is offered for auto-complete.
        /// </summary>
        public List<PasswordCollection.PasswordTreeNode> LoadAllPasswords(ref int Total)
        {
            string ErrNum = "1";
            try
            {
                XmlDocument xdoc = OpenFiles.OpenDataFile(LoginUsersCollection.CurrentLogin.FilePath, LoginUsersCollection.CurrentLogin.AdminPassword);
                if (xdoc == null)
                {
                    return null;
                }
                List<PasswordCollection.PasswordTreeNode> nodes = new List<PasswordCollection.PasswordTreeNode>();
                Total = 0;
                foreach (XmlElement node in xdoc.DocumentElement.SelectNodes("node"))
                {
                    PasswordCollection.PasswordTreeNode tnode = new PasswordCollection.PasswordTreeNode();
                    tnode.Nodepath = node.GetAttribute("path");
                    tnode.PasswordList = new List<PasswordCollection.PasswordTreeNode.PasswordsDetails>();
                    foreach (XmlElement entry in node.SelectNodes("entry"))
                    {
                        PasswordCollection.PasswordTreeNode.PasswordsDetails pd = new PasswordCollection.PasswordTreeNode.PasswordsDetails();
                        pd.Id = entry.GetAttribute("Id");
                        pd.UserName = entry.GetAttribute("UserName");
                        pd.Password = entry.GetAttribute("Password");
                        pd.Url = entry.GetAttribute("Url");
                        pd.Comment = entry.GetAttribute("Comment");
                        pd.LastModified = entry.GetAttribute("LastModified");
                        tnode.PasswordList.Add(pd);
                        PasswordCollection.AutoCompleteUserNames.AddUserName(pd.UserName);
                        Total++;
                    }
                    nodes.Add(tnode);
                }
                return nodes;
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// One '*' per character of the password.
        /// </summary>
        public static string GetHiddenPassword(string Password)
        {
            return new string('*', Password.Length);
        }
    }
}
