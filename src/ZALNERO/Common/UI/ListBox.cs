/*
 * Owner-draws a list box entirely in OnPaint: the parent's background, then a translucent dark
 * green rounded rectangle, then the visible rows from TopIndex onward. Selected rows get a
 * two-layer gradient and black text. Row text is drawn in ForeColor, which SetColors picks from
 * PaintType or, for Auto, from the parent chain. SetColors runs on parent change and whenever
 * PaintType is set.
 */
#region Using Directives

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.InteropServices;
using Brushes = System.Drawing.Brushes;
using Color = System.Drawing.Color;
using GraphicsPath = System.Drawing.Drawing2D.GraphicsPath;
using SolidBrush = System.Drawing.SolidBrush;

#endregion

namespace ZALNERO.Common.UI
{
   [ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.ListBox.bmp")]
   [ClassInterface(ClassInterfaceType.AutoDispatch)]
   [ComVisible(true)]
   [DefaultBindingProperty("SelectedValue")]
   [DefaultEvent("SelectedIndexChanged")]
   [DefaultProperty("Items")]
   public class ListBox 
      : System.Windows.Forms.ListBox
   {
      #region Variables

      #region fonts & brushes

      // brush for the background
      private readonly Brush backgroundBrush = new SolidBrush(Color.FromArgb(60, Colors.GreenDark));


      #endregion

      // Draws auto color depending on situation
      private bool inContentFrame;
    
      // Custom paint type
      private PaintTypes ptype;
      #endregion

      #region Constructor & Dispose

      public ListBox()
      {
         InitializeComponent();
      }
      #endregion

      #region Properties

      #region interop UI control properties

      /// <summary>
      /// Hides the base property and only stores the value; InitializeComponent fixes
      /// base.BackColor to Transparent, and painting uses the fixed green brush.
      /// </summary>
      [Browsable(false)]
      public new Color BackColor  { get; set; } = Color.Transparent;

      /// <summary>
      /// ForeColor is recomputed first, then everything is repainted with the new text colour.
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
            Invalidate();
         }
      }
      [Browsable(true)]
      [DefaultValue(BorderStyle.None)]
      [Description("The used borderstyle on the control")]
      [Category("Appearance")]
      public new BorderStyle BorderStyle
      {
         get { return (base.BorderStyle); }
         set { base.BorderStyle = value; }
      }

      [Browsable(true)]
      [DefaultValue(typeof(Font), "Tahoma, 11px")]
      [Description("The Font used on the control")]
      [Category("Appearance")]
      public new Font Font
      {
         get { return (base.Font); }
         set { base.Font = value; }
      }

      [Browsable(true)]
      [DefaultValue(true)]
      [Description("Gets or sets a value indicating whether the control should resize to avoid showing partial items.")]
      [Category("Appearance")]
      public new bool IntegralHeight
      {
         get { return (base.IntegralHeight); }
         set { base.IntegralHeight = value; }
      }

      /// <summary>
      /// Must match the 17 set in InitializeComponent, since PaintItems divides the client height
      /// by this value to count rows.
      /// </summary>
      [Browsable(false)]
      [RefreshPropertiesAttribute(RefreshProperties.Repaint)]
      [Localizable(true)]
      [DefaultValue(17)]
      public new int ItemHeight
      {
         get { return base.ItemHeight; }
         set { base.ItemHeight = value; }
      }
      
      /// <summary>
      /// InitializeComponent sets OwnerDrawFixed. Combined with the UserPaint style, all row
      /// drawing happens in OnPaint.
      /// </summary>
      [Browsable(false)]
      public new DrawMode DrawMode 
      {
         get { return base.DrawMode; }
         set { base.DrawMode = value; }
       }

      #endregion

      #endregion

      #region methods
      #region event handling


      /// <summary>
      ///  Initializes the control
      /// </summary>
      private void InitializeComponent()
      {
         Name = "ListBox";

         // set the font
         Font = Fonts.Normal;
         BorderStyle = BorderStyle.None;
         DrawMode = DrawMode.OwnerDrawFixed;
         IntegralHeight = true;
         ItemHeight = 17;

         // set color default to white
         ForeColor = Color.White;

         // set the style for better painting
         SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
         SetStyle(ControlStyles.SupportsTransparentBackColor, true);
         SetStyle(ControlStyles.AllPaintingInWmPaint, true);
         SetStyle(ControlStyles.UserPaint, true);

         // turn transparent
         base.BackColor = Color.Transparent;

         ParentChanged += ListBox_ParentChanged;
      }


      /// <summary>
      /// A new parent can change the Auto text colour.
      /// </summary>
      private void ListBox_ParentChanged(object sender, EventArgs e)
      {
         SetColors();
      }

      /// <summary>
      /// Highlights are drawn in OnPaint rather than per item, so the whole control is invalidated
      /// to move them.
      /// </summary>
      protected override void OnSelectedIndexChanged(EventArgs e)
      {
         base.OnSelectedIndexChanged(e);

         // repaint the selection
         Invalidate();
      }

