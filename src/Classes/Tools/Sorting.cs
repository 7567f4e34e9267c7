/*
 * Orders ListView rows by one column and serves as ListView.ListViewItemSorter. Column 0 is
 * compared as whole numbers, column 5 as dates, and any other column as case-insensitive text. The
 * owning form sets SortColumn and Order before it calls Sort, and while Order is None every pair
 * compares equal.
 */
using System;
using System.Collections;
using System.Windows.Forms;

namespace Password.Classes.Tools
{
    class Sorting : IComparer
    {
        private int ColumnToSort;
        private SortOrder OrderOfSort;
        private CaseInsensitiveComparer ObjectCompare;

        /// <summary>
        /// Holds only the latest comparison result, which Compare overwrites on each call.
        /// </summary>
        private int compareResult { get; set; }

        public Sorting()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public int Compare(object x, object y)
        {
            ListViewItem listviewX, listviewY;
            if (OrderOfSort !=SortOrder.None)
            {
                listviewX = (ListViewItem)x;
                listviewY = (ListViewItem)y;
                           
                switch (ColumnToSort)
	            {
	                case 0:
		                // A numeric compare puts "9" before "10", where a text compare would put
		                // "10" first. Text that is not a number, or that lies outside the Int16
		                // range, makes Convert.ToInt16 throw.
		                compareResult = compareNo(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
		                break;
                    case 5:
                        // Both cells must parse with Convert.ToDateTime under the current culture,
                        // or the comparison throws.
                        compareResult = DateTime.Compare(Convert.ToDateTime(listviewX.SubItems[ColumnToSort].Text), Convert.ToDateTime(listviewY.SubItems[ColumnToSort].Text));
                        break;
	                default:
		                compareResult = ObjectCompare.Compare(listviewX.SubItems[ColumnToSort].Text, listviewY.SubItems[ColumnToSort].Text);
		                break;
	            }
                // Order of sort

                // case Ascending
                if (OrderOfSort == SortOrder.Ascending)
                {
                    return compareResult;
                }
                else if (OrderOfSort == SortOrder.Descending) // case Descending 
                {
                    // Negating reverses the order: comparing 2 with 7 gives -1 ascending, which
                    // becomes 1 here.
                    return (-compareResult);
                }
                else
                {
                    return 0;
                }
            }
            else
            {
                return 0;
            }
                      
        }

        // Compare by No
        private int compareNo(string s1, string s2)
        {
            int no=0;
            int t1 = Convert.ToInt16(s1);
            int t2 = Convert.ToInt16(s2);
            if (t1 > t2)
            {
                no = 1;
            }
            else if (t1 < t2)
            {
                no = -1;
            }
            return no;
        }

        public int SortColumn
        {
            set
            {
                ColumnToSort = value;
            }
            get
            {
                return ColumnToSort;
            }
        }

        public SortOrder Order
        {
            set
            {
                OrderOfSort = value;
            }
            get
            {
                return OrderOfSort;
            }
        }
    }
}
