namespace Password.Forms
{
    partial class Form_SmallWin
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
            this.menuStrip_logout = new System.Windows.Forms.MenuStrip();
            this.ExitTStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.label8 = new System.Windows.Forms.Label();
            this.textBox_search = new System.Windows.Forms.TextBox();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this.tSMenuItem_CopyUname = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMenuItem_CopyPass = new System.Windows.Forms.ToolStripMenuItem();
            this.tSMenuItem_ViewPass = new System.Windows.Forms.ToolStripMenuItem();
            this.listView1 = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.label_address = new System.Windows.Forms.Label();
            this.menuStrip_logout.SuspendLayout();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip_logout
            // 
            this.menuStrip_logout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.menuStrip_logout.AutoSize = false;
            this.menuStrip_logout.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip_logout.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip_logout.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ExitTStripMenuItem});
            this.menuStrip_logout.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
            this.menuStrip_logout.Location = new System.Drawing.Point(265, 4);
            this.menuStrip_logout.Name = "menuStrip_logout";
            this.menuStrip_logout.Size = new System.Drawing.Size(72, 34);
            this.menuStrip_logout.TabIndex = 20;
            this.menuStrip_logout.Text = "menuStrip_Logout";
            // 
            // ExitTStripMenuItem
            // 
            this.ExitTStripMenuItem.ForeColor = System.Drawing.Color.Black;
            this.ExitTStripMenuItem.Image = global::Password.Properties.Resources.Close;
            this.ExitTStripMenuItem.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.ExitTStripMenuItem.Name = "ExitTStripMenuItem";
            this.ExitTStripMenuItem.Size = new System.Drawing.Size(70, 29);
            this.ExitTStripMenuItem.Text = "Close";
            this.ExitTStripMenuItem.Click += new System.EventHandler(this.ExitTStripMenuItem_Click);
            // 
            // label8
            // 
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.Gray;
            this.label8.Image = global::Password.Properties.Resources.key;
            this.label8.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.label8.Location = new System.Drawing.Point(2, 4);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(337, 36);
            this.label8.TabIndex = 8;
            this.label8.Text = "Password Manager";
            this.label8.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.label8.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Form_SmallWin_MouseDown);
            this.label8.MouseMove += new System.Windows.Forms.MouseEventHandler(this.Form_SmallWin_MouseMove);
            this.label8.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Form_SmallWin_MouseUp);
            // 
            // textBox_search
            // 
            this.textBox_search.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_search.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
            this.textBox_search.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.CustomSource;
            this.textBox_search.Location = new System.Drawing.Point(2, 90);
            this.textBox_search.Name = "textBox_search";
            this.textBox_search.Size = new System.Drawing.Size(335, 20);
            this.textBox_search.TabIndex = 0;
            this.textBox_search.TextChanged += new System.EventHandler(this.textBox_search_TextChanged);
            // 
            // menuStrip1
            // 
            this.menuStrip1.AutoSize = false;
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.BackgroundImage = global::Password.Properties.Resources.header;
            this.menuStrip1.Dock = System.Windows.Forms.DockStyle.None;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tSMenuItem_CopyUname,
            this.tSMenuItem_CopyPass,
            this.tSMenuItem_ViewPass});
            this.menuStrip1.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.menuStrip1.Location = new System.Drawing.Point(0, 44);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Size = new System.Drawing.Size(340, 40);
            this.menuStrip1.TabIndex = 3;
            this.menuStrip1.Text = "menuStrip1";
            // 
            // tSMenuItem_CopyUname
            // 
            this.tSMenuItem_CopyUname.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tSMenuItem_CopyUname.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tSMenuItem_CopyUname.Image = global::Password.Properties.Resources.User;
            this.tSMenuItem_CopyUname.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tSMenuItem_CopyUname.Name = "tSMenuItem_CopyUname";
            this.tSMenuItem_CopyUname.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.C)));
            this.tSMenuItem_CopyUname.Size = new System.Drawing.Size(106, 36);
            this.tSMenuItem_CopyUname.Text = "Copy Name";
            this.tSMenuItem_CopyUname.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.tSMenuItem_CopyUname.Click += new System.EventHandler(this.tSMenuItem_CopyUname_Click);
            // 
            // tSMenuItem_CopyPass
            // 
            this.tSMenuItem_CopyPass.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tSMenuItem_CopyPass.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tSMenuItem_CopyPass.Image = global::Password.Properties.Resources.Pass;
            this.tSMenuItem_CopyPass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tSMenuItem_CopyPass.Name = "tSMenuItem_CopyPass";
            this.tSMenuItem_CopyPass.ShortcutKeys = ((System.Windows.Forms.Keys)((System.Windows.Forms.Keys.Control | System.Windows.Forms.Keys.W)));
            this.tSMenuItem_CopyPass.Size = new System.Drawing.Size(130, 36);
            this.tSMenuItem_CopyPass.Text = "Copy Password";
            this.tSMenuItem_CopyPass.Click += new System.EventHandler(this.tSMenuItem_CopyPass_Click);
            // 
            // tSMenuItem_ViewPass
            // 
            this.tSMenuItem_ViewPass.AutoSize = false;
            this.tSMenuItem_ViewPass.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(64)))), ((int)(((byte)(64)))), ((int)(((byte)(64)))));
            this.tSMenuItem_ViewPass.Image = global::Password.Properties.Resources.View;
            this.tSMenuItem_ViewPass.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.tSMenuItem_ViewPass.ImageScaling = System.Windows.Forms.ToolStripItemImageScaling.None;
            this.tSMenuItem_ViewPass.Name = "tSMenuItem_ViewPass";
            this.tSMenuItem_ViewPass.Size = new System.Drawing.Size(90, 36);
            this.tSMenuItem_ViewPass.Text = "View";
            this.tSMenuItem_ViewPass.Click += new System.EventHandler(this.tSMenuItem_ViewPass_Click);
            // 
            // listView1
            // 
            this.listView1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.listView1.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.listView1.FullRowSelect = true;
            this.listView1.Location = new System.Drawing.Point(2, 116);
            this.listView1.Name = "listView1";
            this.listView1.Size = new System.Drawing.Size(335, 290);
            this.listView1.TabIndex = 44;
            this.listView1.UseCompatibleStateImageBehavior = false;
            this.listView1.View = System.Windows.Forms.View.Details;
            this.listView1.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.listView1_ColumnClick);
            this.listView1.SelectedIndexChanged += new System.EventHandler(this.listView1_SelectedIndexChanged);
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "#";
            this.columnHeader1.Width = 25;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "User Name";
            this.columnHeader2.Width = 112;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "Passwords";
            this.columnHeader3.Width = 90;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "URL";
            this.columnHeader4.Width = 93;
            // 
            // label_address
            // 
            this.label_address.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.label_address.BackColor = System.Drawing.Color.Transparent;
            this.label_address.Location = new System.Drawing.Point(2, 409);
            this.label_address.Name = "label_address";
            this.label_address.Size = new System.Drawing.Size(337, 23);
            this.label_address.TabIndex = 45;
            // 
            // Form_SmallWin
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::Password.Properties.Resources.Back;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(340, 434);
            this.ControlBox = false;
            this.Controls.Add(this.menuStrip_logout);
            this.Controls.Add(this.label_address);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.listView1);
            this.Controls.Add(this.menuStrip1);
            this.Controls.Add(this.textBox_search);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MainMenuStrip = this.menuStrip1;
            this.Name = "Form_SmallWin";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.Text = "Password Manager";
            this.Load += new System.EventHandler(this.Form_SmallWin_Load);
            this.menuStrip_logout.ResumeLayout(false);
            this.menuStrip_logout.PerformLayout();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.TextBox textBox_search;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItem_CopyUname;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItem_CopyPass;
        private System.Windows.Forms.ToolStripMenuItem tSMenuItem_ViewPass;
        private System.Windows.Forms.ListView listView1;
        private System.Windows.Forms.ColumnHeader columnHeader1;
        private System.Windows.Forms.ColumnHeader columnHeader2;
        private System.Windows.Forms.ColumnHeader columnHeader3;
        private System.Windows.Forms.ColumnHeader columnHeader4;
        private System.Windows.Forms.Label label_address;
        private System.Windows.Forms.MenuStrip menuStrip_logout;
        private System.Windows.Forms.ToolStripMenuItem ExitTStripMenuItem;
    }
}
