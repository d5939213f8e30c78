/*
 * A design-time extender that gives every ToolStripItem a Reference property, stored per item in a
 * hashtable of Extender records. Setting a non-null reference hooks the item's Paint event to
 * OnPaintItem and restyles the item; setting null unhooks it. OnPaintItem draws over the standard
 * rendering: a selected top-level item of a non-context strip gets bold centered text, while other
 * items get a gradient highlight with text, a submenu arrow and an image when selected, plus a
 * divider band when they cannot be selected.
 */
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Windows.Forms;
using ZALNERO.Common.UI.Design;

namespace ZALNERO.Common.UI
{
	[ProvideProperty("Reference", typeof(ToolStripItem))]
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.ToolStrip.bmp")]
	public class MenuStripExtender : Component, IExtenderProvider
	{
		
		/// <summary>
		/// Maps each ToolStripItem to its Extender record; entries are created on first access and
		/// never removed.
		/// </summary>
		private readonly Hashtable properties;
		private const int deviderOffset = 4;
		/// <summary>
		/// Width of the image column the divider band starts after.
		/// </summary>
		private const int imageOffset = 24;
		private const int deviderWidth = 2;
		
	    #region Constructors

		public MenuStripExtender()
		{
			properties = new Hashtable();
		}

		public MenuStripExtender(IContainer parent)
			: this()
		{
			// Registers with the designer's container so the extender is disposed along with it.
			parent.Add(this);
		}

		#endregion

		#region Public methods

		public bool CanExtend(object extendee)
		{
			// Any ToolStripItem, including subclasses, receives the Reference property.
			if (extendee is ToolStripItem)
			{
				return true;
			}
			return false;
		}

		private Extender EnsurePropertyExists(object key)
		{
			Extender properties = (Extender)this.properties[key];
			if (properties == null)
			{
				// A new record points at the item itself, so GetReference on an item that was
				// never set returns that same item.
				properties = new Extender
				{
					ToolStripItem = (ToolStripItem)key
				};
				this.properties[key] = properties;
			}
			return properties;
		}

		public ToolStripItem GetReference(ToolStripItem item)
		{
			return EnsurePropertyExists(item).ToolStripItem;
		}

		private static void OnPaintItem(object sender, PaintEventArgs e)
		{
			ToolStripItem item = (ToolStripItem)sender;
			// Top-level items of a strip other than an exact ContextMenuStrip take the root path;
			// items inside dropdowns and context menus take the other one.
			if (item.OwnerItem == null
				&& item.Owner.GetType() != typeof(ContextMenuStrip))
			{
				PaintRootItem(e.Graphics, item, e);
			}
			else
			{
				if (item.Selected)
				{
					PaintHighLight(e.Graphics, item, e);
				}

				if (!item.CanSelect)
				{
					PaintDevider(e.Graphics, e.ClipRectangle);
				}
			}
		}

		private static void PaintDevider(Graphics g, Rectangle r)
		{
			// For a clip of (0,0,200,8) the line sits at y 3, the band is filled from x 24 with
			// width 176, and the 2-pixel line runs from x 28 to 200.
			int y = r.Y + (r.Height / 2) - 1;
			r.Width -= imageOffset;
			r.Offset(imageOffset, 0);
			using (SolidBrush brush = new SolidBrush(Colors.GreenLight))
			{
				g.FillRectangle(brush, r);
			}

			Pen p = new Pen(Colors.GreenMedium, deviderWidth);
			g.DrawLine(p, r.X + deviderOffset, y, r.X + r.Width, y);

			p.Dispose();
		}

