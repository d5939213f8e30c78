/*
 * Draws a group box whose rounded background is split into a 28-pixel caption band and a body
 * below it, with the caption text painted inside the band. SetColors picks the fill brush, caption
 * colour and shadow flag, either from PaintType or, for Auto, from the parent chain.
 * CalcRectangles then derives the inner, shadow and caption rectangles and the two outline paths
 * from the client area. SetColors must run first, because the inset depends on the shadow flag.
 * Resize, parent changes, PaintType and MakeRoomForImage all rerun this chain. OnPaintBackground
 * fills the paths, and OnPaint draws only the caption.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.ComponentModel;

#endregion

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// Summary description for GroupBox.
	/// </summary>
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.GroupBox.bmp")]
   public class GroupBox
      : System.Windows.Forms.GroupBox
   {
      #region Fields

      #region font

      // Fonts for the control



      private const string font = "Tahoma, 11px";


      // brush for the backgound

      private Brush backgroundBrush = new SolidBrush(Colors.WhiteTransparent);


      // color for the caption

      private Color captionColor = Colors.GreenDark;


      #endregion


      // Designer variables

      private readonly System.ComponentModel.IContainer components;


      // Caption Text

      private string text;


      // Caption Text Align

      private HorizontalAlignment captionAlign;


      // Caption Text Format

      private Wrap captionFormat;


      // Wheter in content Frame

      private bool inContentFrame = false;


      // custom paint type

      private PaintTypes ptype;


      // inner rectangle 

      private Rectangle innerRectangle;


      // shadow rectangle

      private RectangleF shadowRectangle;


      // text rectangle

      private Rectangle textRectangle;


      // groupbox path

      private GraphicsPath groupboxPath;


      // shadow path

      private GraphicsPath shadowPath;


      // graphics of the windows

      private Graphics mainG;


      // wheter to make room for the image on the left side

      private bool makeRoomForImage = false;


      #endregion

      #region Enums

      /// <summary>
      /// Auto derives colours from the parent chain. GreenTrans gives a translucent dark green
      /// fill. White gives an opaque white fill with a dark green caption and the content-frame
      /// shadow and inset. WhiteTrans has no branch of its own, so it keeps the defaults SetColors
      /// starts with.
      /// </summary>
      public enum PaintTypes
      {
         Auto,
         GreenTrans,
         WhiteTrans,
         White = 4
      }

      #endregion

      #region Constructor & Dispose

      /// <summary>
      /// The caption field starts as an empty string, so DrawCaption never gets a null text from a
      /// freshly built control. InitializeStyles runs before InitializeComponent, so the
      /// transparency style is already on when the transparent back colour is assigned.
      /// </summary>
      public GroupBox()
      {
         text = String.Empty;

         InitializeStyles();

         InitializeComponent();
      }

      /// <summary>
      /// Releases the designer container when disposing, then lets the base class release the
      /// window handle.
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

      #endregion

      #region Properties

      [Description("Set the corners that should be round")]
      [DefaultValue(Corners.All)]
      [Category("Appearance")]
      public Corners RoundCorners { set; get; } = Corners.All;

      /// <summary>
      /// The caption lives in a private field rather than the base Text. Before any rectangles
      /// exist, textRectangle is the all-zero default, so the whole control is repainted; otherwise
      /// only the caption band is invalidated.
      /// </summary>
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
      [Localizable(true)]
      public override string Text
      {
         get { return text; }
         set
         {
            text = value;
            if (textRectangle.IsEmpty)
            {
               Invalidate();
            }
            else
            {
               Invalidate(textRectangle);
            }
         }
      }
      [Description("Determines the Caption Text Alignment.")]
      [DefaultValue(typeof(HorizontalAlignment), "HorizontalAlignment.Left")]
      [Category("Appearance")]
      public HorizontalAlignment CaptionTextAlign
      {
         // Alignment changes where the text sits inside the caption rectangle, so the whole
         // control is repainted.
         get { return captionAlign; }
         set
         {
            captionAlign = value;
            Invalidate();
         }
      }

      [Description("Format flags for Caption Text.")]
      [DefaultValue(typeof(Wrap), "NoWrap")]
      [Category("Appearance")]
      public Wrap CaptionFormat
      {
         get { return captionFormat; }
         set
         {
            captionFormat = value;
            Invalidate();
         }
      }

      /// <summary>
      /// Hidden from the designer; InitializeComponent sets it to Transparent, which the
      /// SupportsTransparentBackColor style permits.
      /// </summary>
      [Browsable(false)]
      [DefaultValue(typeof(Color), "Transparent")]
      [Description("Gets or sets the background color for the control.")]
      [EditorBrowsable(EditorBrowsableState.Never)]
      public override Color BackColor
      {
         get { return (base.BackColor); }
         set { base.BackColor = value; }
      }

      /// <summary>
      /// The caption is drawn with Fonts.Header4, not with this property, so changing it does not
      /// alter the caption.
      /// </summary>
      [Browsable(true)]
      [DefaultValue(typeof(Font), font)]
      [Description("The Font used on the button")]
      [Category("Appearance")]
      public new Font Font
      {
         get { return (base.Font); }
         set { base.Font = value; }
      }

      [Browsable(true)]
      [DefaultValue(typeof(Size), "200,150")]
      [Description("Control Size")]
      [Category("Layout")]
      public new Size Size
      {
         get { return (base.Size); }
         set { base.Size = value; }
      }

      [Browsable(true)]
      [DefaultValue(typeof(Size), "30,20")]
      [Description("Minimum Control Size")]
      [Category("Layout")]
      public new Size MinimumSize
      {
         get { return (base.MinimumSize); }
         set { base.MinimumSize = value; }
      }

      [Browsable(true)]
      [DefaultValue(200)]
      [Description("Control Width")]
      [Category("Layout")]
      public new int Width
      {
         get { return (base.Width); }
         set { base.Width = value; }
      }

      [Browsable(true)]
      [DefaultValue(150)]
      [Description("Control Height")]
      [Category("Layout")]
      public new int Height
      {
         get { return (base.Height); }
         set { base.Height = value; }
      }

      /// <summary>
      /// Right edge of the caption rectangle. For a 200-pixel-wide control outside a content frame:
      /// X = 1 + 15 = 16 and width = 200 - 30 = 170, giving 186.
      /// </summary>
      [Browsable(false)]
      public int TextWidth
      {
         get
         {
            return (textRectangle.Location.X + textRectangle.Width);
         }
      }

      /// <summary>
      /// The top value of 28 matches the caption band height, so docked or laid-out children start
      /// below the caption.
      /// </summary>
      [Browsable(true)]
      [DefaultValue(typeof(Padding), "15,28,15,15")]
      [Description("Padding within the control")]
      [Category("Layout")]
      public new Padding Padding
      {
         get { return (base.Padding); }
         set { base.Padding = value; }
      }

      /// <summary>
      /// Moves the caption 24 pixels to the right. The rectangles are recalculated before
      /// repainting so the new offset is used.
      /// </summary>
      [Browsable(true)]
      public bool MakeRoomForImage
      {
         get { return makeRoomForImage; }
         set
         {
            makeRoomForImage = value;
            CalcRectangles();
            Invalidate();
         }
      }

      /// <summary>
      /// SetColors must run before CalcRectangles, because it sets the content-frame flag that
      /// decides whether the outline is inset by 1 or 3 pixels.
      /// </summary>
      [Description("Determin how the control is rendered.")]
      [DefaultValue(typeof(PaintTypes), "Auto")]
      [Category("Appearance")]
      public PaintTypes PaintType
      {
         get { return ptype; }
         set
         {
            ptype = value;
            SetColors();
            CalcRectangles();
            Invalidate();
         }
      }

      #endregion

      #region methods

      #region Initialization

      /// <summary>
      /// Both handlers keep colours and geometry in step with the control's size and its parent.
      /// </summary>
      private void InitializeComponent()
      {
         SuspendLayout();

         BackColor = Color.Transparent;
         Resize += GroupBox_Resize; ;
         ParentChanged += new EventHandler(GroupBox_ParentChanged);

         ResumeLayout(false);
      }

      /// <summary>
      /// Double buffering with user paint means every pixel comes from OnPaintBackground and
      /// OnPaint. CalcRectangles runs here so the paths exist before the first paint.
      /// </summary>
      private void InitializeStyles()
      {
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.ResizeRedraw, true);
         SetStyle(ControlStyles.UserPaint, true);
         SetStyle(ControlStyles.SupportsTransparentBackColor, true);

         backgroundBrush = new SolidBrush(Colors.WhiteTransparent);
         captionColor = Color.White;
         inContentFrame = false;

         Padding = new Padding(15, 28, 15, 15);

         // calculate the rectangles
         CalcRectangles();

         Resize += GroupBox_Resize;
      }
      #endregion

      #region events

      /// <summary>
      /// Refresh paints immediately instead of waiting for the next queued paint.
      /// </summary>
      private void GroupBox_Resize(object sender, EventArgs e)
      {
         CalcRectangles();
         Refresh();
      }

      /// <summary>
      /// The parent determines the Auto colours and the content-frame inset, so colours, then
      /// geometry, are recomputed before repainting.
      /// </summary>
      private void GroupBox_ParentChanged(object sender, EventArgs e)
      {
         SetColors();
         CalcRectangles();
         Invalidate();
      }

      /// <summary>
      /// Only the caption is drawn here; the shaped background is painted earlier in
      /// OnPaintBackground.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e)
      {
         mainG = e.Graphics;

         e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

         // paint the caption
         DrawCaption(e.Graphics);
      }

      /// <summary>
      /// The base call paints the parent's background so the translucent fill shows through. The
      /// shadow is drawn before the fill, so only its offset edge stays visible.
      /// </summary>
      protected override void OnPaintBackground(PaintEventArgs e)
      {
         base.OnPaintBackground(e);

         e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;

         e.Graphics.InterpolationMode = InterpolationMode.NearestNeighbor;

         // if we are in content frame draw a shadow
         if (inContentFrame)
         {
            Shapes.DrawSimpleShadow(e.Graphics, shadowPath, Colors.Shadow);
         }

         // paint the background
         e.Graphics.FillPath(backgroundBrush, groupboxPath);
      }
      #endregion
      #region methods
      #region EventHandling
      /// <summary>
      /// Example: a 200x150 client area outside a content frame gives inner (1,1,198,148).
      /// Inflating by 1.5 and offsetting by 1 gives the shadow (0.5,0.5,201,151). The caption is
      /// (16,1,170,28), or starts at X = 40 with MakeRoomForImage. Inside a content frame the inner
      /// rectangle is (3,3,194,144).
      /// </summary>
      private void CalcRectangles()
      {
         innerRectangle = ClientRectangle;
         // inflate the rectangle with the suitable amounts of pixels
         if (inContentFrame)
         {
            innerRectangle.Inflate(-3, -3);
         }
         else
         {
            innerRectangle.Inflate(-1, -1);
         }

         shadowRectangle = innerRectangle;

         shadowRectangle.Inflate(1.5f, 1.5f);

         shadowRectangle.Offset(1, 1);

         int diffCenter = 15;

         int xPos = innerRectangle.X + diffCenter + (makeRoomForImage ? 24 : 0);
         int yPos = 28;
         int xPos1 = innerRectangle.Y;

         int recWidth = Width - 30;
         textRectangle = new Rectangle(xPos, xPos1, recWidth, yPos);

         // calc the paths at once
         if (groupboxPath != null) groupboxPath.Dispose();
         if (shadowPath != null) shadowPath.Dispose();
         groupboxPath = GetBackgroundPath(innerRectangle);
         shadowPath = GetBackgroundPath(shadowRectangle);
      }

      /// <summary>
      /// Enabled is passed on so DrawText can render the caption differently when the control is
      /// disabled.
      /// </summary>
      private void DrawCaption(Graphics g)
      {
         Shapes.DrawText(g, textRectangle, text, Fonts.Header4, captionAlign, captionColor, Enabled, true);
      }

      /// <summary>
      /// Resets to the translucent-white defaults first, so no earlier choice survives a parent or
      /// PaintType change.
      /// </summary>
      private void SetColors()
      {
         inContentFrame = false;
         backgroundBrush = new SolidBrush(Colors.WhiteTransparent);
         captionColor = Color.White;

         if (Parent != null && ptype == PaintTypes.Auto)
         {
            Control p;
            // Walks ancestors up to, but not including, the top-level control. Off a form
            // TopLevelControl is null, so the walk ends after the root.
            for (p = Parent; p != TopLevelControl; p = p.Parent)
            {
               if (p.GetType().Equals(typeof(ContentFrame)))
               {
                  inContentFrame = true;
                  break;
               }
            }

            Type parentType = Parent.GetType();

            // An exact type match on the direct parent, so subclasses do not count. This case
            // overrides a ContentFrame ancestor and clears the shadow flag, so nested boxes get
            // the green tint without a shadow.
            if (parentType.Equals(typeof(GroupBox)) || parentType.Equals(typeof(TabPage)))
            {
               backgroundBrush = new SolidBrush(Color.FromArgb(60, Colors.GreenDark));
               captionColor = Color.White;
               inContentFrame = false;
            }
            else if (inContentFrame)
            {
               backgroundBrush = new SolidBrush(Color.White);
               captionColor = Colors.GreenDark;
            }
            else
            {
               backgroundBrush = new SolidBrush(Colors.WhiteTransparent);
               captionColor = Color.White;
            }
         }
         else
         {
            if (ptype == PaintTypes.White)
            {
               backgroundBrush = new SolidBrush(Color.White);
               captionColor = Colors.GreenDark;
               inContentFrame = true;
            }
            else if (ptype == PaintTypes.GreenTrans)
            {
               backgroundBrush = new SolidBrush(Color.FromArgb(60, Colors.GreenDark));
               captionColor = Color.White;
            }
         }
      }

      #endregion

      /// <summary>
      /// Builds two figures: a caption band 28 high with rounded top corners and the body below
      /// with rounded bottom corners, both with radius 5. For (1,1,198,148) this gives caption
      /// (1,1,198,28) and body (1,29,198,120). If the rectangle is 28 or fewer pixels high, the
      /// body has no height, so an empty path is returned and nothing is filled. The caller owns
      /// the returned path.
      /// </summary>
      private static GraphicsPath GetBackgroundPath(RectangleF rect)
      {
         int yCaptionPos = 28;

         int ydiff = 0;

         // no need to dispose it, its dynamically returned
         GraphicsPath gp = new GraphicsPath();

         RectangleF recBackground = new RectangleF(rect.X, rect.Y + yCaptionPos + ydiff, rect.Width, rect.Height - yCaptionPos - ydiff);

         RectangleF recCaption = new RectangleF(rect.X, rect.Y, rect.Width, yCaptionPos);

         if (recBackground.IsEmpty || recCaption.IsEmpty)
         {
            return gp;
         }

         gp.AddPath(Shapes.GetRectanglePath(recBackground, Corners.BottomRight | Corners.BottomLeft, 5), false);
         gp.AddPath(Shapes.GetRectanglePath(recCaption, Corners.TopRight | Corners.TopLeft, 5), false);

         return gp;
      }

      /// <summary>
      /// Integer overload used for the inner rectangle; it widens to float and delegates.
      /// </summary>
      private static GraphicsPath GetBackgroundPath(Rectangle rect)
      {
         return GetBackgroundPath((RectangleF)rect);
      }

      #endregion

      #endregion
   }
}
