/*
 * Runs a borderless dialog that imports a .psm password file after checking it with the typed
 * password through EncryptDecrypt.IsFileValid. Browsing picks the file and takes the user name
 * from its file name, and OK turns on only when both a path and a password are present. The flag
 * given to the constructor decides what OK does. For a new user, it registers the account through
 * NewUser and fills LoginUsersCollection.CurrentLogin. For the current user, it either points the
 * login at the chosen file or copies that file over the current one. The header label and the form
 * itself are dragged through MouseEvents.
 */
using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

using Password.Classes.IoOperations;
using Password.Classes.Security;
using Password.Classes;
using Password.Classes.PasswordLogFile;
using ProbsolCollection.Classes;

namespace Password.Forms
{
	public class Form_Import : System.Windows.Forms.Form
	{
		private const string Uid = "F4";
		private System.Windows.Forms.OpenFileDialog openFileDialog1;
		private System.Windows.Forms.Button button_ok;
		private System.Windows.Forms.ToolTip toolTip1;
		private System.Windows.Forms.Button button_view;
		private System.Windows.Forms.Button button_browse;
		private System.Windows.Forms.TextBox textBox_pass;
		private System.Windows.Forms.TextBox textBox_filePath;
		private System.Windows.Forms.Label label2;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button button_close2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Button button_Exit;
		private System.Windows.Forms.Label label8;
		/// <summary>
		/// Stays null until a file is picked. The import methods do nothing while it is null.
		/// </summary>
		private string UserName = null;
		private bool _IsNewUser = true;
		private bool isView = false;
		private MouseEvents MouseE=new MouseEvents();

		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// IsNewUser selects ImportNewUser or ImportExistingUser when OK is pressed.
		/// </summary>
		public Form_Import(bool IsNewUser)
		{
			InitializeComponent();
			_IsNewUser = IsNewUser;
		}

