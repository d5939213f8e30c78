/*
 * Sorts ListView rows by the text of one column, for use as a ListView's item comparer. The caller
 * sets SortColumn and Order before each sort. Compare reads the cell text at that column index
 * from both rows and compares it case-insensitively, then flips the sign for descending order. The
 * defaults are column 0 and SortOrder.None, which make every pair compare equal.
 */
namespace ZALNERO.Common.UI.Logic
{
    using System.Collections;
    using System.Windows.Forms;

    internal class ListViewColumnSorter : IComparer
    {
        private int ColumnToSort;
        private readonly CaseInsensitiveComparer ObjectCompare;
        private SortOrder OrderOfSort;

        public ListViewColumnSorter()
        {
            ColumnToSort = 0;
            OrderOfSort = SortOrder.None;
            ObjectCompare = new CaseInsensitiveComparer();
        }

        public SortOrder Order
        {
            get
            {
                return OrderOfSort;
            }
            set
            {
                OrderOfSort = value;
            }
        }

        public int SortColumn
        {
            get
            {
                return ColumnToSort;
            }
            set
            {
                ColumnToSort = value;
            }
        }

        public int Compare(object x, object y)
        {
            var listviewX = (ListViewItem) x;
            var listviewY = (ListViewItem) y;

            // SortColumn must be a valid subitem index in both rows, or the indexer throws.
            // CaseInsensitiveComparer compares the cell text by the current culture.
            var compareResult = ObjectCompare.Compare(
                listviewX.SubItems[ColumnToSort].Text,
                listviewY.SubItems[ColumnToSort].Text);

            if (OrderOfSort == SortOrder.Ascending)
            {
                return compareResult;
            }
            if (OrderOfSort == SortOrder.Descending)
            {
                // Negating the result reverses the order: "apple" against "Banana" is negative, so
                // descending returns a positive value and "Banana" sorts first.
                return -compareResult;
            }
            // SortOrder.None makes every pair equal, so sorting applies no order.
            return 0;
        }
    }
}
