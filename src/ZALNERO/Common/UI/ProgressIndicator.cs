#region Using Directives

using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

#endregion


namespace ZALNERO.Common.UI
{
	/// <summary>
	/// Progress indicator control
	/// </summary>
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.ProgressIndicator.bmp")]
	[DefaultProperty("Active")]
	public class ProgressIndicator 
		: Control
	{
		#region variables
		
		/// <summary>
		/// Drives the rotation. Its Interval is RotationSpeed in milliseconds, and each tick moves
		/// the leading spoke one step.
		/// </summary>
		private System.Windows.Forms.Timer aTimer;

		private bool timerActivated = false;

		/// <summary>
		/// Control center point. Diameter is OuterCircleRadius.
		/// </summary>
		private PointF centerPoint = new PointF();

		/// <summary>
		/// Colors of the spokes.
		/// </summary>
		private Color[] colors;

		/// <summary>
		/// Angles on which relative spoke are to be drawn.
		/// </summary>
		private double[] angles;
		
		private int numberOfSpoke = 10;
		
		private int spokeThickness = 4;

		private int outerCircleRadius = 10;

		private int innerCircleRadius = 8;
        private bool showText = false;

		/// <summary>
		/// Designer parameter.
		/// </summary>
		private System.ComponentModel.IContainer components;
		
		#endregion
		
		#region constructor

		/// <summary>
		/// Default Constructor
		/// </summary>
		public ProgressIndicator()
		{
            SetStyle(ControlStyles.ResizeRedraw, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            SetStyle(ControlStyles.UserPaint, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);

            BackColor = Color.Transparent;

			// This call is required by the Windows.Forms Designer.
			InitializeComponent();

            base.Text = "";
            this.showText = false;
            this.Font = Fonts.Labels;
        }

		#endregion
		
		#region Properties

		[Browsable(true)]
		[DefaultValue(10)]
		[Description("Gets or sets the number of spoke.")]
		[Category("Appearance")]
		public int NumberSpoke
		{
			get
			{
				// A zero count is replaced by 10 when read, so the palette and angle arrays are
				// never built with length zero through this getter.
				if(numberOfSpoke == 0)
				{
					numberOfSpoke = 10;
				}
				return numberOfSpoke;
			}
			set
			{
				if(numberOfSpoke != value && numberOfSpoke>0)
				{
					numberOfSpoke = value;
					
					//Regenerate color pallet, GDI handles
					GenerateColorsPallet();
					//Regenerate spokes angle
					GetSpokesAngles();
					Invalidate();
				}
			}
		}
		
		[Browsable(true)]
		[DefaultValue(4)]
		[Description("Gets or sets the thickness of a spoke.")]
		[Category("Appearance")]
		public int SpokeThickness
		{
			get
			{
				// A non-positive thickness reads back as 4. OnPaint and GetPreferredSize read the
				// field, not this getter.
				if(spokeThickness <= 0)
				{
					spokeThickness = 4;
				}
				return spokeThickness;
			}
			set
			{
				spokeThickness = value;
				Invalidate();
			}
		}

		[Browsable(true)]
		[DefaultValue(10)]
		[Description("Gets or sets the radius of outer circle.")]
		[Category("Appearance")]
		public int OuterCircleRadius
		{
			get
			{
				if(outerCircleRadius == 0)
				{
					outerCircleRadius = 10;
				}
				return outerCircleRadius;
			}
			set
			{
				outerCircleRadius = value;
				// The control is resized to fit the new radius. For example, radius 10 with
				// thickness 4 gives 29 x 29.
				Size = GetPreferredSize(ClientSize);
				Invalidate();
			}
		}

		[Browsable(true)]
		[DefaultValue(8)]
		[Description("Gets or sets the radius of inner circle.")]
		[Category("Appearance")]
		public int InnerCircleRadius
		{
			get
			{
				if(innerCircleRadius == 0)
				{
					innerCircleRadius = 8;
				}
				return innerCircleRadius;
			}
			set
			{
				innerCircleRadius = value;
				Invalidate();
			}
		}
		
		[Browsable(false)]
		[Category("Appearance")]
		[Description("Set the background color of the control.")]
		[DefaultValue(typeof(Color), "Transparent")]
		public new Color BackColor
		{
			get { return (base.BackColor); }
			set { base.BackColor = value; }
		}

		[Browsable(true)]
		[DefaultValue(100)]
		[Description("Gets or sets the rotation speed. Higher the slower.")]
		[Category("Appearance")]
		public int RotationSpeed
		{
			get
			{
				return aTimer.Interval;
			}
			set
			{
				// A Forms Timer rejects intervals below 1 with ArgumentOutOfRangeException, so
				// zero and negative values are ignored.
				if (value > 0)
				{
					aTimer.Interval = value;
				}
			}
		}

		/// <summary>
		/// Index of the spoke drawn in full colour. The timer keeps it in 0 to numberOfSpoke - 1.
		/// </summary>
		[Browsable(true)]
		[DefaultValue(0)]
		[Description("The progress value")]
		[Category("Data")]
		public int ProgressValue { get; set; }
		
		[Browsable(true)]
		[DefaultValue(30)]
		[Description("Control Width")]
		[Category("Layout")]
		public new int Width
		{
			get { return ( base.Width ); }
			set { base.Width = value; }
		}

		[Browsable(true)]
		[DefaultValue(30)]
		[Description("Control Height")]
		[Category("Layout")]
		public new int Height
		{
			get { return ( base.Height ); }
			set { base.Height = value;}
		}

		[Browsable(true)]
		[DefaultValue(false)]
		[Description("True to show text")]
		[Category("Appearance")]
		public bool ShowText
		{
			get
			{
				return showText;
			}
			set
			{
				showText = value;
				Invalidate();
			}
		}

      [Browsable(true)]
		[DefaultValue("")]
		[Description("The progress value")]
		[Category("Appearance")]
		public new string Text
      {
			get { return base.Text; }
         set
         {
            base.Text = value; Invalidate();
         }
      }
		[Description("Gets or sets the number of spoke.")]
		[Category("Appearance")]
		[Browsable(true)]
        public bool Active
        {
            get
            {
                return this.timerActivated;
            }
            set
            {
                // The flag must be set before ActivateTimer, which reads it to decide whether to
                // start or stop.
                this.timerActivated = value;
                this.ActivateTimer();
            }
        }

        #endregion

        #region methods

        private void ActivateTimer()
        {
            if (this.timerActivated == false)
            {
                this.aTimer.Stop();
                // Stopping resets the leading spoke to the first angle.
                this.ProgressValue = 0;
            }
            else
            {
                this.aTimer.Start();
            }
            // The palette depends on Active, which selects shaded or solid spokes, so it is
            // rebuilt on every start and stop.
            this.GenerateColorsPallet();

            Invalidate();
       }

		/// <summary>
		/// Darken the color .
		/// </summary>
		/// <param name="color">Color to change.</param>
		/// <param name="percent">Percent by which color must be changed. Value between 0 to 100.</param>
		private static Color Darken ( Color color, int percent )
		{
			int r = Convert.ToInt32(color.R);
			int g = Convert.ToInt32(color.G);
			int b = Convert.ToInt32(color.B);

			return ( Color.FromArgb (percent, Math.Min ( r, 255 ), Math.Min ( g, 255 ), Math.Min ( b, 255 ) ) );
		}

		/// <summary>
		/// Draw line
		/// </summary>
		/// <param name="g">Graphics to use for drawing.</param>
		/// <param name="p1">From coordinate.</param>
		/// <param name="p2">To coordinate.</param>
		/// <param name="c">Color of the line.</param>
		/// <param name="_intLineThickness">Line Thickness.</param>
		private static void DrawLine (Graphics g, PointF p1, PointF p2, Color c, int _intLineThickness)
		{
			using ( Pen _objPen = new Pen ( c, _intLineThickness ) )
			{
				// Which endcap does this line use?
				_objPen.StartCap = LineCap.Round;
				_objPen.EndCap = LineCap.Round;

				// Draw the line.
				g.DrawLine ( _objPen, p1, p2 );
			}
		}

		
		/// <summary>
		/// Calculate the coordinate using center point, radius, and angle.
		/// </summary>
		/// <param name="center">Center of the circle.</param>
		/// <param name="radius">Radius of the circle.</param>
		/// <param name="angle">Angle of a point on circumference of the circle.</param>
		/// <returns>Return the coordinate calculated.</returns>
		private static PointF GetCoordinate ( PointF center, int radius, double angle )
		{
			// Degrees to radians. Zero degrees points right, and because screen Y grows downward,
			// increasing angles run clockwise.
			double div = 3.14159265358979d * angle / 180.0d;
			return ( new PointF ( center.X + ( radius * ( float ) Math.Cos ( div ) ),
				center.Y + ( radius * ( float ) Math.Sin ( div ) ) ) );
		}

		/// <summary>
		/// Walks the ancestors up to, but not including, the top-level control. Only an exact
		/// ContentFrame type counts. With no parent, ForeColor is left as it is.
		/// </summary>
		private void SetColors()
		{
			Boolean inContentFrame = false;
			if (Parent != null)
			{
				Control p;
				for (p = Parent; p != TopLevelControl; p = p.Parent)
				{
					if (p.GetType().Equals(typeof(ContentFrame)))
					{
						inContentFrame = true;
						break;
					}
				}
				if (inContentFrame)
				{
					this.ForeColor = Colors.GreenDarkB;
				}
				else
				{
					this.ForeColor = Color.White;
				}
			}
		}

		#endregion

		#region control's methods

		#region InitializeComponent
		/// <summary>
		/// Intialize class's controls and designer.
		/// </summary>
		private void InitializeComponent()
		{
			components = new System.ComponentModel.Container();
			ForeColor = Color.White;
			Width=30;
			Height=30;
			GenerateColorsPallet();
			GetSpokesAngles();
			GetControlCenterPoint();
            timerActivated = false;
            this.aTimer = new System.Windows.Forms.Timer(this.components);
            this.aTimer.Interval = 100;
            this.aTimer.Tick += new System.EventHandler(this.aTimer_Tick);
            this.ActivateTimer();
            this.Resize += new System.EventHandler(this.ProgressIndicator_Resize);
            this.ParentChanged += new System.EventHandler(this.ProgressIndicator_ParentChanged);
        }
        #endregion

        #region ProgressIndicator_ParentChanged
        private void ProgressIndicator_ParentChanged(object sender, System.EventArgs e)
        {
            // ForeColor must be updated first, because the palette is built from it.
            SetColors();
            GenerateColorsPallet();
        }
        #endregion

        #region ProgressIndicator_Resize
        /// <summary>
        /// Control Resize Event
        /// </summary>
        private void ProgressIndicator_Resize(object sender, EventArgs e)
        {
            // Width and Height are always forced back to the preferred square size. The nested
            // Resize this causes finds the size unchanged, so it stops.
            Size=GetPreferredSize(ClientSize);
            GetControlCenterPoint();
        }
        #endregion

        #region aTimer_Tick
        /// <summary>
        /// Control Timer Tick Event.
        /// </summary>
        private void aTimer_Tick(object sender, EventArgs e)
        {
            // Restarting the timer after Invalidate makes the next interval count from the end of
            // this tick.
            aTimer.Enabled = false;
            ++ProgressValue;
            // Wraps the leading spoke, e.g. with 10 spokes 9 becomes 10 and then 0.
            ProgressValue = ProgressValue % numberOfSpoke;
            Invalidate();
            aTimer.Enabled = true;
        }
        #endregion

        #region Dispose
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose( bool disposing )
        {
            if( disposing )
            {
                if(components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose( disposing );
        }
        #endregion

        #region OnPaint
        /// <summary>
		/// Control OnPaint Event.
		/// </summary>
		/// <param name="e">PaintEventArgs</param>
		protected override void OnPaint(PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			if(numberOfSpoke>0)
			{
				g.SmoothingMode = SmoothingMode.AntiAlias;

				// Draw the spokes.
				int colorIndex = ProgressValue;
				for(int Spoke=0; Spoke < numberOfSpoke; ++Spoke)
				{
					// Spoke k is drawn at angle (ProgressValue + k) mod N with colors[k], so
					// colors[0] marks the leading position and the rest of the palette trails
					// behind it.
					colorIndex = colorIndex % numberOfSpoke;
					DrawLine ( g, GetCoordinate ( centerPoint, innerCircleRadius, angles[colorIndex] ),
						GetCoordinate(centerPoint, outerCircleRadius, angles[colorIndex]), colors[Spoke], spokeThickness);
					++colorIndex;
				}
			}

         // Text is drawn after the spokes, so it sits on top of them, centred in the client area.
         if (Text.Length > 0 && showText)
         {
            Shapes.DrawText(g, ClientRectangle, Text, Font, ContentAlignment.MiddleCenter, this.ForeColor, System.Drawing.Text.HotkeyPrefix.None);
         }
		}
		#endregion

		#region GetPreferredSize
		/// <summary>
		/// Overrride GetPreferredSize.
		/// </summary>
		/// <param name="proposedSize">Proposed size by Windows.Control.</param>
		/// <returns>Returns the size</returns>
		public override Size GetPreferredSize(Size proposedSize)
		{
			// The proposed size is ignored: the result is a square of (outer radius + thickness) *
			// 2 + 1.
			proposedSize.Width = (outerCircleRadius + spokeThickness)*2 + 1;
			proposedSize.Height = proposedSize.Width;
			return proposedSize;
		}
		#endregion

		#region GenerateColorsPallet
		private void GenerateColorsPallet ()
		{
			colors = GenerateColorsPallet(ForeColor, Active, numberOfSpoke);
		}

		/// <summary>
		/// Generate the color pallet for the spokes.
		/// </summary>
		/// <param name="color">Color to use.</param>
		/// <param name="shadeColor">A boolean indicating if shading of color is required.</param>
		/// <param name="spoke">Number of spokes.</param>
		/// <returns>Return the Color[]</returns>
		private Color[] GenerateColorsPallet (Color color, bool shadeColor, int spoke)
		{
			// The array length must equal numberOfSpoke, because OnPaint indexes colors[Spoke] for
			// each spoke.
			Color[] colors = new Color[NumberSpoke];
			// Alpha step per spoke, e.g. 10 spokes gives 25. Above 255 spokes the step is 0 and
			// trailing spokes become invisible.
			byte colorReduction = (byte)(255 / NumberSpoke);
			byte currentPalletColor = 0;
            for (int i = 0; i < NumberSpoke; i++)
            {
                if (shadeColor)
                {
                    // With spoke equal to NumberSpoke, as the only caller passes, this holds for i
                    // == 0 only. Only the leading spoke stays opaque.
                    if (i == 0 || i < (NumberSpoke - spoke))
                    {
                        colors[i] = color;
                    }
                    else
                    {
                        // Alpha rises with i, e.g. 25, 50 ... 225 for 10 spokes. It peaks at (N-1)
                        // * (255/N), which is below 256, so the byte does not wrap.
                        currentPalletColor = (byte)(currentPalletColor + colorReduction);
                        if (currentPalletColor > 255)
                        {
                            currentPalletColor = 255;
                        }
                        colors[i] = Darken(color, currentPalletColor);
                    }
                }
                else
                {
                    colors[i] = color;
                }
            }
			return colors;
		}
		#endregion
		
		#region GetControlCenterPoint
		/// <summary>
		/// Get center of the control. Update class's variable centerPoint.
		/// </summary>
		private void GetControlCenterPoint()
		{
			centerPoint = GetControlCenterPoint(this);
		}
		
		/// <summary>
		/// Get the center of the control.
		/// </summary>
		private static PointF GetControlCenterPoint ( Control control )
		{
			// Integer division. The centre is placed one pixel above the middle, e.g. 29 x 29
			// gives (14, 13).
			return new PointF ( control.Width / 2, ( control.Height / 2 ) - 1 );
		}
        #endregion

        #region GetSpokesAngles
		/// <summary>
		/// Calculate the angles for spokes. Update class's variable angles.
		/// </summary>
		private void GetSpokesAngles()
		{
			angles = GetSpokesAngles(NumberSpoke);
		}

		/// <summary>
		/// Calculate the angles for the spokes corresponding to the total number of spokes passed.
		/// </summary>
		private static double[] GetSpokesAngles (int spokes)
		{
			// The first angle is one step, not zero, e.g. 10 spokes give 36, 72 ... 360.
			double[] anglesArray = new double[spokes];
			double constantAngle = 360.0d / spokes;
			for(int i=0; i < spokes; ++i)
			{
				anglesArray[i] = (i == 0) ? constantAngle : (anglesArray[i-1] + constantAngle);
			}
			return anglesArray;
		}
		#endregion

		#endregion
	}
}
