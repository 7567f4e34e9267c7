/*
 * Checks the rules beneath the jobs one at a time on the sample data: which files IsFileValid
 * accepts, that a failed save leaves the file alone, that account names match case-sensitively,
 * how Sorting compares each column, and what the lookups return on a miss. Several tests call
 * LoginBob first because PasswordCollection and LoginUsersCollection read shared static state.
 */
using System.IO;
using System.Windows.Forms;
using NUnit.Framework;
using Password.Classes.IoOperations;
using Password.Classes.PasswordDataFile;
using Password.Classes.PasswordLogFile;
using Password.Classes.Security;
using Password.Classes.Tools;

namespace PasswordTests
{
    /// <summary>
    /// The rules the jobs rest on: which files open, how accounts match, how rows sort and what
    /// the lookups give when nothing matches.
    /// </summary>
    [TestFixture]
    public class RuleTests : TestBase
    {
        [Test]
        public void IsFileValid_RefusesWrongPasswordsForeignAndMissingFiles()
        {
            // IsFileValid must accept only a file that is encrypted with the given password and
            // holds password content, so plain XML, a correctly encrypted file with a users root,
            // and a missing path all give false without throwing.
            string plain = Path.Combine(Dir, "plain.psm");
            string foreign = Path.Combine(Dir, "foreign.psm");
            File.WriteAllText(plain, "<passwords />");
            SaveFile.SaveDataFile(foreign, "<users />", SamplePassword);

            Assert.IsTrue(EncryptDecrypt.IsFileValid(SamplePassword, SamplePath));
            Assert.IsFalse(EncryptDecrypt.IsFileValid("Bob-secret", SamplePath));
            Assert.IsFalse(EncryptDecrypt.IsFileValid(SamplePassword, plain));
            Assert.IsFalse(EncryptDecrypt.IsFileValid(SamplePassword, foreign));
            Assert.IsFalse(EncryptDecrypt.IsFileValid(SamplePassword, Path.Combine(Dir, "missing.psm")));
        }

        [Test]
        public void SaveUserDataFile_KeepsTheFileOnAWrongPassword()
        {
            string file = Path.Combine(Dir, "bob.psm");
            File.Copy(SamplePath, file);

            // A wrong old password makes SaveUserDataFile return false and leaves the text of the
            // (Default) file unchanged.
            Assert.IsFalse(SaveFile.SaveUserDataFile("(Default)bob.psm", "wrong", "new"));
            Assert.AreEqual(File.ReadAllText(SamplePath), File.ReadAllText(file));
        }

        [Test]
        public void Accounts_MatchNamesExactly_AndStorePlainPasswordsEncrypted()
        {
            LoginBob();
            // Names compare case-sensitively, so Bob is neither a known account nor able to log
            // in.
            Assert.IsFalse(LoginUsersCollection.IsUserAlreadyExist("Bob"));
            Assert.IsFalse(LoginUsersCollection.Login("Bob", SamplePassword));

            // Given false, UpdatePassword_InList takes the plain password other; afterwards login
            // succeeds with other and no longer with the sample password.
            LoginUsersCollection.UpdatePassword_InList("bob", "other", false);
            Assert.IsFalse(LoginUsersCollection.Login("bob", SamplePassword));
            Assert.IsTrue(LoginUsersCollection.Login("bob", "other"));
        }

        [Test]
        public void Sorting_ComparesIdsAsNumbers_DatesAsDates_OtherColumnsIgnoringCase()
        {
            // Row a has id 2 and the later date, and row b has id 10 and the earlier date; the
            // name column differs only in case.
            ListViewItem a = new ListViewItem(new[] { "2", "bob", "", "", "", "2026-02-01 00:00:00" });
            ListViewItem b = new ListViewItem(new[] { "10", "BOB", "", "", "", "2025-12-31 00:00:00" });
            Sorting sorter = new Sorting();
            // While no order is set, Compare reports this pair as equal.
            Assert.AreEqual(0, sorter.Compare(a, b));

            // Ascending on column 0 compares ids as numbers, so 2 comes before 10, which text
            // order would reverse; column 5 compares as dates and column 1 ignores case.
            sorter.Order = SortOrder.Ascending;
            Assert.Less(sorter.Compare(a, b), 0);
            sorter.SortColumn = 5;
            Assert.Greater(sorter.Compare(a, b), 0);
            sorter.SortColumn = 1;
            Assert.AreEqual(0, sorter.Compare(a, b));

            sorter.SortColumn = 0;
            // Descending flips the sign of the id comparison.
            sorter.Order = SortOrder.Descending;
            Assert.Greater(sorter.Compare(a, b), 0);
        }

        [Test]
        public void IsNodeExist_IgnoresCase_WhileFindDoesNot()
        {
            LoginBob();
            PasswordCollection coll = new PasswordCollection();
            // IsNodeExist reads the static collection, which is empty until GetAllPasswords loads
            // it; after loading it matches mail/WORK against Mail/Work ignoring case.
            Assert.IsFalse(PasswordCollection.IsNodeExist("Bank"));
            coll.GetAllPasswords(false);
            Assert.IsTrue(PasswordCollection.IsNodeExist("mail/WORK"));

            int node;
            // Find matches paths exactly, so the same lower-case path gives null with node -1.
            Assert.IsNull(coll.Find("mail/work", out node));
            Assert.AreEqual(-1, node);
        }

        [Test]
        public void Find_GivesNullAndMinusOne_WhenNothingMatches()
        {
            LoginBob();
            PasswordCollection coll = new PasswordCollection();
            int node, index;
            // A miss inside an existing node still reports where the node is, Bank at index 1,
            // while the password index is -1.
            Assert.IsNull(coll.Find("Bank", "99", out node, out index));
            Assert.AreEqual(1, node);
            Assert.AreEqual(-1, index);
            // The overload taking an id and a number also gives null with index -1 here.
            Assert.IsNull(coll.Find("1", 5, out index));
            Assert.AreEqual(-1, index);

            // Update and remove report false on a miss, whether the id is unknown in Bank or the
            // node path does not exist.
            PasswordCollection.PasswordTreeNode.PasswordsDetails missing = new PasswordCollection.PasswordTreeNode.PasswordsDetails();
            missing.Id = "99";
            Assert.IsFalse(coll.UpdatePassword(missing, "Bank"));
            Assert.IsFalse(coll.RemovePassword("Nowhere", "1"));
        }
    }
}
