namespace Password.Forms
{
    partial class Form_login
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label_header = new System.Windows.Forms.Label();
            this.label_user = new System.Windows.Forms.Label();
            this.label_pass = new System.Windows.Forms.Label();
            this.textBox_user = new System.Windows.Forms.TextBox();
            this.textBox_pass = new System.Windows.Forms.TextBox();
            this.button_login = new System.Windows.Forms.Button();
            this.button_import = new System.Windows.Forms.Button();
            this.button_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_header
            // 
            this.label_header.BackgroundImage = global::Password.Properties.Resources.header;
            this.label_header.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold);
            this.label_header.Image = global::Password.Properties.Resources.key;
            this.label_header.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_header.Location = new System.Drawing.Point(0, 0);
            this.label_header.Name = "label_header";
            this.label_header.Size = new System.Drawing.Size(340, 40);
            this.label_header.Text = "         Password Manager - Login";
            this.label_header.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label_header.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_login_MouseDown);
            this.label_header.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_login_MouseMove);
            this.label_header.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_login_MouseUp);
            // 
            // label_user
            // 
            this.label_user.AutoSize = true;
            this.label_user.BackColor = System.Drawing.Color.Transparent;
            this.label_user.Location = new System.Drawing.Point(20, 58);
            this.label_user.Name = "label_user";
            this.label_user.Text = "User Name";
            // 
            // label_pass
            // 
            this.label_pass.AutoSize = true;
            this.label_pass.BackColor = System.Drawing.Color.Transparent;
            this.label_pass.Location = new System.Drawing.Point(20, 92);
            this.label_pass.Name = "label_pass";
            this.label_pass.Text = "Password";
            // 
            // textBox_user
            // 
            this.textBox_user.Location = new System.Drawing.Point(110, 55);
            this.textBox_user.Name = "textBox_user";
            this.textBox_user.Size = new System.Drawing.Size(210, 20);
            this.textBox_user.TabIndex = 0;
            this.textBox_user.TextChanged += new System.EventHandler(this.validateTextbox);
            // 
            // textBox_pass
            // 
            this.textBox_pass.Location = new System.Drawing.Point(110, 89);
            this.textBox_pass.Name = "textBox_pass";
            this.textBox_pass.PasswordChar = '*';
            this.textBox_pass.Size = new System.Drawing.Size(210, 20);
            this.textBox_pass.TabIndex = 1;
            this.textBox_pass.TextChanged += new System.EventHandler(this.validateTextbox);
            // 
            // button_login
            // 
            this.button_login.Enabled = false;
            this.button_login.Location = new System.Drawing.Point(83, 126);
            this.button_login.Name = "button_login";
            this.button_login.Size = new System.Drawing.Size(75, 23);
            this.button_login.TabIndex = 2;
            this.button_login.Text = "Login";
            this.button_login.Click += new System.EventHandler(this.button_login_Click);
            // 
            // button_import
            // 
            this.button_import.Location = new System.Drawing.Point(164, 126);
            this.button_import.Name = "button_import";
            this.button_import.Size = new System.Drawing.Size(75, 23);
            this.button_import.TabIndex = 3;
            this.button_import.Text = "Import";
            this.button_import.Click += new System.EventHandler(this.button_import_Click);
            // 
            // button_close
            // 
            this.button_close.Location = new System.Drawing.Point(245, 126);
            this.button_close.Name = "button_close";
            this.button_close.Size = new System.Drawing.Size(75, 23);
            this.button_close.TabIndex = 4;
            this.button_close.Text = "Close";
            this.button_close.Click += new System.EventHandler(this.button_close_Click);
            // 
            // Form_login
            // 
            this.AcceptButton = this.button_login;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Password.Properties.Resources.Back;
            this.ClientSize = new System.Drawing.Size(340, 165);
            this.Controls.Add(this.label_header);
            this.Controls.Add(this.label_user);
            this.Controls.Add(this.label_pass);
            this.Controls.Add(this.textBox_user);
            this.Controls.Add(this.textBox_pass);
            this.Controls.Add(this.button_login);
            this.Controls.Add(this.button_import);
            this.Controls.Add(this.button_close);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "Form_login";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Password Manager";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_login_FormClosed);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label_header;
        private System.Windows.Forms.Label label_user;
        private System.Windows.Forms.Label label_pass;
        private System.Windows.Forms.TextBox textBox_user;
        private System.Windows.Forms.TextBox textBox_pass;
        private System.Windows.Forms.Button button_login;
        private System.Windows.Forms.Button button_import;
        private System.Windows.Forms.Button button_close;
    }
}
