/*
 * Subclasses the WinForms RichTextBox only to enable transparent back colour support and
 * double-buffered painting.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	[ToolboxBitmap(typeof(ResFinder), "ZALNERO.Common.UI.Resources.RichTextBox.bmp")]
	public class RichTextBox : System.Windows.Forms.RichTextBox
	{
		public RichTextBox()
			: base()
		{
			SetStyle(
					ControlStyles.SupportsTransparentBackColor
					| ControlStyles.OptimizedDoubleBuffer
					| ControlStyles.AllPaintingInWmPaint,true);
		}
	}
}
