/*
 * Holds the compile-time layout measures for the UI controls, one nested static class per control
 * kind, plus a two-value wrap enum. Most classes pair integer sizes, margins and paddings with
 * string copies of the same numbers, written "width,height" for sizes and "left,top,right,bottom"
 * for margins and paddings. A string copy cannot be built from the integer constants at compile
 * time, so both must be edited together. A few constants take their value from another class's
 * constant, which ties their values together. Because these are public const values, other
 * assemblies copy them into their own code when they are compiled and see a change only after
 * being rebuilt.
 */
using System.Drawing;
using System.ComponentModel;

namespace ZALNERO.Common.UI
{
    /// <summary>
    /// Every member is a const, so any value used in an attribute argument or a switch case label
    /// stays valid there only while it remains a constant.
    /// </summary>
    public static class Measures
    {
        public static class Contentframe
        {
            // size and layout
            public const int Height = 610;
            public const int Width = 793;

            // border radius
            public const int ReflexHeight = 27;

            // padding
            public const int MarginLeft = StartButton.MarginLeft;
            public const int MarginRight = 13;

            public const int PaddingTop = 22;
            public const int PaddingBottom = 49;
            public const int PaddingRight = 22;
            public const int PaddingLeft = 22;

            /// <summary>
            /// Shares StartButton.Spacer, currently 2, so both spacings stay equal.
            /// </summary>
            public const int Spacer = StartButton.Spacer;

            /// <summary>
            /// The start button uses the same 2.5 border width, and both classes use 27 for
            /// ReflexHeight; these are separate literals that must be kept in step by hand.
            /// </summary>
            public const float BorderWidth = 2.5f;

            // -------------------
            // string constants
            public const string DefaultSize = "793,610";

            /// <summary>
            /// Encodes MarginLeft 10, top 0, MarginRight 13 and bottom 0 in left, top, right,
            /// bottom order; the 10 follows StartButton.MarginLeft only through this literal, not
            /// through code.
            /// </summary>
            public const string Margin = "10,0,13,0";

            /// <summary>
            /// Left, top, right, bottom order matches PaddingLeft, PaddingTop, PaddingRight and
            /// PaddingBottom, giving 22, 22, 22 and 49.
            /// </summary>
            public const string Padding = "22,22,22,49";
        }

        public static class Menu
        {
            // sizes and offsets
            public const int MarginBottom = 27;
            public const int MarginRight = 10;

            public const int SpacerTop = 57;
            public const int SpacerGroup = 2;
            public const int SpacerNormal = 6;

            public const int PaddingTop = 8;
            public const int PaddingLeft = 12;
            public const int PaddingRight = 12;
            public const int PaddingBottom = 8;
        }

        /// <summary>
        /// Width 192 equals StartButton.Width, but the two are separate literals.
        /// </summary>
        public static class MenuPanel
        {
            // sizes and offsets
            public const int Width = 192;
            public const int Height = 40;

            public const int MarginTop = 0;
            public const int MarginLeft = 10;
            public const int MarginRight = 0;
            public const int MarginBottom = 0;

            // -------------------
            // string constants
            public const string Margin = "10,0,0,0";

            /// <summary>
            /// These figures equal Menu's paddings (left 12, top 8, right 12, bottom 8); MenuPanel
            /// itself declares no padding integers.
            /// </summary>
            public const string Padding = "12,8,12,8";
        }

        public static class MenuGroupBox
        {
            // size, position and padding
            public const int Width = 200;
            public const int Height = 50;

            /// <summary>
            /// CaptionHeight 30 matches the 30 height in MinimumSize, and Height 50 with Width 200
            /// matches Size "200,50".
            /// </summary>
            public const int CaptionHeight = 30;

            public const int ChevronDiameter = 16;
            public const int ChevronOffsetX = 4;
            public const int ChevronAICradius = 3;
            public const int ChevronMargin = 7;

            // animation
            public const int AnimationTime = 30;        // <- speed
            public const int TimerInterval = 10;

