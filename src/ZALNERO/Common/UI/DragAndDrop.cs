/*
 * A two-column drag-and-drop list control: it paints a left and a right panel holding
 * DragAndDropItem entries, and the user can reorder items within a panel or move them across with
 * the left mouse button. Painting computes the panel rectangles and each item's rect, and the
 * mouse handlers hit-test against those stored values, so nothing responds until a paint with a
 * non-transparent BackColor has run. OnMouseDown records the grabbed item and creates a ghost copy
 * plus one empty placeholder per panel. OnMouseMove moves the ghost and slides a placeholder into
 * the list under the cursor, and OnMouseUp puts the item where the placeholder is and clears the
 * drag state.
 */
using ZALNERO.Common.UI;
using ZALNERO.Common.UI.Design;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{

    /// <summary>
    /// Owner-drawn control whose whole state lives in two item lists plus a handful of drag fields
    /// shared by the paint and mouse handlers.
    /// </summary>
    public class DragAndDrop : UserControl
    {
        #region Private Variables
        private int cornerRadius = 5;
        private Color backColor = Color.Transparent;
        private Corners corners;
        private bool dropShadow;
        /// <summary>
        /// Always true here, so a drop from the left panel into the right panel moves the item
        /// rather than adding a copy.
        /// </summary>
        private readonly bool removeOriginalOnDrop = true;


        /// <summary>
        /// These list objects are edited in place during drags (Insert/Remove), so a list handed in
        /// through LeftSideDataList or RightSideDataList is itself reordered.
        /// </summary>
        private List<DragAndDropItem> itemsLeft = new List<DragAndDropItem>();
        private List<DragAndDropItem> itemsRight = new List<DragAndDropItem>();
        private Font itemFont = new Font("Tahoma", 12);
        private Font titleFont = new Font("Tahoma", 20);
        /// <summary>
        /// Panel bounds are recalculated on every paint by DrawLeftPanel and DrawRightPanel, and
        /// they stay empty until the first such paint.
        /// </summary>
        private RectangleF leftPanel;
        private RectangleF rightPanel;
        /// <summary>
        /// The non-placeholder item under the cursor, set by OnMouseMovePanel; OnMouseDown starts a
        /// drag only when this is non-null.
        /// </summary>
        private DragAndDropItem mouseOverItem;
        /// <summary>
        /// The item being dragged; it stays in its list during the drag (flagged draggingItem) and
        /// is non-null exactly while a drag is pending a mouse-up.
        /// </summary>
        private DragAndDropItem draggingItemOriginal;
        /// <summary>
        /// Empty placeholder items, one per panel, inserted into a list to show where the drop will
        /// land; they are compared by reference, so each drag creates fresh ones.
        /// </summary>
        private DragAndDropItem draggingItemTargetRight;
        private DragAndDropItem draggingItemTargetLeft;
        /// <summary>
        /// Copy of the dragged item that follows the cursor and is painted last, on top of both
        /// panels.
        /// </summary>
        private DragAndDropItem ghostItem;
        /// <summary>
        /// Offset from the cursor to the grabbed item's top-left corner, so the ghost keeps the
        /// grab position, e.g. item at Y=69 grabbed at Y=80 gives -11.
        /// </summary>
        private PointF draggingPoint;
        private bool isDragging;
        private readonly bool useWhiteImage = true;
        private readonly int ySpacing = 40;
        private readonly int xSpacing = 40;
        /// <summary>
        /// Width of the gap between the two panels; the centre image is drawn inside this gap.
        /// </summary>
        private readonly int middelSpacing = 120;
        /// <summary>
        /// Row height used both to lay items out and to turn a cursor Y into an insert index, so
        /// both must stay in step.
        /// </summary>
        private readonly int itemHeight = 24;


        private Color leftPanelColor = Color.White;
        private Color rightPanelColor = Color.White;
        private Color itemNormalColor = Color.LightGray;
        private Color itemMouseOverColor = Color.LightGray;
        private Color itemDragginColor = Color.Gray;
        private Color itemDragginTextColor = Color.White;
        private Color itemTextColor = Color.Black;
        /// <summary>
        /// Alpha 90 makes the ghost item semi-transparent black by default.
        /// </summary>
        private Color dragColor = Color.FromArgb(90, Color.Black);
        private Color dragTextColor = Color.White;
        private Color placeholderColor = Color.DarkGray;
        private System.ComponentModel.IContainer components;
        #endregion
        #region Public Variables
        /// <summary>
        /// Hides Control.BackColor: the base colour stays Transparent (set in InitializeComponent)
        /// and this value is only used by the control's own painting; leaving it Transparent turns
        /// all painting off.
        /// </summary>
        [Editor(typeof(IAColorEditor), typeof(UITypeEditor))]
        [Description("BackColor of the control")]
        [DefaultValue(typeof(Color), "Transparent")]
        [Category("Appearance")]
        public new Color BackColor
        {
            get { return backColor; }
            set { backColor = value; Invalidate(); }
        }
        [DefaultValue(5)]
        [Description("The Radius of the corners")]
        [Category("Appearance")]
        [Browsable(true)]
        public int CornerRadius
        {
            get { return cornerRadius; }
            set
            {
                cornerRadius = value;
                Invalidate();
            }
        }
        [DefaultValue(false)]
        [Description("Draw a dropshadow")]
        [Category("Appearance")]
        public bool DropShadow
        {
            get { return dropShadow; }
            set
            {
                dropShadow = value;
                Invalidate();
            }
        }

        [Browsable(true)]
        [Category("Appearance")]
        public Font ItemFont
        {
            get { return itemFont; }
            set
            {
                itemFont = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Replacing the list repaints; the new list is then mutated directly by drags.
        /// </summary>
        public List<DragAndDropItem> LeftSideDataList
        {
            get { return itemsLeft; }
            set { itemsLeft = value; Invalidate(); }
        }
        public List<DragAndDropItem> RightSideDataList
        {
            get { return itemsRight; }
            set { itemsRight = value; Invalidate(); }
        }
        [Category("Appearance")]
        [Description("Set the corners that should be round")]
        [DefaultValue(Corners.None)]
        public Corners RoundCorners
        {
            get { return corners; }
            set
            {
                corners = value;
                Invalidate();
            }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingGhostItemDraggingColor
        {
            get { return dragColor; }
            set { dragColor = value; Invalidate(); }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingGhostItemDraggingTextColor
        {
            get { return dragTextColor; }
            set
            {
                dragTextColor = value;
                Invalidate();
            }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingItemDraggingFromColor
        {
            get { return itemDragginColor; }
            set { itemDragginColor = value; Invalidate(); }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingItemMouseOverColor
        {
            get { return itemMouseOverColor; }
            set { itemMouseOverColor = value; Invalidate(); }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingItemNormalColor
        {
            get { return itemNormalColor; }
            set { itemNormalColor = value; Invalidate(); }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingItemPlaceholderColor
        {
            get { return placeholderColor; }
            set { placeholderColor = value; Invalidate(); }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingItemTextDraggingFromColor
        {
            get { return itemDragginTextColor; }
            set { itemDragginTextColor = value; Invalidate(); }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingItemTextNormalColor
        {
            get { return itemTextColor; }
            set
            {
                itemTextColor = value;
                Invalidate();
            }
        }
        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingLeftPanelBackColor
        {
            get { return leftPanelColor; }
            set
            {
                leftPanelColor = value;
                Invalidate();
            }
        }
        /// <summary>
        /// Auto-property with no Invalidate, so a change shows on the next repaint; both panel
        /// texts must be non-empty for titles to be drawn and for the panels to shift down.
        /// </summary>
        [Browsable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Localizable(true)]
        public string SettingLeftPanelText
        { get; set; }

        [Browsable(true)]
        [Category("Appearance")]
        public Color SettingRightPanelBackColor
        {
            get { return rightPanelColor; }
            set
            {
                rightPanelColor = value;
                Invalidate();
            }
        }
        [Browsable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue("")]
        [Localizable(true)]
        public string SettingRightPanelText
        { get; set; }

        /// <summary>
        /// Hides the inherited Text and keeps it out of the designer; nothing in this control reads
        /// it.
        /// </summary>
        [Browsable(false)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [DefaultValue("")]
        [Localizable(false)]
        [Description("Set the text property")]
        public new string Text
        { get; set; }

        [Browsable(true)]
        [Category("Appearance")]
        public Font TitleFont
        {
            get { return titleFont; }
            set
            {
                titleFont = value;
                Invalidate();
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Double-buffered user painting, and ResizeRedraw makes a resize repaint, which also
        /// recomputes the panel and item rectangles used for hit-testing.
        /// </summary>
        public DragAndDrop()
        {
            InitializeComponent();
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.ContainerControl, true);
            // Both titles start as empty strings, which the "== \"\"" checks in painting treat as
            // "no titles".
            SettingLeftPanelText = SettingRightPanelText = "";
        }
        #endregion

        #region Protected Methods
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
            this.components = new System.ComponentModel.Container();
            this.Name = "DragAndDrop";
            base.BackColor = System.Drawing.Color.Transparent;
        }
        /// <summary>
        /// Moves the ghost with the cursor and converts the cursor's height into an insert index
        /// for the panel under it; each move repaints.
        /// </summary>
        protected void OnMouseMoveDragging(MouseEventArgs e)
        {
            ghostItem.rect.X = e.X + draggingPoint.X;
            ghostItem.rect.Y = e.Y + draggingPoint.Y;
            // Both panels share the same Y, so the right panel's top works for either side.
            int row = ((int)(e.Y - rightPanel.Location.Y));
            int index = row / itemHeight;
            // Rounds to the nearer boundary: past 11 px into a 24 px row targets the slot below,
            // e.g. row 40 gives 40/24 = 1, remainder 16 > 11, index 2.
            if ((row % itemHeight) > 11)
                index++;
            // Only a panel under the cursor receives a placeholder; OnMouseMove removes both
            // placeholders when the cursor is in neither panel.
            if (rightPanel.Contains(e.Location))
            {
                OnMouseMovePanelWhenDragging(e, index, itemsRight, draggingItemTargetRight);
            }
            else if (leftPanel.Contains(e.Location))
            {
                OnMouseMovePanelWhenDragging(e, index, itemsLeft, draggingItemTargetLeft);
            }
            Invalidate();
        }
        /// <summary>
        /// Keeps the placeholder item at slot index of itemList, choosing a case by whether the
        /// list holds the dragged original and whether it already holds the placeholder; slots
        /// directly before or after the original mean "no move" and leave the placeholder out.
        /// </summary>
        protected void OnMouseMovePanelWhenDragging(MouseEventArgs e, int index, List<DragAndDropItem> itemList, DragAndDropItem item)
        {
            bool origContains = itemList.Contains(draggingItemOriginal);
            bool targettContains = itemList.Contains(item);
            int itemIndex = itemList.IndexOf(item);
            int origIndex = itemList.IndexOf(draggingItemOriginal);


            // Clamps past-the-end positions to an append, e.g. index 7 in a 3-item list becomes 3.
            if (itemList.Count < index)
                index = itemList.Count;

            // Original in this panel, placeholder absent: slots origIndex and origIndex+1 would
            // not change the order, so nothing is inserted there.
            if (origContains && !targettContains)
            {
                if (index == origIndex || index == origIndex + 1)
                    return;
                itemList.Insert(index, item);
            }
            else if (origContains && targettContains)
            {
                // Placeholder removed first so it can be re-placed; if the new slot is next to the
                // original it stays out.
                itemList.Remove(item);
                if (index == origIndex || index == origIndex + 1)
                    return;
                // After the removal, slots past the placeholder's old position shift down by one,
                // so the insert goes one earlier, e.g. placeholder at 1, index 4 inserts at 3.
                if (itemIndex < index)
                    itemList.Insert(index - 1, item);
                else
                    itemList.Insert(index, item);
            }
            else if (!origContains && !targettContains)
            {
                itemList.Insert(index, item);
            }
            else if (!origContains && targettContains)
            {
                // Placeholder already at the target slot, so the list is left as is to avoid
                // needless reshuffling.
                if (itemIndex == index)
                    return;
                itemList.Remove(item);
                if (itemIndex < index)
                    itemList.Insert(index - 1, item);
                else
                    itemList.Insert(index, item);
            }
        }

        /// <summary>
        /// Hover tracking outside a drag: marks the non-placeholder item under the cursor, clears
        /// the flag on all others, and repaints only if some flag changed.
        /// </summary>
        protected void OnMouseMovePanel(MouseEventArgs e, List<DragAndDropItem> itemList)
        {
            bool update = false;
            mouseOverItem = null;
            foreach (DragAndDropItem item in itemList)
            {
                // Placeholders (empty) are never hover targets, so they cannot be picked up.
                if (item.rect.Contains(e.Location) && !item.empty)
                {
                    if (!item.mouseOver)
                    {
                        item.mouseOver = true;
                        update = true;
                    }
                    mouseOverItem = item;
                }
                else
                {
                    if (item.mouseOver)
                        update = true;
                    item.mouseOver = false;
                }
            }
            if (update)
                Invalidate();
        }
        /// <summary>
        /// Completes a drop on the left panel, but only when the left placeholder is in the list; a
        /// drop at a slot adjacent to the original finds no placeholder and changes nothing.
        /// </summary>
        protected void OnMouseUpLeftPanel(MouseEventArgs e)
        {
            if (itemsLeft.Contains(draggingItemTargetLeft))
            {
                int targetIndex = itemsLeft.IndexOf(draggingItemTargetLeft);
                int origIndex = itemsLeft.IndexOf(draggingItemOriginal);
                if (itemsLeft.Contains(draggingItemOriginal))
                {
                    itemsLeft.Remove(draggingItemOriginal);
                    itemsLeft.Remove(draggingItemTargetLeft);
                    // Both indices were read before the removals; removing an original that sat
                    // above the placeholder shifts the slot up by one, e.g. [A,B,C,P] dragging A
                    // gives target 3 and yields [B,C,A].
                    if (targetIndex < origIndex)
                        itemsLeft.Insert(targetIndex, draggingItemOriginal);
                    else if (targetIndex > origIndex)
                        itemsLeft.Insert(targetIndex - 1, draggingItemOriginal);
                }
                else if (itemsRight.Contains(draggingItemOriginal))
                {
                    // Cross-panel move: the original leaves the right list and takes the
                    // placeholder's slot in the left list.
                    itemsRight.Remove(draggingItemOriginal);
                    itemsLeft.Remove(draggingItemTargetLeft);
                    if (removeOriginalOnDrop)
                        itemsLeft.Insert(targetIndex, draggingItemOriginal);
                }

                Invalidate();
            }
        }
        /// <summary>
        /// Completes a drop on the right panel, mirroring OnMouseUpLeftPanel when the original
        /// already sits in the right list.
        /// </summary>
        protected void OnMouseUpRightPanel(MouseEventArgs e)
        {
            if (itemsRight.Contains(draggingItemTargetRight))
            {
                int targetIndex = itemsRight.IndexOf(draggingItemTargetRight);
                int origIndex = itemsRight.IndexOf(draggingItemOriginal);
                if (itemsRight.Contains(draggingItemOriginal))
                {
                    itemsRight.Remove(draggingItemOriginal);
                    itemsRight.Remove(draggingItemTargetRight);
                    if (targetIndex < origIndex)
                        itemsRight.Insert(targetIndex, draggingItemOriginal);
                    else if (targetIndex > origIndex)
                        itemsRight.Insert(targetIndex - 1, draggingItemOriginal);
                }
                else if (itemsLeft.Contains(draggingItemOriginal))
                {
                    // The item is inserted at the placeholder's index, pushing the placeholder
                    // down one; it is removed afterwards by reference.
                    if (removeOriginalOnDrop)
                    {
                        itemsLeft.Remove(draggingItemOriginal);
                        itemsRight.Insert(targetIndex, draggingItemOriginal);
                    }
                    else
                    {
                        // The copy carries only text and Tag; its rect is set on the next paint.
                        DragAndDropItem item = new DragAndDropItem();
                        item.text = draggingItemOriginal.text;
                        item.Tag = draggingItemOriginal.Tag;
                        itemsRight.Insert(targetIndex, item);
                    }
                    itemsRight.Remove(draggingItemTargetRight);
                }



                Invalidate();
            }
        }

        /// <summary>
        /// A left press on a hovered item starts a drag: leftover placeholders from an earlier drag
        /// are removed, then fresh placeholders and a ghost are made from the grabbed item.
        /// </summary>
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (mouseOverItem != null && (e.Button == MouseButtons.Left))
            {
                itemsRight.Remove(draggingItemTargetRight);
                itemsLeft.Remove(draggingItemTargetLeft);
                mouseOverItem.draggingItem = true;
                mouseOverItem.mouseOver = false;
                draggingItemOriginal = mouseOverItem;
                draggingItemTargetRight = new DragAndDropItem();
                draggingItemTargetLeft = new DragAndDropItem();
                ghostItem = new DragAndDropItem();
                draggingItemTargetLeft.text = draggingItemTargetRight.text = ghostItem.text = draggingItemOriginal.text;
                // RectangleF is a struct, so each item gets its own copy of the original's rect
                // and the ghost can move without moving the original.
                draggingItemTargetLeft.rect = draggingItemTargetRight.rect = ghostItem.rect = draggingItemOriginal.rect;
                // Marking the placeholders empty makes DrawItem paint them as gaps and
                // OnMouseMovePanel skip them.
                draggingItemTargetLeft.empty = draggingItemTargetRight.empty = true;
                isDragging = true;
                draggingPoint = new PointF((ghostItem.rect.X - e.X), (ghostItem.rect.Y - e.Y));
                Invalidate();
            }
        }

        /// <summary>
        /// Ends any drag: commits to whichever panel is under the cursor, then clears the dragging
        /// flag, the original and the ghost so normal hover tracking resumes.
        /// </summary>
        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            if (draggingItemOriginal != null)
            {
                // Outside both panels neither handler runs and the lists keep their prior order.
                if (leftPanel.Contains(e.Location))
                    OnMouseUpLeftPanel(e);
                if (rightPanel.Contains(e.Location))
                    OnMouseUpRightPanel(e);
                draggingItemOriginal.draggingItem = false;
                draggingItemOriginal = null;
                ghostItem = null;
                isDragging = false;
                Invalidate();
            }
        }

        /// <summary>
        /// While dragging, every move goes to OnMouseMoveDragging; otherwise it updates hover in
        /// the panel under the cursor or clears a stale hover.
        /// </summary>
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (isDragging)
            {
                OnMouseMoveDragging(e);
            }
            else if (leftPanel.Contains(e.Location))
            {
                OnMouseMovePanel(e, itemsLeft);
            }
            else if (rightPanel.Contains(e.Location))
            {
                OnMouseMovePanel(e, itemsRight);
            }
            else if (mouseOverItem != null && mouseOverItem.mouseOver == true)
            {
                mouseOverItem.mouseOver = false;
                mouseOverItem = null;
                Invalidate();
            }
            // Leaving both panels takes any placeholder out of the lists, so a drop in the gap
            // leaves both lists unchanged.
            if (!leftPanel.Contains(e.Location) && !rightPanel.Contains(e.Location))
            {
                 itemsRight.Remove(draggingItemTargetRight);
                 itemsLeft.Remove(draggingItemTargetLeft);
            }
            
            base.OnMouseMove(e);
        }
        /// <summary>
        /// Draws the parent-supplied background first, then the control itself, but only when the
        /// hiding BackColor is not Transparent.
        /// </summary>
        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (BackColor != Color.Transparent)
            {
                e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
                PaintBackground(e.Graphics);
            }
        }

        /// <summary>
        /// Left empty because OnPaint already calls the base background painting itself.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        /// <summary>
        /// Drawing order matters: the panels set leftPanel and rightPanel, which the title and item
        /// steps then read, and the ghost comes last so it covers everything.
        /// </summary>
        private void PaintBackground(Graphics g)
        {
            Rectangle rect = ClientRectangle;
            if (rect.Height > 0 && rect.Width > 0)
            {
                if (DropShadow)
                    DrawDropShadow(g, rect);
                DrawBackground(g, rect);
                DrawImage(g, rect);
                DrawLeftPanel(g, rect);
                DrawRightPanel(g, rect);
                DrawTextPanelTop(g);
                DrawItemsLeftPanel(g);
                DrawItemsRightPanel(g);
                DrawGhostItem(g);
            }
        }
        /// <summary>
        /// Titles sit in a 40 px strip above each panel and are drawn in the ghost text colour;
        /// both texts must be set, matching the 25 px offset the panel methods apply.
        /// </summary>
        private void DrawTextPanelTop(Graphics g)
        {
            if (SettingLeftPanelText == "" || SettingRightPanelText == "")
                return;
            Rectangle leftextRect = new Rectangle((int)leftPanel.X, (int)leftPanel.Y - 40, (int)leftPanel.Width, 40);
            Rectangle rightextRect = new Rectangle((int)rightPanel.X, (int)rightPanel.Y - 40, (int)rightPanel.Width, 40);
            Shapes.DrawText(g, leftextRect, SettingLeftPanelText, TitleFont, ContentAlignment.MiddleLeft, dragTextColor, StringFormat.GenericDefault);
            Shapes.DrawText(g, rightextRect, SettingRightPanelText, TitleFont, ContentAlignment.MiddleLeft, dragTextColor, StringFormat.GenericDefault);
        }

        private void DrawImage(Graphics g, Rectangle rect)
        {
            // Centres an 80x45 image: half its width is 40 and 23 is about half its height; with
            // the panel spacing this is also the middle of the gap between the panels.
            Point p = new Point(rect.Width / 2 - 40, rect.Height / 2 - 23);
            if (useWhiteImage)
                g.DrawImage(Resource1.DragDrop_white_80x45, p);
            else
                g.DrawImage(Resource1.DragDrop_black_80x45, p);
        }
        /// <summary>
        /// Draws the ghost like an item body, inset 2 px horizontally and 1 px vertically, using
        /// the drag colours, only while a drag is active.
        /// </summary>
        private void DrawGhostItem(Graphics g)
        {
            if (isDragging)
            {
                GraphicsPath path = Shapes.GetRectanglePath(new RectangleF(ghostItem.rect.Location.X + 2, ghostItem.rect.Location.Y + 1, ghostItem.rect.Width - 4, ghostItem.rect.Height - 2), Corners.All, 4);
                using (Brush brush = new SolidBrush(dragColor))
                    g.FillPath(brush, path);
                path.Dispose();
                Rectangle textRect = new Rectangle(
                    (int)(ghostItem.rect.Location.X + 4),
                    (int)(ghostItem.rect.Location.Y + 1),
                    (int)(ghostItem.rect.Width - 8),
                    (int)(ghostItem.rect.Height - 2));
                Shapes.DrawText(g, textRect, ghostItem.text, itemFont, ContentAlignment.MiddleLeft, dragTextColor, StringFormat.GenericDefault);

            }
        }
        /// <summary>
        /// Lays out right-panel items top to bottom, 5 px from the panel edges and itemHeight
        /// apart, storing each rect for later hit-testing.
        /// </summary>
        private void DrawItemsRightPanel(Graphics g)
        {
            for (int i = 0; i < itemsRight.Count; i++)
            {

                RectangleF itemPos = new RectangleF(
                    rightPanel.Location.X + 5,
                    (rightPanel.Y + 5 + (i * itemHeight)),
                    (rightPanel.Width - 10),
                    itemHeight);
                // This stored rect is what OnMouseMovePanel and OnMouseDown hit-test against, so
                // hit areas follow the last paint.
                itemsRight[i].rect = itemPos;
                DrawItem(g, itemsRight[i]);
            }
        }
        private void DrawItemsLeftPanel(Graphics g)
        {
            for (int i = 0; i < itemsLeft.Count; i++)
            {
                RectangleF itemPos = new RectangleF(leftPanel.Location.X + 5,
                    (leftPanel.Y + 5 + (i * itemHeight)),
                    (leftPanel.Width - 10),
                    itemHeight);
                itemsLeft[i].rect = itemPos;
                DrawItem(g, itemsLeft[i]);
            }
        }
        /// <summary>
        /// Chooses colours by item state: placeholders are a bare filled shape without text;
        /// otherwise the hover colour applies unless the item is the one being dragged, which uses
        /// the dragging colours.
        /// </summary>
        private void DrawItem(Graphics g, DragAndDropItem item)
        {
            RectangleF pos = item.rect;
            Color background = itemNormalColor;
            Color text = itemTextColor;

            if (item.empty)
            {
                GraphicsPath path = Shapes.GetRectanglePath(new RectangleF(pos.Location.X + 2, pos.Location.Y + 1, pos.Width - 4, pos.Height - 2), Corners.All, 4);
                using (Brush brush = new SolidBrush(placeholderColor))
                    g.FillPath(brush, path);
                path.Dispose();
            }
            else
            {
                // By default itemMouseOverColor equals itemNormalColor, so hover shows no visible
                // change until it is set.
                if (item.mouseOver && !item.draggingItem)
                    background = itemMouseOverColor;
                else if (item.draggingItem)
                {
                    background = itemDragginColor;
                    text = itemDragginTextColor;
                }

                GraphicsPath path = Shapes.GetRectanglePath(new RectangleF(pos.Location.X + 2, pos.Location.Y + 1, pos.Width - 4, pos.Height - 2), Corners.All, 4);
                using (Brush brush = new SolidBrush(background))
                    g.FillPath(brush, path);
                path.Dispose();
                Rectangle textRect = new Rectangle(
                    (int)(pos.Location.X + 4),
                    (int)(pos.Location.Y + 1),
                    (int)(pos.Width - 8),
                    (int)(pos.Height - 2));
                Shapes.DrawText(g, textRect, item.text, itemFont, ContentAlignment.MiddleLeft, text, StringFormat.GenericDefault);
            }
        }

        /// <summary>
        /// Shrinks by 3 px then grows by 1.5 px, a net 1.5 px inset per side, and shifts 1 px right
        /// and down.
        /// </summary>
        private void DrawDropShadow(Graphics g, Rectangle rect)
        {
            rect.Inflate(-3, -3);
            RectangleF rectF = rect;
            rectF.Inflate(1.5f, 1.5f);
            rectF.Offset(1, 1);
            Shapes.DrawSimpleShadow(g, rectF, Colors.Shadow, corners, cornerRadius);
        }
        private void DrawBackground(Graphics g, Rectangle rect)
        {
            GraphicsPath path = Shapes.GetRectanglePath(rect, corners, cornerRadius);
            using (Brush brush = new SolidBrush(BackColor))
                g.FillPath(brush, path);
            path.Dispose();
        }
        /// <summary>
        /// Left panel spans from xSpacing to the gap; it starts ySpacing from the top, plus 25 px
        /// when both titles are set.
        /// </summary>
        private void DrawLeftPanel(Graphics g, Rectangle rect)
        {
            int startYpos = 25;
            if (SettingLeftPanelText == "" || SettingRightPanelText == "")
            {
                startYpos = 0;
            }
            // Integer division before the double conversion, e.g. Width 600 gives (600-80-120)/2 =
            // 200 and Width 601 also gives 200.
            double panelWidth = (this.Width - (2 * xSpacing) - (middelSpacing)) / 2;
            // With Width 600 and no titles this is X 40 to 240, Y 40, height Height-80.
            leftPanel = new RectangleF(rect.Location.X + xSpacing, rect.Y + ySpacing + startYpos, (float)panelWidth, this.Height - (ySpacing * 2) - startYpos);


            GraphicsPath pathLeft = Shapes.GetRectanglePath(leftPanel, Corners.All, 5);
            using (Brush brush = new SolidBrush(leftPanelColor))
                g.FillPath(brush, pathLeft);
            pathLeft.Dispose();
        }
        private void DrawRightPanel(Graphics g, Rectangle rect)
        {
            int startYpos = 25;
            if (SettingLeftPanelText == "" || SettingRightPanelText == "")
            {
                startYpos = 0;
            }
            double panelWidth = (this.Width - (2 * xSpacing) - middelSpacing) / 2;
            // Placed after the left panel and the middle gap, e.g. Width 600 gives X 360 to 560,
            // leaving the 240 to 360 gap centred on 300.
            rightPanel = new RectangleF(rect.Location.X + xSpacing + middelSpacing + (float)panelWidth, rect.Y + ySpacing + startYpos, (float)panelWidth, this.Height - (ySpacing * 2) - startYpos);
            GraphicsPath pathRight = Shapes.GetRectanglePath(rightPanel, Corners.All, 5);
            using (Brush brush = new SolidBrush(rightPanelColor))
                g.FillPath(brush, pathRight);
            pathRight.Dispose();
        }
        #endregion

        #region DragAndDropItem Class
        /// <summary>
        /// Plain data holder shared by real items, per-panel placeholders and the ghost; all state
        /// is in public fields set by the control.
        /// </summary>
        public class DragAndDropItem
        {
            /// <summary>
            /// True only for the original while it is being dragged, which switches DrawItem to the
            /// dragging colours.
            /// </summary>
            public bool draggingItem;
            /// <summary>
            /// Marks a placeholder: drawn without text and ignored for hover and pick-up.
            /// </summary>
            public bool empty;
            public bool mouseOver;
            /// <summary>
            /// Overwritten on every paint from the item's list position; the ghost's rect is
            /// instead moved by the cursor.
            /// </summary>
            public RectangleF rect;
            public object Tag;
            public string text;

            public DragAndDropItem()
            { }
        }

        #endregion

    }

}
