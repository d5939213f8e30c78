/*
 * A base form that fills its whole client area with a linear gradient between two colours at a
 * chosen angle, with an optional background image drawn centred and unscaled on top. The gradient
 * rectangle is computed at construction and on each Resize. OnPaint fills it, while
 * OnPaintBackground does nothing, so all drawing happens on the user-painted, double-buffered
 * surface. When made an MDI container, the same painting is hooked onto the MdiClient child. A new
 * instance also becomes topmost if any visible open form already is.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;
using System.Reflection;
using System.Security;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// Base class for forms in te system that supports custom design
	/// </summary>
	[ToolboxBitmap(typeof(ZALNERO.Common.UI.ResFinder), "ZALNERO.Common.UI.Resources.Form.bmp")]
	public class GradientForm : System.Windows.Forms.Form
	{
		#region private variables

		private Color backColor1 = Colors.BackgroundColorDark;
		private Color backColor2 = Colors.BackgroundColorLight;
		/// <summary>
		/// Angle in degrees passed to LinearGradientBrush; 90 puts BackColor1 at the top and
		/// BackColor2 at the bottom.
		/// </summary>
		private int angle = 90;
		/// <summary>
		/// Client rectangle grown by 2 pixels on each side so the fill overlaps the edges;
		/// recomputed on Resize.
		/// </summary>
		private Rectangle innerRectangle;
		private const string font = "Tahoma, 11px";

		#endregion

		#region Public Properties

		[Description("The angle of the gradient")]
		[DefaultValue(90)]
		[Category("Gradient")]
		public int Angle
		{
			get{return angle;}
			set
			{
				// Equal values and values outside 0 to 360 are ignored without repaint; e.g.
				// setting 400 leaves the angle at its old value.
				if(angle == value || value < 0 || value > 360) return;
				angle = value;
				this.Invalidate();
			}
		}

		[Browsable(false)]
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
		[DefaultValue(typeof(Color),"98;170;177")]
		[Category("Gradient")]
		public Color BackColor1
		{
			get{return backColor1;}
			set
			{
				if(backColor1 == value) return;
				backColor1 = value;
				this.Invalidate();
			}
		}

		[Description("The alternate backcolor")]
		[DefaultValue(typeof(Color),"58;112;125")]
		[Category("Gradient")]
		public Color BackColor2
		{
			get{return backColor2;}
			set
			{
				if(backColor2 == value) return;
				backColor2 = value;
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

		[Description("Is the Form a MDI container")]
		[DefaultValue(false)]
		[Browsable(true), Category("Window Style")]
		public new bool IsMdiContainer
		{
			get
			{
				return base.IsMdiContainer;
			}
			set
			{
				base.IsMdiContainer = value;

				// Get MdiClient control.
				if (value)
				{
					for (int i = 0; i < Controls.Count; ++i)
					{
						if (Controls[i] is MdiClient)
						{
							// Set the new styles.
							ControlStyles flags = (ControlStyles.UserPaint|
								ControlStyles.ResizeRedraw|ControlStyles.AllPaintingInWmPaint|
								ControlStyles.DoubleBuffer);
							// Makes the MdiClient user-painted and double-buffered. If reflection
							// raises a SecurityException, the styles stay unchanged and the Paint
							// handler below is still attached.
							try
							{
								// Using reflection for calling a protected method.
								Type t = typeof(MdiClient);
								BindingFlags f = BindingFlags.NonPublic| BindingFlags.Instance;
								MethodInfo m = t.GetMethod("SetStyle", f);
								object[] args = new object[] {flags, true};
								m.Invoke(Controls[i], args);
							}
							// Catch error.
							catch (SecurityException){}
							// The MdiClient then paints the form's gradient through
							// MdiClient_Paint, and the loop stops at the first one found.
							Controls[i].Paint += new PaintEventHandler(MdiClient_Paint);
							break;
						}
					}
					Invalidate();
				}
			}
		}

		#endregion

		#region Private methods

		private void CalcRectangles()
		{
			// Inflate(2,2) widens every side, e.g. a 300 by 200 client area becomes a rectangle at
			// (-2,-2) sized 304 by 204.
			innerRectangle=this.ClientRectangle;
			innerRectangle.Inflate(2,2);
		}
	
		private void GradientForm_Resize(object sender, EventArgs e)
		{
			CalcRectangles();
		}
	
		/// <summary>
		/// Uses HighSpeed smoothing instead of the None set in OnPaint, but the same gradient
		/// fields and rectangle as the form.
		/// </summary>
		private void MdiClient_Paint(object sender, PaintEventArgs e)
		{
			// Smoothing mode
			e.Graphics.SmoothingMode = SmoothingMode.HighSpeed;
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;

			PaintBackground(e.Graphics);
		}
	
		private void PaintBackground(Graphics g)
		{
			using (Brush b = new LinearGradientBrush(
			   innerRectangle, backColor1, backColor2, angle))
			{
				g.FillRectangle(b, innerRectangle);

				// Draw the image on top
				if(this.BackgroundImage != null)
				{
					// Halving both sizes centres the image; e.g. client width 400 and image width
					// 100 give x = 150. A larger image gets a negative offset and is clipped on
					// both sides.
					int x = (this.ClientRectangle.Width/2) - (this.BackgroundImage.Width /2);
					int y = (this.ClientRectangle.Height/2) - (this.BackgroundImage.Height /2);
					g.DrawImageUnscaled(this.BackgroundImage, x, y);
				}
			}
		}

		#endregion

		#region contructor

		/// <summary>
		/// Creates anew GradientForm object
		/// </summary>
		public GradientForm()
		{
			this.SetStyle(ControlStyles.OptimizedDoubleBuffer,true);
			this.SetStyle(ControlStyles.AllPaintingInWmPaint,true);
			this.SetStyle(ControlStyles.ResizeRedraw, true);
			this.SetStyle(ControlStyles.UserPaint, true);

			this.Resize += new EventHandler(GradientForm_Resize);

			InitializeControls();

            // Inherits topmost mode: if any visible open form is topmost, the new form is too, so
            // it is not hidden behind that one.
            TopMost = OnTopMode;
		}
        
        private bool OnTopMode
        {
            get
            {
                bool onTopMode = false;
                foreach (System.Windows.Forms.Form form in System.Windows.Forms.Application.OpenForms)
                {
                    if (form.TopMost && form.Visible)
                    {
                        onTopMode = true;
                        break;
                    }
                }
                return onTopMode;
            }
        }

		/// <summary>
		/// Initializer for variables
		/// </summary>
		private void InitializeControls()
		{
			CalcRectangles();
			Font = Fonts.Normal;
		}
		#endregion
		
		#region Overrided functions

		/// <summary>
		/// Paint the form.
		/// </summary>
		/// <param name="e"></param>
		protected override void OnPaint(PaintEventArgs e)
		{
			// Set the smoothingmode
			e.Graphics.SmoothingMode = SmoothingMode.None;
			e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.NearestNeighbor;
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