		private static void PaintHighLight(Graphics g, ToolStripItem item, PaintEventArgs e)
		{
			Rectangle firstHalf = e.ClipRectangle;
			// Keeps the upper part rounded up, e.g. a height of 21 becomes 11, which receives the
			// translucent white gloss over the full gradient.
			firstHalf.Height -= (firstHalf.Height / 2);
			Rectangle textRect = item.ContentRectangle;

			Shapes.DrawGradientRectangle(e.Graphics, e.ClipRectangle, Corners.None
											, 0, Colors.LightOrange, Colors.HighlightDark, 90);
			Shapes.DrawGradientRectangle(e.Graphics, firstHalf, Corners.None
											, 0, Colors.WhiteTransparentLight, Colors.WhiteTransparent, 90);

			// Moves the text 33 pixels right to clear the image column.
			textRect.Offset(33, 0);
			textRect.Width -= 33;

			if ((item.DisplayStyle & ToolStripItemDisplayStyle.Text) == ToolStripItemDisplayStyle.Text)
			{
                Shapes.DrawText(e.Graphics, textRect, item.Text, item.Font, HorizontalAlignment.Left, Color.Black, HotkeyPrefix.Show, item.Enabled);
			}

			// Any accessible children mean a submenu, which gets a right-pointing arrow.
			if (item.AccessibilityObject.GetChildCount() > 0)
			{
				e.Graphics.SmoothingMode = SmoothingMode.AntiAlias;
				Rectangle arow = textRect;
				arow.Width = 4;
				arow.Height = 7;
				// The 4x7 arrow sits 13 pixels in from the right end and is centered vertically; a
				// text height of 17 puts it 5 pixels down.
				arow.Offset(textRect.Width - 13, (textRect.Height - 7) / 2);
				Shapes.DrawArrow(e.Graphics, arow, ArrowDirection.Right, Color.Black);
				// Smoothing is reset so the antialiasing does not carry over into the image
				// drawing.
				e.Graphics.SmoothingMode = SmoothingMode.Default;
			}

			if (item.Image != null
				&& (item.DisplayStyle & ToolStripItemDisplayStyle.Image) == ToolStripItemDisplayStyle.Image)
			{
				Rectangle r = e.ClipRectangle;
				r.Offset(5, 0);
				Shapes.DrawImage(g, r, item.Image, ContentAlignment.MiddleLeft);
			}
		}

		private static void PaintRootItem(Graphics g, ToolStripItem item, PaintEventArgs e)
		{
			Rectangle firstHalf = e.ClipRectangle;
			firstHalf.Height -= (firstHalf.Height / 2);
			Rectangle textRect = item.ContentRectangle;
			// The text is drawn bold and shifted one pixel left, and only while the item is
			// selected.
			textRect.Offset(-1, 0);

			if (item.Selected)
			{
				Color col = Color.Black;
				using (Font f = new Font(item.Font, FontStyle.Bold))
				{
					Shapes.DrawText(e.Graphics, textRect, item.Text, f, HorizontalAlignment.Center, col, HotkeyPrefix.Show, item.Enabled);
				}
			
			}
		}

		public void SetReference(ToolStripItem reference, ToolStripItem value)
		{
			EnsurePropertyExists(reference).ToolStripItem = value;
			if (value != null)
			{
				// Removed first, so repeated calls attach the handler only once.
				reference.Paint -= OnPaintItem;
				reference.Paint += OnPaintItem;
				// Only the exact ToolStripMenuItem type is restyled: submenu entries get a light
				// green background with black regular text, top-level ones a transparent
				// background with white bold text.
				if (reference.GetType() == typeof(ToolStripMenuItem))
				{
					if (reference.OwnerItem != null)
					{
						reference.BackColor = Colors.GreenLight;
						reference.ForeColor = Color.Black;
						reference.Font = new Font(reference.Font, FontStyle.Regular);
					}
					else
					{
						reference.BackColor = Color.Transparent;
						reference.ForeColor = Color.White;
						reference.Font = new Font(reference.Font, FontStyle.Bold);
					}
				}
				else
				{
					// Other item types instead color their owning strip, and any exception raised
					// while doing so is swallowed.
					try
					{
						if (reference.Owner != null)
						{
							reference.Owner.BackColor = Colors.GreenLight;
						}
					}
					catch { }
				}
			}
			else
			{
				if (reference.GetType() == typeof(ToolStripMenuItem))
				{
					reference.Paint -= OnPaintItem;
				}
				else
				{
					reference.Paint -= OnPaintItem;
				}
			}
		}

		#endregion
		
		/// <summary>
		/// Holds the Reference value stored for one item.
		/// </summary>
		internal class Extender
		{
			public ToolStripItem ToolStripItem { get; set; }
		}
	}
}
