using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using NUnit.Framework;
using Password.Classes.IoOperations;
using Password.Classes.PasswordDataFile;
using Password.Classes.PasswordLogFile;
using Password.Forms;

namespace PasswordTests
{
    /// <summary>
    /// Gives each test a folder of its own as the program's folder, and answers message boxes.
    /// </summary>
    public class TestBase
    {
        protected string Dir;
        protected static readonly string SamplePath = Path.GetFullPath(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../sample/bob.psm"));
        protected const string SamplePassword = "bob-secret";

        [SetUp]
        public void NewFolder()
        {
            Dir = Path.Combine(Path.GetTempPath(), "pwtest-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Dir);
            OpenFiles.startupPath = Dir + "\\";
            LoginUsersCollection.AllUsers = null;
            LoginUsersCollection.CurrentLogin = new LoginUsersCollection.LoginUser();
            PasswordCollection.RESET();
            answers.Clear();
        }

        [TearDown]
        public void RemoveFolder()
        {
            Directory.Delete(Dir, true);
        }

        /// <summary>
        /// The sample copied into the folder as account bob, "(Default)bob.psm", logged in.
        /// </summary>
        protected void LoginBob()
        {
            File.Copy(SamplePath, Path.Combine(Dir, "bob.psm"));
            Assert.IsTrue(new NewUser().CreateNewUser("bob", SamplePassword, "(Default)bob.psm", false));
            Assert.IsTrue(LoginUsersCollection.Login("bob", SamplePassword));
        }

        protected static FieldInfo Field(object owner, string name)
        {
            return owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance);
        }

        /// <summary>
        /// Opens the file through Form_Import's browse button and its file dialog, then types the
        /// password.
        /// </summary>
        protected static void PickFile(Form_Import import, string FilePath, string Password)
        {
            ((OpenFileDialog)Field(import, "openFileDialog1").GetValue(import)).InitialDirectory = Path.GetDirectoryName(FilePath);
            Answer(FilePath, "Open");
            ((Button)Find(import, "button_browse")).PerformClick();
            AssertAllAnswered();
            Find(import, "textBox_pass").Text = Password;
        }

        protected static Control Find(Control parent, string name)
        {
            return parent.Controls.Find(name, true)[0];
        }

        static Queue<string> answers = new Queue<string>();
        static Timer answerTimer;

        /// <summary>
        /// Clicks the named buttons of the next message boxes and file dialogs, one each, in
        /// order; in a file dialog an answer that is no button's name is typed as the file name.
        /// </summary>
        protected static void Answer(params string[] buttons)
        {
            foreach (string button in buttons)
            {
                answers.Enqueue(button);
            }
            if (answerTimer == null)
            {
                answerTimer = new Timer();
                answerTimer.Interval = 50;
                answerTimer.Tick += delegate
                {
                    foreach (Form form in Application.OpenForms)
                    {
                        foreach (Control c in form.Controls)
                        {
                            bool dialog = form.GetType().Name == "DialogForm";
                            if ((dialog || form.GetType().Name == "MessageBoxForm") && answers.Count > 0 && c is Button && c.Text == answers.Peek())
                            {
                                answers.Dequeue();
                                ((Button)c).PerformClick();
                                return;
                            }
                            if (dialog && answers.Count > 0 && c.GetType() == typeof(ComboBox) && ((ComboBox)c).DropDownStyle == ComboBoxStyle.DropDown)
                            {
                                c.Text = answers.Dequeue();
                                return;
                            }
                        }
                    }
                };
            }
            answerTimer.Start();
        }

        protected static void AssertAllAnswered()
        {
            Assert.AreEqual(0, answers.Count, "an expected message box did not show");
        }

        /// <summary>
        /// Runs the program's message loop, as Program.Main does, with Steps run inside it. Fails
        /// when Steps fail or when the loop has not ended after ten seconds.
        /// </summary>
        protected static void RunUntilProgramEnds(Action Steps)
        {
            Exception failure = null;
            bool ended = true;
            Timer start = new Timer();
            Timer watchdog = new Timer();
            start.Interval = 1;
            watchdog.Interval = 10000;
            start.Tick += delegate
            {
                start.Stop();
                try { Steps(); }
                catch (Exception ex) { failure = ex; Application.ExitThread(); }
            };
            watchdog.Tick += delegate { watchdog.Stop(); ended = false; Application.ExitThread(); };
            start.Start();
            watchdog.Start();
            Application.Run();
            start.Dispose();
            watchdog.Dispose();
            if (failure != null)
            {
                throw failure;
            }
            Assert.IsTrue(ended, "the program did not end");
        }
    }
}
