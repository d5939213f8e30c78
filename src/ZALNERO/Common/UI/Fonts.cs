/*
 * Shared static fonts for the UI, all Tahoma, with sizes given in pixels rather than points, from
 * 36-pixel bold numbers down to 8-pixel labels. The fields are public and writable, so reassigning
 * one changes what any later reader gets. GradientForm, GradientUserControl and DateTimePicker
 * take Normal as their font.
 */
using System.ComponentModel;
using System.Drawing;

namespace ZALNERO.Common.UI
{
    public static class Fonts
    {
        //main window labels
        [Description("Large header")]
        public static Font Header1 = new Font("Tahoma", 24, FontStyle.Regular, GraphicsUnit.Pixel);

        [Description("Page header")]
        public static Font Header2 = new Font("Tahoma", 18, FontStyle.Bold, GraphicsUnit.Pixel);

        [Description("Special elements")]
        public static Font Header3 = new Font("Tahoma", 15, FontStyle.Bold, GraphicsUnit.Pixel);

        [Description("Panel or graph header")]
        public static Font Header4 = new Font("Tahoma", 13, FontStyle.Bold, GraphicsUnit.Pixel);

        [Description("Box header")]
        public static Font Header5 = new Font("Tahoma", 11, FontStyle.Bold, GraphicsUnit.Pixel);

        [Description("Graph numbers, LCD labels, Box labels, Graph labels")]
        public static Font Labels = new Font("Tahoma", 9, FontStyle.Regular, GraphicsUnit.Pixel);

        /// <summary>
        /// Smaller variant of Labels at 8 pixels, regular weight.
        /// </summary>
        public static Font LabelsSmall = new Font("Tahoma", 8, FontStyle.Regular, GraphicsUnit.Pixel);

        /// <summary>
        /// Same pixel size as Header5 but regular weight.
        /// </summary>
        [Description("Use for all common formelements, color should be in (white/black)")]
        //Form backgrounds and other common formelements
        public static Font Normal = new Font("Tahoma", 11, FontStyle.Regular, GraphicsUnit.Pixel);

        [Description("Use for Large numbers (LCD)")]
        //Numbers
        public static Font NumbersLarge = new Font("Tahoma", 36, FontStyle.Bold, GraphicsUnit.Pixel);
    }
}