            public const bool DrawBorder = false;

            // -------------------
            // string constants
            public const string MinimumSize = "0,30";

            public const string Size = "200,50";

            /// <summary>
            /// The top padding of 25 has no matching integer constant in this class, so this string
            /// is its only source.
            /// </summary>
            public const string Padding = "12,25,12,8";
        }

        public static class TabPanel
        {
            // sizes and offsets
            public const int TabSize = 50;
            public const int TabPaddingTop = 3;
            public const int TabSpacing = 4;
        }

        public static class TabControl
        {
            // sizes and offsets
            public const int Width = 200;
            public const int Height = 150;

            /// <summary>
            /// TabWidth and TabHeight are the two numbers in ItemSize "73,28".
            /// </summary>
            public const int TabWidth = 73;
            public const int TabHeight = 28;

            public const int ImagePadding = 4;

            public const int Xwidth = 12;
            public const int Xheight = 12;

            // -------------------
            // string constants
            public const string Size = "200,150";

            public const string ItemSize = "73,28";
        }

        public static class StartButton
        {
            // sizes and offsets
            public const int Width = 192;
            public const int Height = 85;

            // border radius
            public const int ReflexHeight = 27;

            // margin
            public const int MarginTop = 10;
            public const int MarginLeft = 10;
            public const int MarginRight = 0;
            public const int MarginBottom = 0;

            public const float BorderWidth = 2.5f;
            public const float HighlightBorderWidth = 1f;

            public const int Spacer = 2;

            // -------------------
            // string constants
            public const string MinimumSize = "192,85";

            /// <summary>
            /// Aliases MinimumSize, so the start button's size and minimum size are always the same
            /// string.
            /// </summary>
            public const string Size = MinimumSize;

            /// <summary>
            /// Left, top, right, bottom order: MarginLeft 10, MarginTop 10, MarginRight 0,
            /// MarginBottom 0.
            /// </summary>
            public const string Margin = "10,10,0,0";
        }

        /// <summary>
        /// The Description attribute from System.ComponentModel can be read through reflection on
        /// each field. The numbering skips 6, so the values are not a contiguous range and no
        /// number can be assumed to exist between 1 and 7.
        /// </summary>
        public static class RoundedCorners
        {
            [Description("Graphs")]
            public const int Type1 = 1;

            [Description("Standard buttons, dropdowns, textboxes, checkboxes, tooltips")]
            public const int Type2 = 2;

            [Description("All panels in the main content area, all content frames in the panels, the “start” button in the sidebar.")]
            public const int Type3 = 3;

            [Description("Main content area inner frame.")]
            public const int Type4 = 4;

            [Description("Main content area outer frame, Panel backgrounds in Zone 3 and 4.")]
            public const int Type5 = 5;

            [Description("Content frame")]
            public const int Type7 = 7;
        }

        public static class Button
        {
            // sizes and offsets
            public const int Width = 81;
            public const int Height = 28;
            public const int ImagePadding = 4;

            public const int TextPaddingV = 4;
            public const int TextPaddingH = 8;

            public const int BorderWidth = 1;

            // -------------------
            // string constants
            public const string Size = "81,28";

            public const string Margin = "0,0,0,0";
        }

        public static class IconButton
        {
            // sizes and offsets
            public const int Width = 24;
            public const int Height = 24;

            public const int ImagePadding = 4;

            public const int ShadowOffset = 2;

            // -------------------
            // string constants
            public const string Size = "24,24";

            /// <summary>
            /// The same 3 on every side, in left, top, right, bottom order.
            /// </summary>
            public const string Margin = "3,3,3,3";
        }

        public static class RoundButton
        {
            // sizes and offsets
            public const int Width = 40;
            public const int Height = 40;

            public const int ImagePadding = 4;

            public const int ShadowOffset = 1;

            public const float HeighLightWidth = 1f;

            // -------------------
            // string constants
            public const string MinimumSize = "20,20";