		/// <summary>
		/// Called from both TextChanged handlers, so OK reflects the current contents of both
		/// boxes.
		/// </summary>
		private void validateTextbox()
		{
			if (textBox_filePath.Text.Length > 0 && textBox_pass.Text.Length > 0)
			{
				button_ok.Enabled = true;
			}
			else
			{
				button_ok.Enabled = false;
			}
		}
		private void button_browse_Click(object sender, System.EventArgs e)
		{
			string ErrNum = "1";
			try
			{
				if (openFileDialog1.ShowDialog() == DialogResult.OK)
				{
					// Drops the last four characters, which the .psm filter expects to be the
					// extension: "work.psm" gives "work". A name shorter than four characters
					// throws, and the catch reports it.
					UserName = openFileDialog1.SafeFileName.Substring(0, openFileDialog1.SafeFileName.Length - 4);
					if (_IsNewUser == true && LoginUsersCollection.IsUserAlreadyExist(UserName))
					{
						button_ok.Enabled = false;
						// The earlier pick is dropped too, so OK stays off until a file is accepted.
						textBox_filePath.Text = "";
						MessageBox.Show("\"" + UserName + "\" user name is already in use.\nNote: Your password file name and your username will be same.so try to rename your password file. ", "Import User", MessageBoxButtons.OK, MessageBoxIcon.Warning);
						return;
					}
					// Setting the path afterwards fires TextChanged, so validateTextbox re-checks
					// the password box whenever the path actually changes.
					button_ok.Enabled = true;
					textBox_filePath.Text = openFileDialog1.FileName;
				}
			}
			catch (Exception ex)
			{
				EMessage.SetError(Uid, ErrNum, ex.Message);
			}
		}
		private void button_ok_Click(object sender, System.EventArgs e)
		{
			if (_IsNewUser)
			{
				ImportNewUser();
			}
			else
			{
				ImportExistingUser();
			}
		}
		private void ImportNewUser()
		{
			string ErrNum = "2";
			try
			{
				if (UserName != null)
				{
					if (EncryptDecrypt.IsFileValid(textBox_pass.Text, textBox_filePath.Text))
					{
						// By default the file is copied into OpenFiles.startupPath under the same
						// name. PasswordPath is the file the login will use, while FilePath is
						// what is stored with the new user.
						string PasswordPath = OpenFiles.startupPath + openFileDialog1.SafeFileName;
						string FilePath = openFileDialog1.FileName;
						if (MessageBox.Show("Do you want to access your password file from same location or copy into password manager?\nPress YES for access from same location.", "Password Manager - Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							PasswordPath = openFileDialog1.FileName;
						}
						else
						{
							if (!System.IO.File.Exists(PasswordPath))
							{
								System.IO.File.Copy(openFileDialog1.FileName, PasswordPath, true);
								// After a copy, the stored location is "(Default)" plus the file
								// name instead of a full path, for example "(Default)work.psm".
								FilePath = "(Default)" + openFileDialog1.SafeFileName;
							}
							else
							{
								if (MessageBox.Show("Password file is already exist in " + OpenFiles.startupPath + ".\nDo you want to access your file from same locaion?", "Password Manager - Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
								{
									PasswordPath = openFileDialog1.FileName;
								}
								else
								{
									// Declining both options cancels the import: no user is
									// created and the dialog stays open.
									return;
								}
							}
						}
						NewUser newUser = new NewUser();
						// Created only after the location is settled, so an aborted choice leaves
						// no user record.
						newUser.CreateNewUser(UserName, textBox_pass.Text, FilePath,false);


						// The new user becomes the current login with the resolved PasswordPath
						// and the typed password.
						LoginUsersCollection.CurrentLogin.AdminName = UserName;
						LoginUsersCollection.CurrentLogin.CreatedDate = System.DateTime.Now.ToString();
						LoginUsersCollection.CurrentLogin.FilePath = PasswordPath;
						LoginUsersCollection.CurrentLogin.LastAccess = System.DateTime.Now.ToString();
						LoginUsersCollection.CurrentLogin.AdminPassword = textBox_pass.Text;

						this.DialogResult = DialogResult.OK;
						this.Close();
					}
					else
					{
						MessageBox.Show("Please try again..\nUserName and password not matching.", "Password Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			catch (Exception ex)
			{
				EMessage.SetError(Uid, ErrNum, ex.Message);
			}
		}
		/// <summary>
		/// Rejects the file the current login already uses, then either switches the login to the
		/// chosen file (Yes) or copies it over the current file (No).
		/// </summary>
		private void ImportExistingUser()
		{
			string ErrNum = "3";
			try
			{
				if (openFileDialog1.FileName == LoginUsersCollection.CurrentLogin.FilePath)
				{
					EMessage.ShowExclamination("You are already using this password file.");
					return;
				}
				if(UserName!=null)
				{
					if (EncryptDecrypt.IsFileValid(textBox_pass.Text, textBox_filePath.Text))
					{
						string PasswordPath = LoginUsersCollection.CurrentLogin.FilePath;
						if (MessageBox.Show("Do you want to access your password file from same location or copy into password manager?\nPress YES for access from same location.", "Password Manager - Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
						{
							PasswordPath = openFileDialog1.FileName;
							ChangeLoginInformation ch = new ChangeLoginInformation();
							// The new location is written through ChangeLoginInformation and also
							// set on CurrentLogin, so both agree.
							ch.UpdateFileLocation(PasswordPath);
							LoginUsersCollection.CurrentLogin.FilePath = PasswordPath;
						}
						else
						{
							if (System.IO.File.Exists(PasswordPath))
							{
								if (MessageBox.Show("Password file is already exist in " + PasswordPath + ".\nDo you want to replace it?", "Password Manager - Import", MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
								{
									return;
								}
							}
							// Overwrites the current file in place, so the login path itself does
							// not change.
							System.IO.File.Copy(openFileDialog1.FileName, PasswordPath, true);
						}

						this.DialogResult = DialogResult.OK;
						this.Close();
					}
					else
					{
						MessageBox.Show("Please try again..\nUserName and password not matching.", "Password Manager", MessageBoxButtons.OK, MessageBoxIcon.Warning);
					}
				}
			}
			catch(Exception ex)
			{
				EMessage.SetError(Uid, ErrNum, ex.Message);
			}

		}

		private void button_cancel_Click(object sender, System.EventArgs e)
		{
			this.DialogResult = DialogResult.Cancel;
			Close();
		}

		private void textBox_filePath_TextChanged(object sender, System.EventArgs e)
		{
			validateTextbox();
		}

		private void textBox_pass_TextChanged(object sender, System.EventArgs e)
		{
			validateTextbox();
		}

		/// <summary>
		/// '\0' shows the typed text and '*' masks it again, so each click switches between the
		/// two.
		/// </summary>
		private void button_view_Click(object sender, System.EventArgs e)
		{
			if (isView == false)
			{
				textBox_pass.PasswordChar = '\0';
				isView = true;
			}
			else
			{
				textBox_pass.PasswordChar = '*';
				isView = false;
			}

		}

		private void Form_Import_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseE.MouseDown_Event(e);
		}

		/// <summary>
		/// The form moves only between MouseDown and MouseUp, and its new position comes from
		/// MouseEvents.
		/// </summary>
		private void Form_Import_MouseMove(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			if (MouseE.isMouseDown == true)
			{
				MouseE.MouseMove_Event(e);
				this.Location = MouseE.Location;
			}
		}

		private void Form_Import_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			MouseE.MouseUp_Event(e);
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// The path box is read-only, so the path only changes through browsing. OK starts disabled
		/// and is the AcceptButton, so Enter triggers it only once it is enabled.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Form_Import));
			this.openFileDialog1 = new System.Windows.Forms.OpenFileDialog();
			this.button_ok = new System.Windows.Forms.Button();
			this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
			this.button_view = new System.Windows.Forms.Button();
			this.button_browse = new System.Windows.Forms.Button();
			this.textBox_pass = new System.Windows.Forms.TextBox();
			this.textBox_filePath = new System.Windows.Forms.TextBox();
			this.label2 = new System.Windows.Forms.Label();
			this.label1 = new System.Windows.Forms.Label();
			this.button_close2 = new System.Windows.Forms.Button();
			this.panel1 = new System.Windows.Forms.Panel();
			this.button_Exit = new System.Windows.Forms.Button();
			this.label8 = new System.Windows.Forms.Label();
			this.panel1.SuspendLayout();
			this.SuspendLayout();
			// 
			// openFileDialog1
			// 
			this.openFileDialog1.DefaultExt = "psm";
			this.openFileDialog1.Filter = "\".psm\"|*.psm";
			this.openFileDialog1.Title = "Load user";
			// 
			// button_ok
			// 
			this.button_ok.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_ok.Enabled = false;
			this.button_ok.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_ok.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_ok.ForeColor = System.Drawing.Color.Black;
			this.button_ok.Location = new System.Drawing.Point(163, 126);
			this.button_ok.Name = "button_ok";
			this.button_ok.Size = new System.Drawing.Size(75, 23);
			this.button_ok.TabIndex = 4;
			this.button_ok.Text = "Ok";
			this.button_ok.UseVisualStyleBackColor = true;
			this.button_ok.Click += new System.EventHandler(this.button_ok_Click);
			// 
			// button_view
			// 
			this.button_view.BackColor = System.Drawing.Color.Transparent;
			this.button_view.BackgroundImage = global::Password.Properties.Resources.View;
			this.button_view.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button_view.Location = new System.Drawing.Point(417, 83);
			this.button_view.Name = "button_view";
			this.button_view.Size = new System.Drawing.Size(38, 29);
			this.button_view.TabIndex = 3;
			this.toolTip1.SetToolTip(this.button_view, "View password");
			this.button_view.UseVisualStyleBackColor = false;
			this.button_view.Click += new System.EventHandler(this.button_view_Click);
			// 
			// button_browse
			// 
			this.button_browse.BackColor = System.Drawing.Color.Transparent;
			this.button_browse.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button_browse.ForeColor = System.Drawing.Color.Transparent;
			this.button_browse.Image = global::Password.Properties.Resources.Browse;
			this.button_browse.Location = new System.Drawing.Point(417, 49);
			this.button_browse.Name = "button_browse";
			this.button_browse.Size = new System.Drawing.Size(38, 29);
			this.button_browse.TabIndex = 0;
			this.toolTip1.SetToolTip(this.button_browse, "Browse password file");
			this.button_browse.UseVisualStyleBackColor = false;
			this.button_browse.Click += new System.EventHandler(this.button_browse_Click);
			// 
			// textBox_pass
			// 
			this.textBox_pass.Location = new System.Drawing.Point(144, 86);
			this.textBox_pass.Name = "textBox_pass";
			this.textBox_pass.PasswordChar = '*';
			this.textBox_pass.Size = new System.Drawing.Size(267, 20);
			this.textBox_pass.TabIndex = 1;
			this.textBox_pass.TextChanged += new System.EventHandler(this.textBox_pass_TextChanged);
			// 
			// textBox_filePath
			// 
			this.textBox_filePath.Location = new System.Drawing.Point(144, 53);
			this.textBox_filePath.Name = "textBox_filePath";
			this.textBox_filePath.ReadOnly = true;
			this.textBox_filePath.Size = new System.Drawing.Size(267, 20);
			this.textBox_filePath.TabIndex = 6;
			this.textBox_filePath.TextChanged += new System.EventHandler(this.textBox_filePath_TextChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.BackColor = System.Drawing.Color.Transparent;
			this.label2.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label2.ForeColor = System.Drawing.Color.Black;
			this.label2.Location = new System.Drawing.Point(33, 87);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(69, 17);
			this.label2.TabIndex = 30;
			this.label2.Text = "Password";
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.BackColor = System.Drawing.Color.Transparent;
			this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 10F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label1.ForeColor = System.Drawing.Color.Black;
			this.label1.Location = new System.Drawing.Point(33, 53);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(91, 17);
			this.label1.TabIndex = 29;
			this.label1.Text = "File Directory";
			// 
			// button_close2
			// 
			this.button_close2.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
			this.button_close2.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.button_close2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.button_close2.ForeColor = System.Drawing.Color.Black;
			this.button_close2.Location = new System.Drawing.Point(244, 126);
			this.button_close2.Name = "button_close2";
			this.button_close2.Size = new System.Drawing.Size(75, 23);
			this.button_close2.TabIndex = 5;
			this.button_close2.Text = "Cancel";
			this.button_close2.UseVisualStyleBackColor = true;
			this.button_close2.Click += new System.EventHandler(this.button_cancel_Click);
			// 
			// panel1
			// 
			this.panel1.BackColor = System.Drawing.Color.Transparent;
			this.panel1.BackgroundImage = global::Password.Properties.Resources.header;
			this.panel1.Controls.Add(this.button_Exit);
			this.panel1.Controls.Add(this.label8);
			this.panel1.Location = new System.Drawing.Point(0, 0);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(482, 41);
			this.panel1.TabIndex = 42;
			// 
			// button_Exit
			// 
			this.button_Exit.BackgroundImage = global::Password.Properties.Resources.Close;
			this.button_Exit.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
			this.button_Exit.Location = new System.Drawing.Point(526, 1);
			this.button_Exit.Name = "button_Exit";
			this.button_Exit.Size = new System.Drawing.Size(23, 23);
			this.button_Exit.TabIndex = 9;
			this.button_Exit.UseVisualStyleBackColor = true;
			// 
			// label8
			// 
			this.label8.BackColor = System.Drawing.Color.Transparent;
			this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((System.Byte)(0)));
			this.label8.ForeColor = System.Drawing.Color.White;
			this.label8.Image = global::Password.Properties.Resources.file_import;
			this.label8.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label8.Location = new System.Drawing.Point(11, 0);
			this.label8.Name = "label8";
			this.label8.Size = new System.Drawing.Size(471, 40);
			this.label8.TabIndex = 8;
			this.label8.Text = "         Password Manager - Import";
			this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.label8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_Import_MouseDown);
			this.label8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_Import_MouseMove);
			this.label8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_Import_MouseUp);
			// 
			// Form_Import
			// 
			this.AcceptButton = this.button_ok;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.BackColor = System.Drawing.Color.White;
			this.BackgroundImage = global::Password.Properties.Resources.Back;
			this.ClientSize = new System.Drawing.Size(482, 160);
			this.Controls.Add(this.panel1);
			this.Controls.Add(this.button_view);
			this.Controls.Add(this.button_browse);
			this.Controls.Add(this.textBox_pass);
			this.Controls.Add(this.textBox_filePath);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.button_close2);
			this.Controls.Add(this.button_ok);
			this.DoubleBuffered = true;
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "Form_Import";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Import Password File";
			this.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_Import_MouseDown);
			this.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_Import_MouseMove);
			this.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_Import_MouseUp);
			this.panel1.ResumeLayout(false);
			this.ResumeLayout(false);
			this.PerformLayout();

		}
		#endregion

	}
}
