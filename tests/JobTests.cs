/*
 * Drives each user job end to end through the real forms and the static state shared by
 * LoginUsersCollection and PasswordCollection, starting from the sample data file and password
 * that TestBase provides. Jobs expected to end the program run inside RunUntilProgramEnds; the
 * others show a form, fill controls looked up by name and press buttons with PerformClick. Each
 * click expected to raise a message box is preceded by the replies given to Answer and followed by
 * AssertAllAnswered, so a missing or extra dialog fails the test. Log entries are read back by
 * their position under the first New node.
 */
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using NUnit.Framework;
using Password.Classes.IoOperations;
using Password.Classes.PasswordDataFile;
using Password.Classes.PasswordLogFile;
using Password.Classes.Security;
using Password.Forms;

namespace PasswordTests
{
    /// <summary>
    /// One test for each job a user does, through the forms and classes as the program joins them.
    /// </summary>
    [TestFixture]
    public class JobTests : TestBase
    {
        /// <summary>
        /// Reads shared static state, so the assertions see whatever the last successful Login set,
        /// not something owned by the form under test.
        /// </summary>
        static LoginUsersCollection.LoginUser Current
        {
            get { return LoginUsersCollection.CurrentLogin; }
        }

        /// <summary>
        /// Opens the log file from disk on every call, so each assertion sees what was last saved;
        /// in these tests child 0 holds the user name, 3 the last access and 4 the data file
        /// location.
        /// </summary>
        static string LogEntry(int Child)
        {
            return OpenFiles.OpenLogFile().SelectSingleNode("/users/all/New").ChildNodes[Child].InnerText;
        }

        [Test]
        public void Start_ClosingTheLoginWindowEndsTheProgram()
        {
            // The test expects the Close click on the login form to end the program, which is what
            // RunUntilProgramEnds waits for.
            RunUntilProgramEnds(delegate
            {
                Form_login login = new Form_login(true);
                login.Show();
                ((Button)Find(login, "button_close")).PerformClick();
            });
        }

        [Test]
        public void Import_RegistersTheFileAsANewAccount()
        {
            Form_Import import = new Form_Import(true);
            import.Show();
            Button ok = (Button)Find(import, "button_ok");
            // A file with an empty password must leave OK disabled; the button needs both the file
            // and the password.
            PickFile(import, SamplePath, "");
            Assert.IsFalse(ok.Enabled);

            // A wrong password raises one dialog and must not create the log file at all, so
            // OpenLogFile still gives null.
            Find(import, "textBox_pass").Text = "wrong";
            Answer("OK");
            ok.PerformClick();
            AssertAllAnswered();
            Assert.IsNull(OpenFiles.OpenLogFile());

            // With the right password one question is answered No, and the form closes with OK.
            Find(import, "textBox_pass").Text = SamplePassword;
            Answer("No");
            ok.PerformClick();
            AssertAllAnswered();
            Assert.AreEqual(DialogResult.OK, import.DialogResult);
            // The account is named after the file, bob, and its log entry points at the copy in
            // the default folder, written as (Default)bob.psm; the sample holds two nodes with
            // three passwords between them, hence the counts 2 and 3.
            Assert.AreEqual("bob", LogEntry(0));
            Assert.AreEqual("(Default)bob.psm", LogEntry(4));
            Assert.IsTrue(File.Exists(Path.Combine(Dir, "bob.psm")));
            Assert.IsTrue(LoginUsersCollection.IsUserAlreadyExist("bob"));
            Assert.AreEqual(2, new PasswordCollection().GetAllPasswords(false).Count);
            Assert.AreEqual(3, PasswordCollection.TotalPasswords);

            // Importing for an account name that is already registered is refused: Browse is
            // answered with the existing bob.psm, then Open and OK, and afterwards OK stays
            // disabled even with the right password.
            string other = Path.Combine(Dir, "other.psm");
            File.Copy(SamplePath, other);
            import = new Form_Import(true);
            import.Show();
            PickFile(import, other, "");
            Answer(Path.Combine(Dir, "bob.psm"), "Open", "OK");
            ((Button)Find(import, "button_browse")).PerformClick();
            AssertAllAnswered();
            Find(import, "textBox_pass").Text = SamplePassword;
            Assert.IsFalse(((Button)Find(import, "button_ok")).Enabled);
        }

