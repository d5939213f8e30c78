using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;

namespace ZALNERO.Common.UI
{
    /// <summary>
    /// Represents a Visual Indicator on a WinForms UI
    /// </summary>
    public class OverlayIndicator : Control
    {
        /// <summary>
        /// Fill colour of the circle. It is kept apart from the base BackColor, which stays
        /// transparent so the parent shows around the circle.
        /// </summary>
        Color backColor;

        /// <summary>
        /// Constructor of the OverlayIndicator Class
        /// </summary>
        public OverlayIndicator()
        {
            backColor = Color.Red;

            // Repaints on every resize so the circle follows the new size.
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            // Must come before a transparent BackColor is set. WinForms rejects Color.Transparent
            // on controls without this style.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            // Goes through base because the BackColor property below is hidden by the indicator
            // colour.
            base.BackColor = Color.Transparent;
            Font = Fonts.Normal;
        }
        /// <summary>
        /// Gets or sets the 'Indicator' color of the control.
        /// </summary>
        [DefaultValue(typeof(Color), "Red")]
        [Description("Color of the control")]
        [Category("Appearance")]
        public new Color BackColor
        {
            get
            {
                return backColor;
            }

            set
            {
                backColor = value;
                Invalidate();
            }
        } // End of Property BackColor


        /// <summary>
        /// Event performed when a Indicator has to redraw itselt
        /// </summary>
        /// <param name="e">Event parameters</param>
        protected override void OnPaint(PaintEventArgs e)
        {
            // Calls the base background painting directly, since this class's own override does
            // nothing. This paints the parent behind the transparent control.
            base.OnPaintBackground(e);

            e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

            RectangleF r2 = ClientRectangle;
            // Leaves a 2-pixel margin on every side. A 20x20 control gets a 16x16 circle at (2,2).
            r2.Inflate(-2, -2);

            RectangleF r4 = r2;
            r4.Height = r4.Height / 2;

            using (GraphicsPath gpath = new GraphicsPath())
            {
                gpath.AddEllipse(r2);

                using (Brush backBrush = new SolidBrush(backColor))
                    e.Graphics.FillEllipse(backBrush, r2);

                e.Graphics.SetClip(gpath);
            }

            e.Graphics.ResetClip();
        } // End of Method OnPaint

        /// <summary>
        /// Event performed when a Indicator has to redraw its own background
        /// </summary>
        /// <param name="pevent">Event parameters</param>
        protected override void OnPaintBackground(PaintEventArgs pevent)
        {
            // DO NOTHING
            // Avoiding background painting avoids flickering
        }
    } // End of Class OverlayIndicator

} // End of Namespace ZALNERO.Common.UI
