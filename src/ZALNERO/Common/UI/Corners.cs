#region Using directives

using System;
#endregion // Using directives

namespace ZALNERO.Common.UI {
	/// <summary>
	/// Specifies which corner(s) of a button are rounded.
	/// </summary>
	[Flags ()]
	public enum Corners {
		/// <summary>
		/// No corners.
		/// </summary>
		None = 0x0,
		/// <summary>
		/// Top right corner.
		/// </summary>
		TopRight = 0x2,
		/// <summary>
		/// Top left corner.
		/// </summary>
		TopLeft = 0x4,
		/// <summary>
		/// Bottom right corner.
		/// </summary>
		BottomRight = 0x8,
		/// <summary>
		/// Bottom left corner.
		/// </summary>
		BottomLeft = 0x10,
		/// <summary>
		/// All corners.
		/// </summary>
		All = 0x1E
	}
}
