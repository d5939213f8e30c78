using System.Drawing.Design;
using System.Windows.Forms.Design;

namespace ZALNERO.Common.UI.Design
{
	/// <summary>
	/// The designer's colour editor for the controls' colour properties.
	/// </summary>
	public class IAColorEditor : ColorEditor
	{
	}

	/// <summary>
	/// The designer's font editor for the controls' font properties.
	/// </summary>
	public class IAFontEditor : FontEditor
	{
	}

	/// <summary>
	/// The designer of TextBox.
	/// </summary>
	public class TextBoxDesigner : ControlDesigner
	{
	}
}
