namespace ZALNERO.Common.UI
{
	/// <summary>
	/// Names this assembly in the controls' ToolboxBitmap attributes, for the designer's toolbox.
	/// </summary>
	internal class ResFinder
	{
	}
}
