using System.ComponentModel;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
    /// <summary>
    /// Implements a ListViewItem capable of being marked.
    /// </summary>
    public class MarkedListViewItem : ListViewItem
    {
        /// <summary>
        /// Stored only; nothing here draws the mark, so the owning list decides how a marked item
        /// looks.
        /// </summary>
        private bool marked;

        /// <summary>
        /// Gets or sets whether the item is marked. Changing it redraws the owning list.
        /// </summary>
        [Browsable(true), DefaultValue(false)]
        [Description("Gets or sets whether the item is marked.")]
        [Category("Appearance")]
        public bool Marked
        {
            get { return marked; }
            set
            {
                // Nothing checks whether the value changed, so setting the same value still
                // redraws the whole list.
                marked = value;
                // The redraw is skipped while the item is in no list or the list has no window
                // yet. The value is still stored and shows at the next paint.
                if (ListView != null && ListView.IsHandleCreated)
                {
                    ListView.Invalidate();
                }
            }
        }

        /// <summary>
        /// Creates a new MarkedListViewItem.
        /// </summary>
        public MarkedListViewItem()
        {
        }

        /// <summary>
        /// Creates a new MarkedListViewItem
        /// </summary>
        /// <param name="group"></param>
        public MarkedListViewItem(ListViewGroup group)
            : base(group)
        {
        }

        /// <summary>
        /// Creates a new MarkedListViewItem
        /// </summary>
        /// <param name="text"></param>
        public MarkedListViewItem(string text)
            : base(text)
        {
        }

        /// <summary>
        /// Creates a new MarkedListViewItem
        /// </summary>
        /// <param name="items"></param>
        public MarkedListViewItem(string[] items)
            : base(items)
        {
        }
    }
}
