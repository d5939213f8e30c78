using System.Drawing;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// Mouse hit tests.
	/// </summary>
	public static class Mouse
	{
		/// <summary>
		/// Whether the screen point lies in the client rectangle of the control.
		/// </summary>
		public static bool IsMouseInArea(Control control, Rectangle clientRect, Point screenPoint)
		{
			return clientRect.Contains(control.PointToClient(screenPoint));
		}
	}
}
