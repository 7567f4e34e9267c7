/*
 * A borderless window that lists password entries in listView1, filters them as the user types,
 * and copies or shows the selected entry through PassTools. On load it fills the list from the
 * current search text, places itself at the bottom right of the working area, loads autocomplete
 * words and attaches a Sorting comparer. Column clicks then reconfigure that comparer. Dragging
 * the title label moves the window through the shared MouseEvents state.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Password.Classes.PasswordDataFile;
using Password.Classes.Tools;
using Password.Classes;
using ProbsolCollection.Classes;

namespace Password.Forms
{
    public partial class Form_SmallWin : Form
    {
        const string Uid = "F9";
        private Password.Classes.Tools.Sorting Lsorter;
        private Password.Classes.Tools.PassTools ptools;

        /// <summary>
        /// Holds drag state shared by the three mouse handlers that the title label raises.
        /// </summary>
        Password.Classes.MouseEvents MouseE = new Password.Classes.MouseEvents();

        public Form_SmallWin()
        {
            InitializeComponent();
        }

        private void Form_SmallWin_Load(object sender, EventArgs e)
        {
            // Runs the search once with the box's initial text, before the comparer is attached,
            // so this first fill is not ordered by Sorting.
            textBox_search_TextChanged(this, null);
            setStartLocation();

            SetTextBox_Source();

            Lsorter = new Password.Classes.Tools.Sorting();
            listView1.ListViewItemSorter = Lsorter;
        }

        /// <summary>
        /// User searches a password or name through the textbox
        /// </summary>
        private void textBox_search_TextChanged(object sender, EventArgs e)
        {
            string error_pos = "1";
            try
            {
                // Created on first use and reused for every later keystroke.
                if (ptools == null)
                {
                    ptools = new PassTools();
                }
                ptools.textBox_search_TextChanged(ref listView1, textBox_search.Text);
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, error_pos, ex.Message);
            }
        }

        /// <summary>
        /// Set Textbox custom source so that users can see
        /// exactly what they are looking for.
        /// </summary>
        private void SetTextBox_Source()
        {
            string error_pos = "2";
            try
            {
                PasswordCollection collection = new PasswordCollection();
                AutoCompleteStringCollection col = new AutoCompleteStringCollection();

                foreach (PasswordCollection.PasswordTreeNode item in collection.GetAllPasswords(false))
                {
                    // Each path segment becomes its own suggestion, so a path a/b/c adds a, b and
                    // c.
                    col.AddRange(item.Nodepath.Split('/'));
                }
                // Known user names are added after the path segments.
                col.AddRange(PasswordCollection.AutoCompleteUserNames.UserName_List.ToArray());
                textBox_search.AutoCompleteCustomSource = col;
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, error_pos, ex.Message);
            }
        }

        // Set the start location
        private void setStartLocation()
        {
            // With a working area of 1920 by 1040 and a form height of 434, the location is (1580,
            // 606), flush with the right and bottom edges. The 340 matches the form's client
            // width.
            int PosX_ = SystemInformation.WorkingArea.Width - 340;
            int PosY_ = SystemInformation.WorkingArea.Height;
            Location = new Point(PosX_, PosY_-this.Height);
        }

        /// <summary>
        /// Copy username button click event
        /// </summary>
        private void tSMenuItem_CopyUname_Click(object sender, EventArgs e)
        {
            PassTools.CopyUsername_Event(ref listView1);
        }

        /// <summary>
        /// Copy password button click event
        /// </summary>
        private void tSMenuItem_CopyPass_Click(object sender, EventArgs e)
        {
            PassTools.CopyPassword_Event(ref listView1);
        }

        /// <summary>
        /// View password button click event
        /// </summary>
        private void tSMenuItem_ViewPass_Click(object sender, EventArgs e)
        {
            PassTools.ViewPassword_Event(ref listView1);
        }

        // Mouse down event for moving the form
        private void Form_SmallWin_MouseDown(object sender, MouseEventArgs e)
        {
            MouseE.MouseDown_Event(e);
        }

        // Mouse move event for moving the form
        private void Form_SmallWin_MouseMove(object sender, MouseEventArgs e)
        {
            // The window moves only between a mouse down and a mouse up on the label.
            if (MouseE.isMouseDown)
            {
                MouseE.MouseMove_Event(e);
                Location = MouseE.Location;
            }
        }

        // Mouse up event for moving the form
        private void Form_SmallWin_MouseUp(object sender, MouseEventArgs e)
        {
            MouseE.MouseUp_Event(e);
        }

        // Selected item changed
        private void listView1_SelectedIndexChanged(object sender, EventArgs e)
        {
            // A refilled list has no focused item until one is clicked.
            if (listView1.FocusedItem != null)
            {
                // Rows need at least seven subitems, because index 6 is shown here.
                label_address.Text = listView1.FocusedItem.SubItems[6].Text;
            }
        }

        // Column header was clicked
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {            
            string error_pos = "3";
            try
            {
                // Clicking the same column flips the direction, and a new column starts ascending.
                // The first click on column 0 finds Order None, so it sets Ascending.
                if (e.Column == Lsorter.SortColumn)
                {
                    if (Lsorter.Order == SortOrder.Ascending)
                    {
                        Lsorter.Order = SortOrder.Descending;
                    }
                    else
                    {
                        Lsorter.Order = SortOrder.Ascending;
                    }
                }
                else
                {
                    Lsorter.SortColumn = e.Column;
                    Lsorter.Order = SortOrder.Ascending;
                }                
                // Re-runs Lsorter over all rows with the new column and direction.
                this.listView1.Sort();
            }
            catch (Exception ex)
            {
                EMessage.SetError(Uid, error_pos, ex.Message);
            }
        }

        // Close click
        private void ExitTStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }
    }
}