            public const string Size = "40,40";
        }

        public static class ComboBox
        {
            public const int ButtonWidth = 18;

            // arrow size
            public const int ArrowHeight = 4;
            public const int ArrowWidth = 7;

            public const int MaxDropDownItems = 20;
        }

        public static class CheckBox
        {
            // sizes and offsets
            public const int BoxHeight = 12;
            public const int BoxWidth = 12;

            /// <summary>
            /// Height 28 and Width 176 equal TestButton's Height and Width, so a check box and a
            /// test button line up when stacked.
            /// </summary>
            public const int Height = 28;
            public const int Width = 176;

            public const int BorderWidth = 1;

            public const int TextPadding = 6;

            public const float ShadowOffset = 1.5f;

            // -------------------
            // string constants

            public const string MinimumSize = "15,15";
        }

        public static class TestButton
        {
            // sizes and offsets
            public const int Width = 176;
            public const int Height = 28;

            public const int TextPadding = 3;
            public const float BorderWidth = 0.1f;

            public const int CurveLineWidth = 2;
            public const int ColorOffset = 15;

            // -------------------
            // string constants
            public const string Size = "176,28";

            public const string Margin = "0,0,0,0";
        }

        public static class TextBox
        {
            // sizes and offsets
            public const int Height = 23;
            public const int Width = 100;

            public const int PaddingBottom = 6;
            public const int PaddingTop = 6;
            public const int PaddingLeft = 4;
            public const int PaddingRight = 4;

            public const float ShadowOffset = 1.5f;
        }

        public static class ProgressIndicator
        {
            // sizes and offsets
            public const int Height = 30;
            public const int Width = 30;

            public const int InnerCircleRadius = 8;
            /// <summary>
            /// An outer radius of 10 is a diameter of 20, which fits inside the 30 by 30 set by
            /// Width and Height.
            /// </summary>
            public const int OuterCircleRadius = 10;

            public const int SpokeThickness = 4;

            // animation
            public const int NumberOfSpokes = 10;
            public const int TimerInterval = 100;
        }

        public static class VolumeIndicator
        {
            /// <summary>
            /// DefaultReferenceValue 65 lies inside the default range 40 to 95, which spans 55
            /// units.
            /// </summary>
            public const int DefaultMin = 40;
            public const int DefaultMax = 95;
            public const int DefaultReferenceValue = 65;
            public const int DefaultDecimals = 0;
            public const int DefaultWidth = 620;
            public const int DefaultHeight = 50;
            public const int DefaultLightingAngle = 90;
        }

        public static class Label
        {
            public const int RequiredIndicatorHeight = 5;
            public const int RequiredIndicatorWidth = 5;
            public const int RequiredIndicatorPadding = 1;
        }

        public static class RadioButton
        {
            // ratio of center with to border width
            public const int CenterDeflation = 3;

            // distance radio button circle and caption
            public const int Margins = 3;

            public const float BorderWidth = 1.5f;

            public const float ShadowOffset = 1.5f;

            public const int TextPadding = 6;
        }

        public static class ProgressBar
        {
            public const string Margin = "0,0,0,0";
        }

        public static class GroupBox
        {
            public const int CaptionHeight = 28;
            public const int SeparatorHeight = 0;

            // size, position and paddings
            public const int Width = 200;
            public const int Height = 150;

            public const int PaddingLeft = 15;
            public const int PaddingRight = 15;

            /// <summary>
            /// Tied to CaptionHeight, so the top padding is 28 and follows any change to the
            /// caption height; the Padding string's 28 does not follow it and must be updated by
            /// hand.
            /// </summary>
            public const int PaddingTop = CaptionHeight;
            public const int PaddingBottom = 15;

            public const int ShadowOffset = 3;

            // -------------------
            // string constants
            public const string MinimumSize = "30,20";

            public const string Size = "200,150";

