using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using ZALNERO.Common.UI.Logic;

namespace ZALNERO.Common.UI
{
    /// <summary>
    /// Listview control.
    /// </summary>
    [ToolboxBitmap(typeof (ResFinder), "ZALNERO.Common.UI.Resources.ListView.bmp")]
    [Docking(DockingBehavior.Ask)]
    [DefaultProperty("Items")]
    [ClassInterface(ClassInterfaceType.AutoDispatch)]
    [ComVisible(true)]
    [DefaultEvent("SelectedIndexChanged")]
    public class ListView : System.Windows.Forms.ListView
    {
        private void DrawHighlight(Graphics g, RectangleF bounds, ListViewItemStates state)
        {
            // Grows the row one pixel up and down. A 20-pixel row at Y=10 becomes 22 pixels tall
            // at Y=9.
            var adjustedBounds = bounds;
            adjustedBounds.Inflate(0, 1);
			
            // Allow for a bit of give
            var reflectionRect = adjustedBounds;
            // The reflection covers the upper half: 22 - 22/2 leaves an 11-pixel band from Y=9.
            reflectionRect.Height -= adjustedBounds.Height / 2;
			
            Brush brush = null;

            // Gradient fill for selected items
            if ((state & ListViewItemStates.Selected) != 0)
            {
                brush = new System.Drawing.Drawing2D.LinearGradientBrush(adjustedBounds, Colors.LightOrange,
                    Colors.HighlightDark, 90);
            }
            else if ((state & ListViewItemStates.Hot) != 0 && HotTracking)
            {
                brush = new System.Drawing.Drawing2D.LinearGradientBrush(bounds, Colors.LightOrange,
                    Color.Orange, 90);
            }

            if (brush != null)
            {
                // The fill always uses the original bounds. For selected rows, the gradient is
                // still spread over the taller rectangle.
                g.FillRectangle(brush, bounds);
                brush.Dispose();
			
                // The reflection is drawn only over rows that received a highlight fill.
                Shapes.DrawGradientRectangle(g, reflectionRect, Corners.None, 0,
                    Colors.WhiteTransparentLight, Colors.WhiteTransparent, 90);
            }
        }

        private readonly ListViewColumnSorter itemSorter = new ListViewColumnSorter();

        /// <summary>
        /// When CheckBoxes is true, this controls whether or not double clicking will
        /// toggle the check.
        /// </summary>
        /// <remarks>
        /// <para>
        /// Set this to false if you don't want double-click support for check boxes. You might
        /// use this if your list is single-click selectable and you want double-clicking
        /// to do an action without affecting the check. Users may be accustomed to double-clicking
        /// to toggle checks, but this could change in the future.
        /// </para>
        /// <para>
        /// In an ideal world, Microsoft would have coded up NMHDR.code values for double-
        /// clicks on a checkbox, but they didn't.  It isn't clear whether there was a reason
        /// they didn't, or it just didn't occur to them to do it.  This control still supports
        /// the original double-click behavior, however, to maintain compatibility with any
        /// existing code.
        /// </para>
        /// </remarks>
        [Category("Behavior")]
        [DefaultValue(true)]
        [Description("When CheckBoxes is true, this controls whether or not double clicking will toggle the check.")]
        [Browsable(true)]
        public bool DoubleClickDoesCheck
        {
            get;
            set;
        } = true;

        /// <summary>
        /// Property DisableCheckFunction.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Browsable(false)]
        public bool DisableCheckFunction { get; set; }

        /// <summary>
        /// Property SpaceMode.
        /// </summary>
        [Category("Behavior")]
        [DefaultValue(false)]
        [Description("This is used only for HIT Settings UI")]
        [Browsable(true)]
        public bool SpaceMode { get; set; }

        [Category("Appearance")]
        [Description("The Font used on the control")]
        [DefaultValue(typeof (Font), "Tahoma, 11px")]
        [Browsable(true)]
        public new Font Font
        {
            get { return base.Font; }
            set { base.Font = value; }
        }


