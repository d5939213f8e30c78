/*
 * A base user control painting the same two-colour linear gradient as GradientForm, with an
 * optional centred, unscaled background image. The rectangle is recomputed on Resize, which also
 * forces an immediate Refresh. OnPaint fills it while OnPaintBackground stays empty. Unlike the
 * form, painting is skipped when the rectangle has zero width or height.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Security;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
    /// <summary>
    /// Base class for user controls in te system that supports custom design
    /// </summary>
    [ToolboxBitmap(typeof(ZALNERO.Common.UI.ResFinder), "ZALNERO.Common.UI.Resources.GradientUserControl.bmp")]
    public class GradientUserControl : System.Windows.Forms.UserControl
    {
        #region private variables

        /// <summary>
        /// Default gradient colours from the shared palette, changed through BackColor1 and
        /// BackColor2, which repaint only on a real change.
        /// </summary>
        private Color _backColor1 = Colors.BackgroundColorDark;
        private Color _backColor2 = Colors.BackgroundColorLight;
        private int _angle = 90;
        private Rectangle innerRectangle;
        /// <summary>
        /// Default font text for the designer attribute on Font, matching the Tahoma 11-pixel
        /// Fonts.Normal set in InitializeControls.
        /// </summary>
        private const string font = "Tahoma, 11px";

        #endregion

        #region Public Properties

        [Description("The angle of the gradient in degrees")]
        [DefaultValue(90)]
        [Category("Gradient")]
        public int Angle
        {
            get { return _angle; }
            set
            {
                // Equal angles and values outside 0 to 360 are dropped without error or repaint;
                // 360 is accepted and draws like 0.
                if (_angle == value || value < 0 || value > 360) return;
                _angle = value;
                this.Invalidate();
            }
        }

        /// <summary>
        /// Hidden from the designer and editor; OnPaintBackground paints nothing and the gradient
        /// covers the control, so this colour does not show.
        /// </summary>
        [Browsable(false)]
        [EditorBrowsable(EditorBrowsableState.Never)]
        [DefaultValue(typeof(Color), "Transparent")]
        [Description("Gets or sets the background color for the control.")]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }

        [Description("The primary backcolor")]
        [DefaultValue(typeof(Color), "98;170;177")]
        [Category("Gradient")]
        public Color BackColor1
        {
            get { return _backColor1; }
            set
            {
                if (_backColor1 == value) return;
                _backColor1 = value;
                this.Invalidate();
            }
        }

        [Description("The alternate backcolor")]
        [DefaultValue(typeof(Color), "58;112;125")]
        [Category("Gradient")]
        public Color BackColor2
        {
            get { return _backColor2; }
            set
            {
                if (_backColor2 == value) return;
                _backColor2 = value;
                this.Invalidate();
            }
        }

        [Browsable(true)]
        [DefaultValue(typeof(Font), font)]
        [Description("The Font used on the button")]
        [Category("Appearance")]
        public new Font Font
        {
            get
            {
                return base.Font;
            }
            set
            {
                base.Font = value;
            }
        }

        #endregion

        #region Private methods

        private void CalcRectangles()
        {
            innerRectangle = this.ClientRectangle;
            // Grows by 2 pixels per side; e.g. a 150 by 40 client area gives a rectangle at
            // (-2,-2) sized 154 by 44.
            innerRectangle.Inflate(2, 2);
        }

        private void GradientForm_Resize(object sender, EventArgs e)
        {
            CalcRectangles();
            // Refresh repaints at once rather than waiting for the invalidation queued by
            // ResizeRedraw.
            this.Refresh();
        }

        private void PaintBackground(Graphics g)
        {
            // LinearGradientBrush throws on a rectangle with zero width or height, so nothing is
            // drawn in that case.
            if (innerRectangle.Width == 0 || innerRectangle.Height == 0) return;
            using (Brush b = new LinearGradientBrush(
               innerRectangle, _backColor1, _backColor2, _angle))
            {
                g.FillRectangle(b, innerRectangle);

                // Draw the image on top
                if (this.BackgroundImage != null)
                {
                    // Integer halving centres the image; e.g. a 200-pixel client and a 51-pixel
                    // image give x = 100 - 25 = 75.
                    int x = (this.ClientRectangle.Width / 2) - (this.BackgroundImage.Width / 2);
                    int y = (this.ClientRectangle.Height / 2) - (this.BackgroundImage.Height / 2);
                    g.DrawImageUnscaled(this.BackgroundImage, x, y);
                }
            }
        }

        #endregion

        #region contructor

        /// <summary>
        /// Creates anew GradientUserControl object
        /// </summary>
        public GradientUserControl()
        {
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            // User painting with double buffering, all done in WM_PAINT, leaves both background
            // and gradient to OnPaint.
            this.SetStyle(ControlStyles.UserPaint, true);

            this.Resize += new EventHandler(GradientForm_Resize);

            InitializeControls();
        }

        /// <summary>
        /// Initializer for variables
        /// </summary>
        private void InitializeControls()
        {
            // Computes the first rectangle from the size at construction, before any Resize has
            // fired.
            CalcRectangles();
            Font = Fonts.Normal;
        }
        #endregion

        #region Overrided functions

        /// <summary>
        /// Paint the control.
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Set the smoothingmode
            e.Graphics.SmoothingMode = SmoothingMode.None;
            e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
            // Smoothing is off and interpolation is nearest-neighbour, favouring speed for the
            // gradient fill and image draw.
            PaintBackground(e.Graphics);
        }

        /// <summary>
        /// Handling the paintevent
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
        }

        #endregion
    }
}