            /// <summary>
            /// Left, top, right, bottom: PaddingLeft 15, PaddingTop 28, PaddingRight 15,
            /// PaddingBottom 15.
            /// </summary>
            public const string Padding = "15,28,15,15";
        }

        public static class Slider
        {
            // sizes and offsets
            public const int Height = 18;
            public const int Width = 110;

            public const int ThumbMargin = 1;
            public const int ThumbHeight = 16;
            public const int ThumbWidth = 16;

            public const int TimerInterval = 150;

            public const int Inflation = 1;
            public const int ShadowMargin = 1;

            /// <summary>
            /// The default range runs from 0 to 100 with Value 0 at the minimum. SmallChange moves
            /// by 1 and LargeChange by 10, a tenth of the range.
            /// </summary>
            public const int Minimum = 0;
            public const int Maximum = 100;

            public const int Value = 0;

            public const int SmallChange = 1;
            public const int LargeChange = 10;

            // -------------------
            // string constants
            public const string Size = "110,18";

            public const string Margin = "0,0,0,0";
        }

        public static class SetupScrollBar
        {
            // sizes and offsets
            public const int Height = 18;
            public const int Width = 80;

            public const int ThumbMargin = 1;
            public const int ThumbWidth = 13;

            public const int ButtonHeight = 18;
            public const int ButtonWidth = 16;

            public const int TimerInterval = 150;
            public const int Inflation = 1;

            public const int Value = 0;

            // -------------------
            // string constants
            public const string Size = "80,18";
        }

        public static class ScrollBar
        {
            // sizes and offsets
            public const int Height = 80;
            public const int Width = 12;

            public const int ButtonHeight = 10;
            public const int ButtonWidth = 10;

            public const int ThumbMargin = 1;
            public const int ThumbHeight = 20;
            public const int ThumbWidth = 8;

            /// <summary>
            /// The horizontal thumb swaps the vertical thumb's sizes: ThumbWidth 8 and ThumbHeight
            /// 20 become 20 wide and 8 high.
            /// </summary>
            public const int HThumbHeight = 8;
            public const int HThumbWidth = 20;

            public const int ArrowMargin = 3;
            public const int ArrowVerticalOffset = 1;

            public const int HatchOffset = 1;
            public const int HatchHeight = 20;
            public const int HatchWidth = 6;

            public const int TimerInterval = 150;
            public const int Inflation = 1;
            public const int ShadowMargin = 1;

            public const int Minimum = 0;
            public const int Maximum = 100;

            public const int Value = 0;

            public const int SmallChange = 1;
            public const int LargeChange = 10;

            // -------------------
            // string constants
            public const string VSize = "12,80";

            public const string HSize = "80,12";

            public const string Margin = "0,0,0,0";
        }

        public static class ListBox
        {
            public const int CheckBoxOffset = 16;

            // sizes and offsets
            public const int DefaultItemHeight = 17;

            public const int PaddingLeft = 4;
            public const int PaddingTop = 6;
            public const int PaddingRight = 4;
            public const int PaddingBottom = 6;

            public const int TextPaddingLeft = 6;

            public const float ShadowOffset = 1.5f;

            public const int Height = 101;
            public const int Width = 128;
        }

        public static class ListView
        {
            public const int TextOffset = 24;
            public const int ImageOffset = 4;
        }

        public static class MenuStripExtender
        {
            public const int ImageOffset = 5;
            public const int TextOffset = 33;

            public const int ArrowOffset = 13;
            public const int ArrowHeight = 7;
            public const int ArrowWidth = 4;

            public const int DeviderHeight = 2;
        }

        public static class ToolTip
        {
            public const int PaddingTop = 8;
            public const int PaddingLeft = 7;
            public const int PaddingRight = 7;
            public const int PaddingBottom = 8;

            public const int ShadowOffset = 1;
        }
    }

    /// <summary>
    /// Wrap has the value 0, so it is what a default or unset field of this enum holds.
    /// </summary>
    public enum Wrap
    {
        Wrap = 0,
        NoWrap = 1
    }
}
