using System;
using System.Windows.Forms;
using Password.Classes;
using Password.Classes.PasswordDataFile;
using Password.Classes.PasswordLogFile;

namespace Password.Forms
{
    /// <summary>
    /// The start window: logs an account in, or imports a password file as a new account, then
    /// opens the small window on that account's entries.
    /// </summary>
    public partial class Form_login : Form
    {
        /// <summary>
        /// When true, closing this window without a login ends the program.
        /// </summary>
        private bool _ExitOnClose;
        private bool isLoggedIn = false;
        MouseEvents MouseE = new MouseEvents();

        public Form_login(bool ExitOnClose)
        {
            InitializeComponent();
            _ExitOnClose = ExitOnClose;
        }

        // Login is enabled only while both boxes hold text.
        private void validateTextbox(object sender, EventArgs e)
        {
            button_login.Enabled = textBox_user.Text.Length > 0 && textBox_pass.Text.Length > 0;
        }

        private void button_login_Click(object sender, EventArgs e)
        {
            if (LoginUsersCollection.Login(textBox_user.Text, textBox_pass.Text))
            {
                new ChangeLoginInformation().UpdateUserATime();
                ShowSmallWin();
            }
            else
            {
                MessageBox.Show("Please try again..\nUserName and password not matching.", "Password Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        // Form_Import fills CurrentLogin when it returns OK.
        private void button_import_Click(object sender, EventArgs e)
        {
            using (Form_Import import = new Form_Import(true))
            {
                if (import.ShowDialog(this) == DialogResult.OK)
                {
                    ShowSmallWin();
                }
            }
        }

        // Hides this window and opens the small window; closing that ends the program.
        private void ShowSmallWin()
        {
            isLoggedIn = true;
            Hide();
            PasswordCollection.RESET();
            Form_SmallWin smallWin = new Form_SmallWin();
            smallWin.FormClosed += delegate { Application.Exit(); };
            smallWin.Show();
        }

        private void button_close_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void Form_login_FormClosed(object sender, FormClosedEventArgs e)
        {
            if (_ExitOnClose && !isLoggedIn)
            {
                Application.Exit();
            }
        }

        private void Form_login_MouseDown(object sender, MouseEventArgs e)
        {
            MouseE.MouseDown_Event(e);
        }

        private void Form_login_MouseMove(object sender, MouseEventArgs e)
        {
            if (MouseE.isMouseDown)
            {
                MouseE.MouseMove_Event(e);
                Location = MouseE.Location;
            }
        }

        private void Form_login_MouseUp(object sender, MouseEventArgs e)
        {
            MouseE.MouseUp_Event(e);
        }
    }
}