        [Test]
        public void Login_RecordsTheAccessAndOpensTheSmallWindowWhoseCloseEndsTheProgram()
        {
            // Sets bob up by hand and overwrites the last access with never, so the test can see
            // login replace it; SaveUserLogFile writes the edited document back.
            File.Copy(SamplePath, Path.Combine(Dir, "bob.psm"));
            new NewUser().CreateNewUser("bob", SamplePassword, "(Default)bob.psm", false);
            XmlDocument log = OpenFiles.OpenLogFile();
            log.SelectSingleNode("/users/all/New").ChildNodes[3].InnerText = "never";
            SaveFile.SaveUserLogFile(ref log);

            RunUntilProgramEnds(delegate
            {
                Form_login login = new Form_login(true);
                login.Show();
                Button button = (Button)Find(login, "button_login");
                Find(login, "textBox_user").Text = "bob";
                // OK stays disabled while the password box is still empty.
                Assert.IsFalse(button.Enabled);
                Find(login, "textBox_pass").Text = "wrong";
                // A wrong password raises one dialog, keeps the login window visible and leaves no
                // current user.
                Answer("OK");
                button.PerformClick();
                AssertAllAnswered();
                Assert.IsTrue(login.Visible);
                Assert.IsNull(Current.AdminName);

                // The right password hides the login window, resolves (Default) to the test folder
                // and stamps a new last access; separators are normalised before comparing with
                // the Path.Combine result.
                Find(login, "textBox_pass").Text = SamplePassword;
                button.PerformClick();
                Assert.IsFalse(login.Visible);
                Assert.AreEqual(Path.Combine(Dir, "bob.psm"), Current.FilePath.Replace('\\', '/'));
                Assert.AreNotEqual("never", LogEntry(3));
                // Exactly one small window must be open, listing all three passwords with the
                // password column masked as ten asterisks; closing it is what ends the program
                // here.
                Form_SmallWin win = Application.OpenForms.OfType<Form_SmallWin>().Single();
                ListView list = (ListView)Find(win, "listView1");
                Assert.AreEqual(3, list.Items.Count);
                Assert.AreEqual("**********", list.Items[0].SubItems[2].Text);
                win.Close();
            });
        }

