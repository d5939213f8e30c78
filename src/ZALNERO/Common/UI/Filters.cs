using System.Drawing;

namespace ZALNERO.Common.UI
{
	/// <summary>
	/// Bitmap filters.
	/// </summary>
	public static class Filters
	{
		/// <summary>
		/// A copy of the bitmap in one colour, keeping each pixel's transparency; null for null.
		/// </summary>
		public static Bitmap ConvertToMonocrome(Bitmap bitmap, Color color)
		{
			if (bitmap == null)
				return null;
			Bitmap result = new Bitmap(bitmap.Width, bitmap.Height);
			for (int y = 0; y < bitmap.Height; y++)
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					int alpha = bitmap.GetPixel(x, y).A * color.A / 255;
					result.SetPixel(x, y, Color.FromArgb(alpha, color));
				}
			}
			return result;
		}
	}
}
