/*
 * Keeps one in-memory list of password tree nodes, each holding a path and its password entries,
 * and lets callers add, find, update, remove and rename them. The list lives in a static field
 * shared by all instances. It is loaded lazily through RetrievePasswords on the first call to
 * GetAllPasswords, and a forced refresh or RESET makes the next call load it again. Lookups match
 * a node by its path and an entry by its Id, returning list positions that the update and remove
 * methods then use. Failures are reported through EMessage.SetError and turned into false, null or
 * -1 results instead of being thrown.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;


using ProbsolCollection.Classes;

namespace Password.Classes.PasswordDataFile
{
    public class PasswordCollection
    {
        /// <summary>
        /// Sent to EMessage.SetError together with the ErrNum of the method that failed, so each
        /// error report names both this class and the method.
        /// </summary>
        private const string Uid = "C6";
        /// <summary>
        /// Shared by every instance. Null means nothing is loaded yet; once loaded, callers get
        /// this same list and change it in place.
        /// </summary>
        static List<PasswordTreeNode> AllPasswordColl;

        /// <summary>
        /// Loads the list at most once until a refresh is forced. With ForceToRefresh true the
        /// cache is dropped first, so the list is read again. If loading throws, the field stays
        /// null and null is returned, so a caller that then reads Count ends up in its own catch.
        /// </summary>
        public List<PasswordTreeNode> GetAllPasswords(bool ForceToRefresh)
        {
            string ErrNum = "1";
            try
            {
                if (ForceToRefresh == true)
                {
                    AllPasswordColl = null;
                }

                if (AllPasswordColl == null)
                {
                    RetrievePasswords retrivePasswords = new RetrievePasswords();
                    // Total_Passwords is passed by ref, so the count is set as part of the same
                    // load.
                    AllPasswordColl = retrivePasswords.LoadAllPasswords(ref Total_Passwords);
                }

            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return AllPasswordColl;
        }

        /// <summary>
        /// Changes only when LoadAllPasswords sets it through the ref argument. Adding or removing
        /// entries here does not update it.
        /// </summary>
        static int Total_Passwords=0;
        public static int TotalPasswords
        {
            get
            {
                return Total_Passwords;
            }
        }


        /// <summary>
        /// Merges a whole node. If a stored node has exactly the same Nodepath (case-sensitive),
        /// every entry of the new node is appended to it and no Id duplicates are checked.
        /// Otherwise the node object itself is stored. Either way it returns true, and false only
        /// after an exception.
        /// </summary>
        public bool AddNewPassword(PasswordTreeNode NewPasswordNode)
        {
            bool IsUpdate = false;
            string ErrNum = "2";
            try
            {
                List<PasswordTreeNode> CollAllPasswords = GetAllPasswords(false);
                for (int i = 0; i < CollAllPasswords.Count; i++)
                {
                    if (CollAllPasswords[i].Nodepath == NewPasswordNode.Nodepath)
                    {
                        IsUpdate = true;
                        foreach (PasswordTreeNode.PasswordsDetails pDetails in NewPasswordNode.PasswordList)
                        {
                            CollAllPasswords[i].PasswordList.Add(pDetails);
                        }
                        break;
                    }
                }

                if (IsUpdate == false)
                {
                    // AllPasswordColl is the same list object that GetAllPasswords returned above,
                    // so this appends to CollAllPasswords.
                    AllPasswordColl.Add(NewPasswordNode);
                    IsUpdate = true;
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return IsUpdate;
        }
        /// <summary>
        /// Adds one entry under Nodepath and creates a new node with a one-item list when no stored
        /// node has that exact path. For example, adding to "A/B" when only "A" exists leaves two
        /// nodes, "A" and "A/B".
        /// </summary>
        public bool AddNewPassword(PasswordTreeNode.PasswordsDetails pdetails, string Nodepath)
        {
            bool IsUpdate = false;
            string ErrNum = "3";
            try
            {
                List<PasswordTreeNode> CollAllPasswords = GetAllPasswords(false);
                for (int i = 0; i < CollAllPasswords.Count; i++)
                {
                    if (CollAllPasswords[i].Nodepath == Nodepath)
                    {
                        IsUpdate = true;
                        CollAllPasswords[i].PasswordList.Add(pdetails);
                        break;
                    }
                }
                if (IsUpdate == false)
                {
                    PasswordTreeNode tnode = new PasswordTreeNode();
                    tnode.Nodepath = Nodepath;
                    tnode.PasswordList = new List<PasswordTreeNode.PasswordsDetails>();
                    tnode.PasswordList.Add(pdetails);
                    CollAllPasswords.Add(tnode);
                    IsUpdate = true;
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return IsUpdate;
        }

        /// <summary>
        /// Overwrites an entry found by position. Both indexes must be zero or more and below the
        /// node count and the entry count; otherwise nothing changes and false is returned.
        /// </summary>
        public bool UpdatePassword(PasswordTreeNode.PasswordsDetails NewPassword, int TreeNodeIndex, int PasswordIndex)
        {
            bool IsUpdate = false;
            string ErrNum = "4";
            try
            {
                if (TreeNodeIndex >= 0 && PasswordIndex >= 0)
                {
                    List<PasswordTreeNode> AllTreeNode = GetAllPasswords(false);
                    if (AllTreeNode.Count > TreeNodeIndex)
                    {
                        PasswordTreeNode tnode = AllTreeNode[TreeNodeIndex];
                        if (tnode.PasswordList.Count > PasswordIndex)
                        {
                            PasswordTreeNode.PasswordsDetails oldPassword = tnode.PasswordList[PasswordIndex];
                            // Fields are copied onto the stored object, so the entry keeps its Id
                            // and position and any other holder of that object sees the new
                            // values.
                            oldPassword.UserName = NewPassword.UserName;
                            oldPassword.Password = NewPassword.Password;
                            oldPassword.Url = NewPassword.Url;
                            oldPassword.Comment = NewPassword.Comment;
                            oldPassword.LastModified = NewPassword.LastModified;
                            IsUpdate = true;
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return IsUpdate;
        }
        /// <summary>
        /// Locates the entry by NodePath and NewPassword.Id. When either is not found, Find leaves
        /// an index at -1, so the index overload returns false.
        /// </summary>
        public bool UpdatePassword(PasswordTreeNode.PasswordsDetails NewPassword, string NodePath)
        {
            int TreeNodeIndex=0;
            int PasswordIndex=0;
            Find(NodePath, NewPassword.Id, out TreeNodeIndex, out PasswordIndex);
            return UpdatePassword(NewPassword, TreeNodeIndex, PasswordIndex);
        }

        /// <summary>
        /// Removes one entry but keeps its node, even if the node's list becomes empty. Find has
        /// already loaded the cache, so AllPasswordColl is not null here.
        /// </summary>
        public bool RemovePassword(string tpath, string PasswordId)
        {
            bool IsRemove=false;
            string ErrNum = "5";
            try
            {
                int TreeNodeIndex;
                int PasswordIndex;

                Find(tpath, PasswordId, out TreeNodeIndex, out PasswordIndex);
                if (TreeNodeIndex >= 0 && PasswordIndex >= 0)
                {
                    AllPasswordColl[TreeNodeIndex].PasswordList.RemoveAt(PasswordIndex);
                    IsRemove = true;
                }
                
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return IsRemove;
        }

        /// <summary>
        /// Returns the first node whose path equals Node exactly, or null with TreeNodeIndex -1.
        /// </summary>
        public PasswordTreeNode Find(string Node,out int TreeNodeIndex)
        {
            PasswordTreeNode tnode = null;
            TreeNodeIndex = -1;
            string ErrNum = "6";
            try
            {
                List<PasswordTreeNode> AllTreePasswordNode = GetAllPasswords(false);
                for (int i = 0; i < AllTreePasswordNode.Count; i++)
                {
                    PasswordTreeNode tn = AllTreePasswordNode[i];
                    if (tn.Nodepath == Node)
                    {
                        tnode = tn;
                        TreeNodeIndex = i;
                        break;
                    }
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return tnode;
        }
        /// <summary>
        /// Finds the node first, then the first entry with the matching Id. PasswordIndex stays -1
        /// and null is returned when the node or the Id is missing.
        /// </summary>
        public PasswordTreeNode.PasswordsDetails Find(string Node, string passwordId,out int TreeNodeIndex, out int PasswordIndex)
        {
            PasswordTreeNode tnode = Find(Node, out TreeNodeIndex);
            PasswordIndex = -1;
            string ErrNum = "7";
            try
            {
                if (TreeNodeIndex >= 0)
                {
                    for (int i = 0; i < tnode.PasswordList.Count; i++)
                    {
                        PasswordTreeNode.PasswordsDetails pd = tnode.PasswordList[i];
                        if (pd.Id == passwordId)
                        {
                            PasswordIndex = i;
                            return pd;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return null;
        }
        /// <summary>
        /// Reads AllPasswordColl directly without loading it, so the cache must already be filled.
        /// If it is null or the index is too large, the exception is caught and null is returned.
        /// </summary>
        public PasswordTreeNode.PasswordsDetails Find(string passwordId, int TreeNodeIndex,out int PasswordIndex)
        {
            PasswordIndex = -1;
            string ErrNum = "8";
            try
            {
                if (TreeNodeIndex >= 0)
                {
                    for (int i = 0; i < AllPasswordColl[TreeNodeIndex].PasswordList.Count; i++)
                    {
                        PasswordTreeNode.PasswordsDetails pd = AllPasswordColl[TreeNodeIndex].PasswordList[i];
                        if (pd.Id == passwordId)
                        {
                            PasswordIndex = i;
                            return pd;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            return null;
        }

        /// <summary>
        /// Unlike Find, this compares paths without regard to case, so "Mail" and "mail" count as
        /// the same. It does not load the list: before any load it returns false.
        /// </summary>
        public static bool IsNodeExist(string Tpath)
        {
            bool IsExist = false;
            string ErrNum = "9";
            if (AllPasswordColl == null)
            {
                return IsExist;
            }
            try
            {
                foreach (PasswordTreeNode tn in AllPasswordColl)
                {
                    if (tn.Nodepath.ToLower() == Tpath.ToLower())
                    {
                        IsExist = true;
                        break;
                    }
                }

            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid,ErrNum,ex.Message);
            }
            return IsExist;
        }

        /// <summary>
        /// Empties the cache and the shared user-name list, so the next GetAllPasswords reloads the
        /// data.
        /// </summary>
        public static void RESET()
        {
            AllPasswordColl = null;
            AutoCompleteUserNames.UserName_List.Clear();
        }

        /// <summary>
        /// Removes the first node with exactly this path, together with all its entries.
        /// </summary>
        public bool RemoveTreeNode(string Nodepath)
        {
            string ErrNum = "10";
            try
            {
                List<PasswordTreeNode> CollAllPasswords = GetAllPasswords(false);
                for (int i = 0; i < CollAllPasswords.Count; i++)
                {
                    if (CollAllPasswords[i].Nodepath == Nodepath)
                    {
                        CollAllPasswords.RemoveAt(i);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid,ErrNum,ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Renames only the first exact match. Entries under the node stay attached because they
        /// belong to the node object.
        /// </summary>
        public bool RenameTreeNode(string NodePath, string NewNodePath)
        {
            string ErrNum = "11";
            try
            {
                List<PasswordTreeNode> CollAllPasswords = GetAllPasswords(false);
                for (int i = 0; i < CollAllPasswords.Count; i++)
                {
                    if (CollAllPasswords[i].Nodepath == NodePath)
                    {
                        CollAllPasswords[i].RenameNodePath(NewNodePath);
                        return true;
                    }
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid,ErrNum,ex.Message);
            }
            return false;
        }

        /// <summary>
        /// Its public fields are filled and read directly by this collection and by other callers.
        /// </summary>
        public class PasswordTreeNode
        {
            public string Nodepath;
            public List<PasswordsDetails> PasswordList;

            public class PasswordsDetails
            {
                public string Id;
                public string UserName;
                public string Password;
                public string Url;
                public string Comment;
                public string LastModified;
            }

            /// <summary>
            /// Builds a row in this column order: Id, UserName, the password passed through
            /// RetrievePasswords.GetHiddenPassword, Url, Comment, LastModified, Nodepath. If an
            /// exception occurs partway, the row is returned with only the columns added so far.
            /// </summary>
            public static System.Windows.Forms.ListViewItem GetDetailAsListView(PasswordTreeNode.PasswordsDetails pdetails, string Nodepath)
            {
                string ErrNum = "12";
                System.Windows.Forms.ListViewItem lvi=new System.Windows.Forms.ListViewItem();
                try
                {
                    lvi.Text = pdetails.Id;
                    lvi.SubItems.Add(pdetails.UserName);
                    lvi.SubItems.Add(RetrievePasswords.GetHiddenPassword(pdetails.Password));
                    lvi.SubItems.Add(pdetails.Url);
                    lvi.SubItems.Add(pdetails.Comment);
                    lvi.SubItems.Add(pdetails.LastModified);
                    lvi.SubItems.Add(Nodepath);
                }
                catch (Exception ex)
                {
                    EMessage.SetError(Uid,ErrNum,ex.Message);
                }
                return lvi;
            }
            public void RenameNodePath(string NewPath)
            {
                this.Nodepath = NewPath;
            }
        }
        /// <summary>
        /// Collects distinct user names. Contains is case-sensitive, so "Bob" and "bob" are both
        /// kept.
        /// </summary>
        internal static class AutoCompleteUserNames
        {
            public static List<string> UserName_List = new List<string>();
            public static void AddUserName(string Username)
            {
                if (!UserName_List.Contains(Username))
                {
                    UserName_List.Add(Username);
                }
            }
        }
    }
}