        [Test]
        public void SmallWindow_SearchesSortsShowsAndCopies()
        {
            LoginBob();
            Form_SmallWin win = new Form_SmallWin();
            win.Show();
            ListView list = (ListView)Find(win, "listView1");
            TextBox search = (TextBox)Find(win, "textBox_search");
            // The search box offers node names split at the slash together with names from the
            // sample such as Bob1970; IsSubsetOf allows further entries.
            CollectionAssert.IsSubsetOf(new[] { "Mail", "Work", "Bank", "Bob1970" }, search.AutoCompleteCustomSource.Cast<string>().ToArray());
            // Search ignores case and matches node paths, so mail/WORK finds the two Mail/Work
            // rows, bob1970 finds one row and empty text shows all three.
            search.Text = "mail/WORK";
            Assert.AreEqual(2, list.Items.Count);
            search.Text = "bob1970";
            Assert.AreEqual(1, list.Items.Count);
            search.Text = "";
            Assert.AreEqual(3, list.Items.Count);

            // The handler is private, so it is called through reflection; the first click on
            // column 0 sorts ids as numbers, 1, 2, 10 rather than the text order 1, 10, 2, and a
            // second click on the same column reverses the order.
            System.Reflection.MethodInfo columnClick = win.GetType().GetMethod("listView1_ColumnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance);
            columnClick.Invoke(win, new object[] { list, new ColumnClickEventArgs(0) });
            CollectionAssert.AreEqual(new[] { "1", "2", "10" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
            columnClick.Invoke(win, new object[] { list, new ColumnClickEventArgs(0) });
            CollectionAssert.AreEqual(new[] { "10", "2", "1" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());

            // After the reversed sort the first row is id 10 in Mail/Work; selecting it fills the
            // address label, and the menu items below act on that row.
            ListViewItem row = list.Items[0];
            row.Focused = true;
            row.Selected = true;
            Assert.AreEqual("Mail/Work", Find(win, "label_address").Text);
            ((ToolStripMenuItem)Field(win, "tSMenuItem_CopyUname").GetValue(win)).PerformClick();
            Assert.AreEqual("bob.admin", Clipboard.GetText());
            ((ToolStripMenuItem)Field(win, "tSMenuItem_CopyPass").GetValue(win)).PerformClick();
            Assert.AreEqual("Adm1n#42", Clipboard.GetText());
            ((ToolStripMenuItem)Field(win, "tSMenuItem_ViewPass").GetValue(win)).PerformClick();
            Assert.AreEqual("Adm1n#42", row.SubItems[2].Text);
            // A new search followed by selecting a row of the shorter list must not throw before
            // the window closes.
            search.Text = "bank";
            list.Items[0].Selected = true;
            win.Close();
        }

        [Test]
        public void ImportIntoTheAccount_RefusesTheCurrentFile_CopiesOver_OrPointsAtTheFile()
        {
            string current = Path.Combine(Dir, "bob.psm");
            string other = Path.Combine(Dir, "other.psm");
            File.Copy(SamplePath, current);
            // The account points at the absolute path of bob.psm, while other.psm is a second
            // valid file holding one node and encrypted with the same password.
            new NewUser().CreateNewUser("bob", SamplePassword, current, false);
            LoginUsersCollection.Login("bob", SamplePassword);
            SaveFile.SaveDataFile(other, "<passwords><node path=\"Other\" /></passwords>", SamplePassword);

            // Built with false, unlike the true used when registering a new account, so the import
            // acts on bob's logged-in account.
            Form_Import import = new Form_Import(false);
            import.Show();
            Button ok = (Button)Find(import, "button_ok");
            // Choosing the file the account already uses is refused with one dialog, and the form
            // stays open with DialogResult None.
            PickFile(import, current, SamplePassword);
            Answer("OK");
            ok.PerformClick();
            AssertAllAnswered();
            Assert.AreEqual(DialogResult.None, import.DialogResult);

            // For a different file, answering No and then Yes copies it over the current file: the
            // contents match and the account path stays the same.
            PickFile(import, other, SamplePassword);
            Answer("No", "Yes");
            ok.PerformClick();
            AssertAllAnswered();
            Assert.AreEqual(File.ReadAllText(other), File.ReadAllText(current));
            Assert.AreEqual(current, Current.FilePath);

            import = new Form_Import(false);
            import.Show();
            // Answering Yes to the first question instead points the account at the chosen file,
            // both in memory and in log entry 4.
            PickFile(import, other, SamplePassword);
            Answer("Yes");
            ((Button)Find(import, "button_ok")).PerformClick();
            AssertAllAnswered();
            Assert.AreEqual(other, Current.FilePath);
            Assert.AreEqual(other, LogEntry(4));
        }

        [Test]
        public void PasswordCollection_AddsUpdatesRemovesRenamesAndReloads()
        {
            LoginBob();
            PasswordCollection coll = new PasswordCollection();
            // Mail/Work and Bank are the two sample nodes, holding three passwords in all.
            Assert.AreEqual(2, coll.GetAllPasswords(false).Count);
            Assert.AreEqual(3, PasswordCollection.TotalPasswords);
            int node, index;

            PasswordCollection.PasswordTreeNode.PasswordsDetails added = new PasswordCollection.PasswordTreeNode.PasswordsDetails();
            added.Id = "11";
            added.UserName = "shopper";
            added.Password = "abc";
            // A path that does not exist yet is created after the two sample nodes, at index 2,
            // and the same object is stored rather than a copy.
            Assert.IsTrue(coll.AddNewPassword(added, "Shop"));
            Assert.AreSame(added, coll.Find("Shop", "11", out node, out index));
            Assert.AreEqual(2, node);

            PasswordCollection.PasswordTreeNode bank = new PasswordCollection.PasswordTreeNode();
            bank.Nodepath = "Bank";
            bank.PasswordList = new System.Collections.Generic.List<PasswordCollection.PasswordTreeNode.PasswordsDetails>();
            bank.PasswordList.Add(new PasswordCollection.PasswordTreeNode.PasswordsDetails());
            // Adding a whole node whose path already exists merges its list into that node, so
            // Bank grows from one password to two.
            Assert.IsTrue(coll.AddNewPassword(bank));
            Assert.AreEqual(2, coll.Find("Bank", out node).PasswordList.Count);

            PasswordCollection.PasswordTreeNode.PasswordsDetails changed = new PasswordCollection.PasswordTreeNode.PasswordsDetails();
            changed.Id = "2";
            changed.Password = "changed";
            // Update matches the entry by Id within the node and replaces its password; removing
            // id 2 afterwards makes Find return null.
            Assert.IsTrue(coll.UpdatePassword(changed, "Bank"));
            Assert.AreEqual("changed", coll.Find("Bank", "2", out node, out index).Password);
            Assert.IsTrue(coll.RemovePassword("Bank", "2"));
            Assert.IsNull(coll.Find("Bank", "2", out node, out index));

            // Renaming and removing a node are checked through IsNodeExist, which reads the static
            // collection.
            Assert.IsTrue(coll.RenameTreeNode("Shop", "Store"));
            Assert.IsTrue(PasswordCollection.IsNodeExist("Store"));
            Assert.IsTrue(coll.RemoveTreeNode("Store"));
            Assert.IsFalse(PasswordCollection.IsNodeExist("Store"));

            // A row is laid out as id, user name, masked password, the two text fields, the date
            // and the node path.
            ListViewItem row = PasswordCollection.PasswordTreeNode.GetDetailAsListView(coll.Find("Mail/Work", "1", out node, out index), "Mail/Work");
            CollectionAssert.AreEqual(new[] { "1", "bob.work", "**********", "https://mail.example.com", "Work mail", "2026-01-05 09:30:00", "Mail/Work" },
                row.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text).ToArray());

            // RESET clears the static state, including the auto-complete user names; the next Find
            // reloads from the data file, so the in-memory change and removal of Bank id 2 are
            // gone and the stored s4vings is back.
            PasswordCollection.RESET();
            Assert.AreEqual(0, PasswordCollection.AutoCompleteUserNames.UserName_List.Count);
            Assert.AreEqual("s4vings", coll.Find("Bank", "2", out node, out index).Password);
        }

        [Test]
        public void ChangeLoginInformation_UpdatesTheLogAndTheDataFile()
        {
            LoginBob();
            ChangeLoginInformation change = new ChangeLoginInformation();
            // UpdateLastAccess writes the given text into entry 3, and UpdateUserATime then writes
            // the current time over it.
            Assert.IsTrue(change.UpdateLastAccess("then"));
            Assert.AreEqual("then", LogEntry(3));
            change.UpdateUserATime();
            Assert.AreNotEqual("then", LogEntry(3));

            // A wrong old password raises one dialog and returns false.
            Answer("OK");
            Assert.IsFalse(change.UpdateAccountPass("bob", "wrong", "new-pass"));
            AssertAllAnswered();
            // The two-argument overload changes another account's password and leaves the current
            // login, which keeps bob's password, untouched.
            new NewUser().CreateNewUser("carol", "carol-pass", "(Default)carol.psm", false);
            Assert.IsTrue(change.UpdateAccountPass("carol", "carol-new"));
            Assert.AreEqual(SamplePassword, Current.AdminPassword);
            Assert.IsTrue(LoginUsersCollection.Login("bob", SamplePassword));
            // Changing bob's own password re-encrypts the data file, so the old password no longer
            // opens it and the new one does.
            Assert.IsTrue(change.UpdateAccountPass("bob", SamplePassword, "new-pass"));
            Assert.IsFalse(EncryptDecrypt.IsFileValid(SamplePassword, Path.Combine(Dir, "bob.psm")));
            Assert.IsTrue(EncryptDecrypt.IsFileValid("new-pass", Path.Combine(Dir, "bob.psm")));

            // Renaming the account removes bob.psm; clearing AllUsers then forces the accounts to
            // be read back from the log, which shows the rename was saved and not only held in
            // memory.
            Assert.IsTrue(change.UpdateAccountName("alice"));
            Assert.IsFalse(File.Exists(Path.Combine(Dir, "bob.psm")));
            Assert.IsTrue(LoginUsersCollection.Login("alice", "new-pass"));
            LoginUsersCollection.AllUsers = null;
            Assert.IsFalse(LoginUsersCollection.Login("bob", "new-pass"));
            Assert.IsTrue(LoginUsersCollection.Login("alice", "new-pass"));
            // The renamed account still loads all three passwords with the new password.
            int total = 0;
            Assert.IsNotNull(new RetrievePasswords().LoadAllPasswords(ref total));
            Assert.AreEqual(3, total);

            // UpdateFileLocation rewrites log entry 4; deleting the account afterwards leaves one
            // New entry, the one for carol.
            Assert.IsTrue(change.UpdateFileLocation("(Default)moved.psm"));
            Assert.AreEqual("(Default)moved.psm", LogEntry(4));
            Assert.IsTrue(change.deleteUserAccount());
            Assert.AreEqual(1, OpenFiles.OpenLogFile().SelectNodes("/users/all/New").Count);
        }
    }
}