        [Category("Appearance")]
        [Description("Gets or sets how items are displayed in the control.")]
        [DefaultValue(View.Details)]
        [Browsable(true)]
        public new View View
        {
            get { return base.View; }
            set
            {
                base.View = value;

                // arg! high performance graphics don't work
                // well on the listview control in any view
                // other than details :(
                if (value != View.Details)
                {
                    // OwnerDraw follows View, so setting View overrides any earlier OwnerDraw
                    // value.
                    OwnerDraw = false;
                }
                else
                {
                    OwnerDraw = true;
                }

                Invalidate();
            }
        }

        [Category("Appearance")]
        [Description("Gets or sets the foreground color.")]
        [DefaultValue(typeof (Color), "Black")]
        [Browsable(true)]
        public new Color ForeColor
        {
            get { return base.ForeColor; }
            set { base.ForeColor = value; }
        }



        [Category("Appearance")]
        [Description("Gets or sets the column header style.")]
        [DefaultValue(ColumnHeaderStyle.None)]
        [Browsable(true)]
        public new ColumnHeaderStyle HeaderStyle
        {
            get { return base.HeaderStyle; }
            set
            {
                base.HeaderStyle = value;
                Invalidate();
            }
        }


        [DefaultValue(true)]
        [Browsable(true)]
        public new bool OwnerDraw
        {
            get { return base.OwnerDraw; }
            set { base.OwnerDraw = value; }
        }

        [Category("Appearance")]
        [Description("Gets or sets the background color.")]
        [DefaultValue(typeof (Color), "White")]
        [Browsable(true)]
        public new Color BackColor
        {
            get { return base.BackColor; }
            set { base.BackColor = value; }
        }

        private bool inDoubleClickCheckHack;

        /// <summary>
        /// Constructor
        /// </summary>
        public ListView()
        {
            InitializeComponent();

            // The sorter is readonly, so column clicks change this same instance and Sort() picks
            // up the new column or order.
            ListViewItemSorter = itemSorter;
            ColumnClick += ListView_ColumnClick;
        }

        private void InitializeComponent()
        {
            Name = "ListView";
            Font = Fonts.Normal;
            View = View.Details;
            ForeColor = Color.Black;
            HeaderStyle = ColumnHeaderStyle.None;
            OwnerDraw = true;
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            BackColor = Color.White;
        }

        protected override void WndProc(ref Message m)
        {
            switch (m.Msg)
            {
                case 0x204E: // OCM_NOTIFY
                    // Reflected notifications are inspected here and then still passed to the base
                    // handler below.
                    OnWmReflectNotify(ref m);
                    break;
                case 0x1012:
                    // The flag is set only by OnWmReflectNotify, so this branch is active only
                    // when DoubleClickDoesCheck is false and CheckBoxes is true.
                    if (inDoubleClickCheckHack)
                    {
                        inDoubleClickCheckHack = false;
                        // Returning -1 consumes this message once, and only the first one after
                        // the flag was set, so one activation swallows exactly one message.
                        m.Result = (IntPtr) (-1);
                        return;
                    }
                    break;
            }

            // In SpaceMode these messages go to the base handler only when an item lies under the
            // cursor.
            if ((m.Msg == 0x201 || m.Msg == 0x203) && SpaceMode)
            {
                // The position comes from the current cursor, not from the message parameters.
                var pt = PointToClient(MousePosition);

                var i = GetItemAt(pt.X, pt.Y);
                if (i != null)
                {
                    // A click within 20 pixels of the item's left edge toggles the check itself
                    // and never reaches the base handler.
                    if (pt.X < 20)
                    {
                        // DisableCheckFunction is read only here, so it has an effect only in
                        // SpaceMode; the edge click is still consumed.
                        if (DisableCheckFunction)
                        {
                            return;
                        }

                        i.Checked = !i.Checked;

                        return;
                    }

                    base.WndProc(ref m);
                }
            }
            else
            {
                base.WndProc(ref m);
            }
        }

