/*
 * A date picker whose calendar drop-down takes its font and title, text and trailing-day colours
 * from the shared Fonts and Colors palettes.
 */
using System.Drawing;
using System.Windows.Forms;

namespace ZALNERO.Common.UI
{
    /// <summary>
    /// Summary description for DateTimePicker.
    /// </summary>
    [ToolboxBitmap(typeof(ZALNERO.Common.UI.ResFinder), "ZALNERO.Common.UI.Resources.DateTimePicker.bmp")]
    public class DateTimePicker : System.Windows.Forms.DateTimePicker
    {
        public DateTimePicker()
        {
            // Styles are set before InitializeComponent, so the calendar styling is applied to an
            // already double-buffered control that allows transparent back colours.
            SetStyle(ControlStyles.SupportsTransparentBackColor, true);
            SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            InitializeComponent();
        }

        /// <summary>
        /// Component initializer
        /// </summary>
        private void InitializeComponent()
        {
            CalendarFont = Fonts.Normal;
            CalendarForeColor = Color.Black;
            CalendarFont = Fonts.Normal;
            CalendarTitleBackColor = Colors.GreenDark;
            CalendarTitleBackColor = Colors.GreenDark;
            CalendarTitleForeColor = Color.White;
            CalendarTrailingForeColor = Colors.GreenMedium;
        }
    }
}
