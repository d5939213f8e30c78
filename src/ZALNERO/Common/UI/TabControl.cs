/*
 * A WinForms tab control that paints itself instead of using the stock rendering. SetColors picks
 * the fill and caption colors and sets inContentFrame. It runs at construction, whenever PaintType
 * changes and whenever the parent changes. OnPaint reads those fields to draw the selected page's
 * rounded border, then each tab header with its image, caption and optional close cross. A
 * mouse-up on the selected tab's close square raises ClosingTab, which may cancel. Otherwise the
 * page is removed and CloseTab is raised.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using ZALNERO.Common.UI.Logic;
using System.Drawing.Text;


namespace ZALNERO.Common.UI
{
    [ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.TabControl.bmp")]
    public class TabControl : System.Windows.Forms.TabControl
    {

        /// <summary>
        /// True when SetColors found a ContentFrame ancestor in Auto mode, or PaintType is White or
        /// WhiteTrans. OnPaint then adds the shadow and the header outlines.
        /// </summary>
        private bool inContentFrame;
        /// <summary>
        /// Kept as a field between paints. Each paint of a selected tab disposes the previous path
        /// before building a new one.
        /// </summary>
        private GraphicsPath shadowPath;
        private System.ComponentModel.IContainer components;
        private bool closeableTabs;
        private PaintTypes ptype;

        private Color backColor = Color.Empty;

        /// <summary>
        /// Alpha 30 of 255, so unselected headers are a faint green over whatever lies behind them.
        /// </summary>
        private Color tabColorUnselected = Color.FromArgb(30, Colors.GreenDark);

        /// <summary>
        /// Caption color for unselected tabs. SetColors also copies it into CaptionColorSelected.
        /// </summary>
        private Color captionColor = Color.White;

        [Description("The color of selected caption")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color CaptionColorSelected { get; set; } = Color.White;

        [Description("The tab color")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public Color TabColor { get; set; } = Colors.WhiteTransparent;

        [Description("BackColor of the TabControl")]
        [Category("Appearance")]
        [Browsable(true)]
        [DefaultValue(typeof(Color), "Transparent")]
        public override Color BackColor
        {
            get
            {
                // Color.Empty means "not set": the parent's BackColor is returned, or
                // DefaultBackColor when there is no parent.
                if (backColor.Equals(Color.Empty))
                {
                    if (Parent != null)
                    {
                        return Parent.BackColor;
                    }
                    else
                        return DefaultBackColor;
                }
                else
                    return backColor;
            }
            set
            {
                // Assigning the current value again changes nothing.
                if (backColor.Equals(value)) return;
                backColor = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(false)]
        [Description("The tabs can be closed")]
        [Category("Behavior")]
        public bool CloseableTabs
        {
            get
            {
                return closeableTabs;
            }
            set
            {
                closeableTabs = value;
                // Repaint so the close crosses appear or disappear and captions re-center at once.
                Invalidate();
            }
        }

        [Browsable(true)]

        [DefaultValue(150)]
        [Description("Control Height")]
        [Category("Layout")]
        public new int Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }

        [Browsable(true)]

        [DefaultValue(typeof(Size), "73,28")]
        [Description("Tab size")]
        [Category("Behavior")]
        public new Size ItemSize
        {
            get
            {
                return base.ItemSize;
            }
            set
            {
                base.ItemSize = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(true)]
        [Description("Gets or sets a value indicating whether more than one row of tabs can be displayed")]
        [Category("Behavior")]
        public new bool Multiline
        {
            get
            {
                return base.Multiline;
            }
            set
            {
                base.Multiline = value;
            }
        }

        [Description("Determin how the control is rendered.")]
        [Category("Appearance")]
        [DefaultValue(typeof(PaintTypes), "Auto")]
        public PaintTypes PaintType
        {
            get
            {
                return ptype;
            }
            set
            {
                ptype = value;
                // Colors are recomputed before the invalidate so the repaint uses the new mode.
                SetColors();
                Invalidate();
            }
        }

        [Browsable(true)]

        [DefaultValue(typeof(Size), "200,150")]
        [Description("Control Size")]
        [Category("Layout")]
        public new Size Size
        {
            get
            {
                return base.Size;
            }
            set
            {
                base.Size = value;
            }
        }

        [Browsable(true)]
        [DefaultValue(200)]
        [Description("Control Width")]
        [Category("Layout")]
        public new int Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }

        /// <summary>
        /// Resets every color to the defaults first, so switching modes never keeps colors from the
        /// previous mode.
        /// </summary>
        void SetColors()
        {
            inContentFrame = false;
            TabColor = Colors.WhiteTransparent;
            tabColorUnselected = Color.FromArgb(30, Colors.GreenDark);
            captionColor = Color.White;

            if (PaintType == PaintTypes.Auto)
            {
                Control walk = Parent;
                // Walks up the parents until the top-level control or a null parent. For example,
                // a control in a Panel in a ContentFrame in a Form checks Panel, then finds
                // ContentFrame and stops. When Parent is null the loop exits at once and the
                // frame-less colors are used.
                while (walk != TopLevelControl)
                {
                    if (walk is ContentFrame)
                    {
                        inContentFrame = true;
                        break;
                    }
                    walk = walk.Parent;
                    if (walk == null) break;
                }
                if (inContentFrame)
                {
                    TabColor = Color.White;
                    captionColor = Colors.GreenDark;
                }
                else
                {
                    TabColor = Colors.WhiteTransparent;
                    captionColor = Color.White;
                }
            }
            else
            {
                // White and WhiteTrans are painted identically. GreenTrans keeps the reset
                // defaults, and any other value leaves the defaults untouched.
                switch (PaintType)
                {
                    case PaintTypes.WhiteTrans:
                    case PaintTypes.White:
                        TabColor = Color.White;
                        captionColor = Colors.GreenDark;
                        inContentFrame = true;
                        break;
                    case PaintTypes.GreenTrans:
                        captionColor = Color.White;
                        break;
                }               
            }
            // Any value assigned to CaptionColorSelected from outside is overwritten each time
            // SetColors runs.
            CaptionColorSelected = captionColor;
        }

        public TabControl()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// UserPaint with AllPaintingInWmPaint hands all drawing to OnPaint, and double buffering
        /// avoids flicker. SetColors runs here before any parent exists, so Auto starts with the
        /// frame-less colors. The ParentChanged hook recomputes them once the control is placed.
        /// </summary>
        void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.Name = "TabControl";

            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            BackColor = Color.Transparent;
            SetColors();

            Multiline = true;
            Size = new Size(200, 150);
            SelectedIndex = 0;
            ParentChanged += TabControl_ParentChanged;

            Font = Fonts.Header5;
            ItemSize = new Size(73, 28);

            Resize += TabControl_Resize;
        }

        /// <summary>
        /// Only the components container is disposed here before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Delegates

        /// <summary>
        /// Handlers may set Cancel on the args to keep the tab open.
        /// </summary>
        public delegate void ClosingTabEventHandler(object sender, System.ComponentModel.CancelEventArgs ce);
        public delegate void CloseTabEventHandler();

        #endregion

        #region Events

        public event ClosingTabEventHandler ClosingTab;
        public event CloseTabEventHandler CloseTab;

        #endregion
        #region Event Handlers
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // At least two pages are required, so the last page can never be closed. Only the
            // selected tab's close square is tested.
            if (CloseableTabs && TabPages.Count > 1 && SelectedIndex > -1)
            {
                Rectangle captionRect = GetTabRect(SelectedIndex);
                if (Mouse.IsMouseInArea(this, captionRect, Control.MousePosition))
                {
                    Rectangle r = captionRect;
                    // A 12x12 square in the caption's top-right corner, the same square OnPaint
                    // uses for the cross. For a caption at x=0 with width 73, it spans x 61 to 73.
                    r.Width = 12;
                    r.Height = 12;
                    r.Offset(captionRect.Width - 12, 0);
                    if (Mouse.IsMouseInArea(this, r, Control.MousePosition))
                    {
                        CancelEventArgs c = new CancelEventArgs();
                        if (ClosingTab != null) ClosingTab(this, c);
                        // If a handler cancels, the page stays, but the control is still
                        // repainted.
                        if (!c.Cancel)
                        {
                            TabPages.Remove(SelectedTab);
                            if (CloseTab != null) CloseTab();
                        }
                        Invalidate();
                    }
                }
            }
            base.OnMouseUp(e);
        }

        /// <summary>
        /// Left empty so the DrawItem event is never raised. All drawing happens in OnPaint.
        /// </summary>
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;

            int index = 0;

            // draw selected tab (if any)
            if (SelectedIndex >= 0)
            {
                // The page area is grown by 2 pixels on each side and rounded with radius 5 on
                // every corner except the top-left, where it meets the tab header.
                RectangleF selectedBounds = SelectedTab.Bounds;
                selectedBounds.Inflate(2, 2);
                GraphicsPath selectedPath = Shapes.GetRectanglePath(selectedBounds, Corners.TopRight | Corners.BottomRight | Corners.BottomLeft, 5);

                // draw shadow
                selectedBounds.Inflate(1.5f, 1.5f);
                // The shadow outline is 1.5 pixels larger again and shifted half a pixel
                // down-right. The shift is undone right after building the path.
                selectedBounds.Offset(0.5f, 0.5f);
                if (shadowPath != null) shadowPath.Dispose();
                shadowPath = Shapes.GetRectanglePath(selectedBounds, Corners.TopRight | Corners.BottomRight | Corners.BottomLeft, 5);
                selectedBounds.Offset(-0.5f, -0.5f);
                if (inContentFrame) Shapes.DrawSimpleShadow(e.Graphics, shadowPath, Colors.Shadow);

                // XOR with the page bounds leaves only the 2-pixel rounded ring around the page.
                // The frame is filled, but the page interior is left for the page itself.
                Region r = new Region(selectedPath);
                r.Xor(SelectedTab.Bounds);
                using (Brush b = new SolidBrush(TabColor))
                {
                    e.Graphics.FillRegion(b, r);
                }
                r.Dispose();
                selectedPath.Dispose();
            }

            // draw all visible tabs
            foreach (TabPage tp in TabPages)
            {
                // draw tab
                Brush b = (index == SelectedIndex) ? new SolidBrush(TabColor) : new SolidBrush(tabColorUnselected);
                // The selected caption uses CaptionColorSelected, and every other caption uses
                // captionColor.
                Color textColor;
                if (index == SelectedIndex)
                {
                    textColor = CaptionColorSelected;
                }
                else
                {
                    textColor = captionColor;
                }

                // index follows TabPages order, which is the order GetTabRect expects.
                Rectangle bounds = this.GetTabRect(index);

                // Copy used for the caption area. It is narrowed when a close cross takes the
                // right 12 pixels, so the text centers in the remaining space.
                Rectangle bounds2 = bounds;
                using (GraphicsPath path = Shapes.GetRectanglePath(bounds, Corners.TopRight | Corners.TopLeft, 3))
                {
                    g.FillPath(b, path);
                }
                b.Dispose();
                if (tp.ImageIndex >= 0 && ImageList != null)
                    Shapes.DrawImage(g, (RectangleF)bounds, ImageList.Images[tp.ImageIndex], ContentAlignment.MiddleLeft);

                // draw tab close button
                if (CloseableTabs && TabPages.Count > 1)
                {
                    // Same 12x12 top-right square that OnMouseUp tests for clicks.
                    Rectangle r = bounds;
                    r.Width = 12;
                    r.Height = 12;
                    r.Offset(bounds.Width - 12, 0);
                    bounds2.Width -= 12;

                    Shapes.DrawX(g, r, textColor);
                }
                // draw tab text               
                Shapes.DrawText(g, bounds2, tp.Text, Fonts.Header5, HorizontalAlignment.Center, textColor, Enabled, true);

                // Outlines each header only in frame mode, matching the shadow drawn around the
                // selected page.
                if (inContentFrame)
                {
                    GraphicsPath gp = Shapes.GetRectanglePath(bounds, Corners.TopRight | Corners.TopLeft, 3);
                    Pen p = new Pen(Colors.Shadow);
                    // adjust to create a rounded rectangle without a line at the bottom
                    bounds.Height -= 3;
                    e.Graphics.SetClip(bounds);
                    e.Graphics.DrawPath(p, gp);
                    e.Graphics.ResetClip();
                    p.Dispose();
                    gp.Dispose();
                }

                // Must advance for every page so the selected-tab comparison and GetTabRect stay
                // aligned.
                index++;
            }

        }
        void TabControl_Resize(object sender, EventArgs e)
        {
            // Refresh repaints immediately rather than only invalidating, so the tab layout is
            // redrawn during the resize.
            Refresh();
        }
        void TabControl_ParentChanged(object sender, EventArgs e)
        {
            // Re-running SetColors lets Auto mode react to the new ancestor chain.
            SetColors();
        }
        #endregion

        /// <summary>
        /// Values are 0, 1, 2 and 4. SetColors compares them with equality only, so they are never
        /// combined as flags.
        /// </summary>
        public enum PaintTypes
        {
            Auto = 0,
            GreenTrans = 1,
            WhiteTrans = 2,
            White = 4,
        }
    }
}