        protected override void OnDrawSubItem(DrawListViewSubItemEventArgs e)
        {
            var state = e.ItemState;

            // since the item tracks its own selection, we need to draw the state as
            // the item reports it so that our drawer will draw selection
            // and hover events correctly.
            if (!e.Item.Selected && (e.ItemState & ListViewItemStates.Selected) != 0)
            {
                // XOR clears the bit here because the check above proves it is set.
                state ^= ListViewItemStates.Selected;
            }

            if (e.Item.Selected && (e.ItemState & ListViewItemStates.Selected) == 0)
            {
                state |= ListViewItemStates.Selected;
            }

            // draw highlight first
            DrawHighlight(e.Graphics, e.Bounds, state);

            var bounds = e.Bounds;
            var textRect = bounds;

            // The image area starts 4 pixels in. With X=0 and width 100, the image box is X=4,
            // width 96.
            bounds.Offset(4, 0);
            bounds.Width -= 4;

            // if there is an image index, draw it
            if ((e.Item.ImageIndex > -1 || e.Item.ImageKey != string.Empty) && e.Item.ImageList != null)
            {
                // The text moves past the image: X=24, width 76 in the same example. Without an
                // image it is X=4, width 96.
                textRect.Offset(24, 0);
                textRect.Width -= 24;

                if (e.Item.ImageIndex > -1)
                {
                    Shapes.DrawImage(e.Graphics, bounds, e.Item.ImageList.Images[e.Item.ImageIndex],
                        ContentAlignment.MiddleLeft);
                }
                // When both an index and a key are set, both images are drawn, the keyed one on
                // top.
                if (e.Item.ImageKey != string.Empty)
                {
                    Shapes.DrawImage(e.Graphics, bounds, e.Item.ImageList.Images[e.Item.ImageKey],
                        ContentAlignment.MiddleLeft);
                }
            }
            else
            {
                textRect.Offset(4, 0);
                textRect.Width -= 4;
            }

            Shapes.DrawText(e.Graphics, textRect, e.SubItem.Text, e.SubItem.Font,
                Columns[e.ColumnIndex].TextAlign, e.SubItem.ForeColor,
                Enabled, true);

            base.OnDrawSubItem(e);
        }

        protected override void OnDrawColumnHeader(DrawListViewColumnHeaderEventArgs e)
        {
            e.DrawBackground();
            // DrawDefault hands the header drawing back to the base control.
            e.DrawDefault = true;
            e.DrawText();
        }

        private void OnWmReflectNotify(ref Message m)
        {
            // The flag is never set while double-clicks may toggle checks or while check boxes are
            // hidden.
            if (!DoubleClickDoesCheck && CheckBoxes)
            {
                unsafe
                {
                    // For a reflected notify, LParam points to the NMHDR header that carries the
                    // notification code.
                    NativeMethods.NMHDR* hdr = (NativeMethods.NMHDR*) (long) m.LParam;

                    /*
                 * The operating system offers no way to stop a checkbox
                 * from toggling on double-click.  The OS sends out a
                 * notification to the effect that an item was activated
                 * (double-clicked in this case), so the flag is set here
                 * and the following toggle request is discarded.
                 */
                    if (hdr->code == -3)
                    {
                        inDoubleClickCheckHack = true;
                    }
                }
            }
        }

        private void ListView_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            // ignore if sorting is off
            if (Sorting == SortOrder.None)
            {
                // While Sorting is None, a header click leaves the sorter unchanged.
                return;
            }

            // Clicking the current sort column flips the order. Any other column starts ascending.
            if (e.Column == itemSorter.SortColumn)
            {
                if (itemSorter.Order == SortOrder.Ascending)
                {
                    itemSorter.Order = SortOrder.Descending;
                }
                else
                {
                    // Descending and None both switch to ascending.
                    itemSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                itemSorter.SortColumn = e.Column;
                itemSorter.Order = SortOrder.Ascending;
            }

            Sort();
        }
    }
}
