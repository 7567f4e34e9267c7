using System;
using System.Windows.Forms;
using Password.Classes.PasswordDataFile;
using ProbsolCollection.Classes;

namespace Password.Classes.Tools
{
    /// <summary>
    /// The small window's list actions. Rows come from PasswordTreeNode.GetDetailAsListView:
    /// column 0 is the Id, 1 the user name, 2 the hidden password and 6 the node path.
    /// </summary>
    class PassTools
    {
        const string Uid = "C8";
        PasswordCollection collection = new PasswordCollection();

        /// <summary>
        /// Lists every entry whose node path or user name holds Text, ignoring case. Empty text
        /// lists all.
        /// </summary>
        public void textBox_search_TextChanged(ref ListView listView, string Text)
        {
            string ErrNum = "1";
            listView.BeginUpdate();
            try
            {
                listView.Items.Clear();
                string search = Text.ToLower();
                foreach (PasswordCollection.PasswordTreeNode node in collection.GetAllPasswords(false))
                {
                    bool pathMatches = node.Nodepath.ToLower().Contains(search);
                    foreach (PasswordCollection.PasswordTreeNode.PasswordsDetails pd in node.PasswordList)
                    {
                        if (pathMatches || pd.UserName.ToLower().Contains(search))
                        {
                            listView.Items.Add(PasswordCollection.PasswordTreeNode.GetDetailAsListView(pd, node.Nodepath));
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
            listView.EndUpdate();
        }

        /// <summary>
        /// The stored entry of the selected row, found by its node path and Id; null when no row
        /// is selected.
        /// </summary>
        private static PasswordCollection.PasswordTreeNode.PasswordsDetails FindSelected(ListView listView)
        {
            if (listView.SelectedItems.Count == 0)
            {
                return null;
            }
            ListViewItem item = listView.SelectedItems[0];
            int TreeNodeIndex, PasswordIndex;
            return new PasswordCollection().Find(item.SubItems[6].Text, item.Text, out TreeNodeIndex, out PasswordIndex);
        }

        public static void CopyUsername_Event(ref ListView listView)
        {
            string ErrNum = "2";
            try
            {
                if (listView.SelectedItems.Count > 0)
                {
                    Clipboard.SetText(listView.SelectedItems[0].SubItems[1].Text);
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
        }

        /// <summary>
        /// The row shows only the hidden form, so the password is taken from the stored entry.
        /// </summary>
        public static void CopyPassword_Event(ref ListView listView)
        {
            string ErrNum = "3";
            try
            {
                PasswordCollection.PasswordTreeNode.PasswordsDetails pd = FindSelected(listView);
                if (pd != null)
                {
                    Clipboard.SetText(pd.Password);
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
        }

        public static void ViewPassword_Event(ref ListView listView)
        {
            string ErrNum = "4";
            try
            {
                PasswordCollection.PasswordTreeNode.PasswordsDetails pd = FindSelected(listView);
                if (pd != null)
                {
                    listView.SelectedItems[0].SubItems[2].Text = pd.Password;
                }
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, ErrNum, ex.Message);
            }
        }
    }
}