      #endregion

      #region painting

      /// <summary>
      /// The background is painted here, because OnPaintBackground is left empty. The order is
      /// parent background, rounded fill, then the rows on top.
      /// </summary>
      protected override void OnPaint(PaintEventArgs e)
      {
         // Paint the background early
         base.OnPaintBackground(e);

         // Paint the background rounded
         PaintBackgroundRectangle(e.Graphics);

         // Paint the items
         PaintItems(e.Graphics);
      }

      /// <summary>
      /// Left empty so no separate background pass overwrites the transparent area; OnPaint paints
      /// the background itself.
      /// </summary>
      protected override void OnPaintBackground(PaintEventArgs pevent)
      {
        //
		// do not use base method
        //
      }

      /// <summary>
      /// Anti-aliasing is on only for the rounded fill (radius 3) and is reset afterwards, so rows
      /// are drawn with default smoothing.
      /// </summary>
      private void PaintBackgroundRectangle(Graphics g)
      {
         //
         // draw a rounded background
         //
         g.SmoothingMode = SmoothingMode.AntiAlias;

         GraphicsPath path = Shapes.GetRectanglePath(ClientRectangle, Corners.All, 3);

         g.FillPath(backgroundBrush, path);
         path.Dispose();

         g.SmoothingMode = SmoothingMode.Default;
      }

      /// <summary>
      /// Paints an item in the listBox
      /// </summary>
      /// <param name="highLight">The item is highlighted or normal</param>
      /// <param name="index">The index of the item.</param>
      private void PaintItem(Graphics g, bool highLight, int index)
      {
         // With the 17-pixel default, recLower keeps the row's top and has height 17 - 8 = 9. The
         // gloss gradient therefore covers the upper 9 pixels over the orange gradient.
         Color col = ForeColor;

         Rectangle rec = GetItemRectangle(index);

         Rectangle recLower = rec;

         recLower.Height -= (rec.Height / 2);

         // set new forground color and background color when the item is selected
         if (highLight)
         {
            Shapes.DrawGradientRectangle(g, rec, Corners.None, 0, Colors.LightOrange, Colors.HighlightDark, 90);

            Shapes.DrawGradientRectangle(g, recLower, Corners.None, 0, Colors.WhiteTransparentLight, Colors.WhiteTransparent, 90);

            col = Color.Black;
         }

         // Draw Text if the item is any are existing.
         if (Items.Count > 0)
         {
            // Text is shifted 6 pixels right, and the width is reduced by the same amount, so it
            // stays inside the row.
            if (index > -1)
            {
               string text = Items[index].ToString();
               rec.Offset(6, 0);
               rec.Width -= 6;

               Shapes.DrawText(g, rec, text, Font, HorizontalAlignment.Left, col, Enabled, true);
            }
         }
      }


      /// <summary>
      /// Paints all items
      /// </summary>
      private void PaintItems(Graphics g)
      {
         // Example: a 150-pixel-high client area gives 150 / 17 = 8 rows. Integer division leaves
         // a partial row undrawn. From TopIndex 5 the loop draws indices 5 to 12, stopping early
         // at Items.Count.
         Size ClientSize = base.ClientSize;

         int totalVisibleItems = ClientSize.Height / ItemHeight;

         // Paint visible item depending on the top index.
         if (Items.Count <= 0)
         {
            return;
         }

         for (int i = TopIndex; i < totalVisibleItems + TopIndex; i++)
         {
            // Check if item is existing or all items are already drawn.
            if (i >= Items.Count)
            {
               break;
            }

            // Paint Individual Item
            PaintItem(g, GetSelected(i), i);
         }
      }

      /// <summary>
      /// For Auto, text is black under a GroupBox or TabPage parent or any ContentFrame ancestor,
      /// and white otherwise. GroupBox here means this namespace's class, matched by exact type.
      /// </summary>
      private void SetColors()
      {
         inContentFrame = false;

         if (Parent != null && ptype == PaintTypes.Auto)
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

            Type parentType = Parent.GetType();

            if (parentType.Equals(typeof(GroupBox)) || parentType.Equals(typeof(TabPage)) || inContentFrame)
            {
               ForeColor = Color.Black;
            }
            else
            {
               ForeColor = Color.White;
            }
         }
         else
         {
            // Explicit White or Black sets ForeColor directly, and Black also sets the
            // content-frame flag.
            if (ptype == PaintTypes.White)
            {
               ForeColor = Color.White;
            }
            else if (ptype == PaintTypes.Black)
            {
               ForeColor = Color.Black;
               inContentFrame = true;
            }
         }
      }
      #endregion

      #endregion

      #region Enums

      public enum PaintTypes
      {
         Auto,
         Black,
         White
      }
      #endregion
   }
}
