namespace ZALNERO.Common.UI.Properties
{
    using System.CodeDom.Compiler;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    [DebuggerNonUserCode, GeneratedCode("DMKSoftware.CodeGenerators.Tools.StronglyTypedResourceBuilderEx", "2.0.0.0")]
    public sealed class Resources
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _resourceCulture;

        private Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("ZALNERO.Common.UI.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resourceManager;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static CultureInfo Culture
        {
            get
            {
                return _resourceCulture;
            }
            set
            {
                _resourceCulture = value;
            }
        }

        public static Bitmap Arc
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Arc", _resourceCulture);
            }
        }

        public static Bitmap Both_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Both_33x33", _resourceCulture);
            }
        }

        public static Bitmap Button
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Button", _resourceCulture);
            }
        }

        public static Bitmap CheckBox
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("CheckBox", _resourceCulture);
            }
        }

        public static Bitmap CheckedListBox
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("CheckedListBox", _resourceCulture);
            }
        }

        public static Bitmap Combined_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Combined_33x33", _resourceCulture);
            }
        }

        public static Bitmap combined_view_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("combined_view_32x32", _resourceCulture);
            }
        }

        public static Bitmap ComboBox
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ComboBox", _resourceCulture);
            }
        }

        public static Bitmap Contentframe
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Contentframe", _resourceCulture);
            }
        }

        public static Bitmap ContextMenu
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ContextMenu", _resourceCulture);
            }
        }

        public static Bitmap DateTimePicker
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("DateTimePicker", _resourceCulture);
            }
        }

        public static Bitmap DB20
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("DB20", _resourceCulture);
            }
        }

        public static Bitmap Down_green_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Down_green_24x24", _resourceCulture);
            }
        }

        public static Bitmap Down_white_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Down_white_24x24", _resourceCulture);
            }
        }

        public static Bitmap Exit_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Exit_24x24", _resourceCulture);
            }
        }

        public static Bitmap Form
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Form", _resourceCulture);
            }
        }

        public static Bitmap GradientUserControl
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("GradientUserControl", _resourceCulture);
            }
        }

        public static Bitmap GroupBox
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("GroupBox", _resourceCulture);
            }
        }

        public static Bitmap Help_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Help_24x24", _resourceCulture);
            }
        }

        public static Bitmap HScrollBar
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("HScrollBar", _resourceCulture);
            }
        }

        public static Bitmap IconButton
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("IconButton", _resourceCulture);
            }
        }

        public static Bitmap In_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("In_24x24", _resourceCulture);
            }
        }

        public static Bitmap In_green_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("In_green_32x32", _resourceCulture);
            }
        }

        public static Bitmap In_white_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("In_white_32x32", _resourceCulture);
            }
        }

        public static Bitmap Individual_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Individual_33x33", _resourceCulture);
            }
        }

        public static Bitmap Label
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Label", _resourceCulture);
            }
        }

        public static Bitmap Left_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Left_33x33", _resourceCulture);
            }
        }

        public static Bitmap ListBox
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ListBox", _resourceCulture);
            }
        }

        public static Bitmap ListView
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ListView", _resourceCulture);
            }
        }

        public static Bitmap Lock_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Lock_24x24", _resourceCulture);
            }
        }

        public static Bitmap Lock_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Lock_33x33", _resourceCulture);
            }
        }

        public static Bitmap MenuGroupBox
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("MenuGroupBox", _resourceCulture);
            }
        }

        public static Bitmap MenuPanel
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("MenuPanel", _resourceCulture);
            }
        }

        public static Bitmap Mic_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Mic_33x33", _resourceCulture);
            }
        }

        public static Bitmap MonthCalendar
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("MonthCalendar", _resourceCulture);
            }
        }

        public static Bitmap Out_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Out_24x24", _resourceCulture);
            }
        }

        public static Bitmap Out_green_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Out_green_32x32", _resourceCulture);
            }
        }

        public static Bitmap Out_white_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Out_white_32x32", _resourceCulture);
            }
        }

        public static Bitmap Panel
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Panel", _resourceCulture);
            }
        }

        public static Bitmap Print_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Print_24x24", _resourceCulture);
            }
        }

        public static Bitmap ProgressBar
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ProgressBar", _resourceCulture);
            }
        }

        public static Bitmap ProgressIndicator
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ProgressIndicator", _resourceCulture);
            }
        }

        public static Bitmap RadioButton
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("RadioButton", _resourceCulture);
            }
        }

        public static Bitmap Repeat_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Repeat_32x32", _resourceCulture);
            }
        }

        public static Bitmap RichTextBox
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("RichTextBox", _resourceCulture);
            }
        }

        public static Bitmap Right_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Right_33x33", _resourceCulture);
            }
        }

        public static Bitmap RoundButton
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("RoundButton", _resourceCulture);
            }
        }

        public static Bitmap Save_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Save_24x24", _resourceCulture);
            }
        }

        public static Bitmap ScrollBar
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ScrollBar", _resourceCulture);
            }
        }

        public static Bitmap Setup_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Setup_24x24", _resourceCulture);
            }
        }

        public static Bitmap Setup_green_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Setup_green_32x32", _resourceCulture);
            }
        }

        public static Bitmap Setup_white_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Setup_white_32x32", _resourceCulture);
            }
        }

        public static Bitmap SetupScrollBar
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("SetupScrollBar", _resourceCulture);
            }
        }

        public static Bitmap Shadow_100x85
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Shadow_100x85", _resourceCulture);
            }
        }

        public static Bitmap Single_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Single_33x33", _resourceCulture);
            }
        }

        public static Bitmap Single_freq_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Single_freq_24x24", _resourceCulture);
            }
        }

        public static Bitmap single_freq_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("single_freq_33x33", _resourceCulture);
            }
        }

        public static Bitmap single_view_32x32
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("single_view_32x32", _resourceCulture);
            }
        }

        public static Bitmap Slider
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Slider", _resourceCulture);
            }
        }

        public static Bitmap Speech_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Speech_33x33", _resourceCulture);
            }
        }

        public static Bitmap STABackgroundWorker
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("STABackgroundWorker", _resourceCulture);
            }
        }

        public static Bitmap StartButton
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("StartButton", _resourceCulture);
            }
        }

        public static Bitmap TabControl
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabControl", _resourceCulture);
            }
        }

        public static Bitmap TableLayoutPanel
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TableLayoutPanel", _resourceCulture);
            }
        }

        public static Bitmap TabPanel
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TabPanel", _resourceCulture);
            }
        }

        public static Bitmap TestButton
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TestButton", _resourceCulture);
            }
        }

        public static Bitmap TextBox
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TextBox", _resourceCulture);
            }
        }

        public static Bitmap ToggleButton
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ToggleButton", _resourceCulture);
            }
        }

        public static Bitmap ToolStrip
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ToolStrip", _resourceCulture);
            }
        }

        public static Bitmap ToolTip
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("ToolTip", _resourceCulture);
            }
        }

        public static Bitmap TreeView
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("TreeView", _resourceCulture);
            }
        }

        public static Bitmap Unlock_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Unlock_24x24", _resourceCulture);
            }
        }

        public static Bitmap Unlock_33x33
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Unlock_33x33", _resourceCulture);
            }
        }

        public static Bitmap Up_green_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Up_green_24x24", _resourceCulture);
            }
        }

        public static Bitmap Up_white_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Up_white_24x24", _resourceCulture);
            }
        }

        public static Bitmap VScrollBar
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("VScrollBar", _resourceCulture);
            }
        }

        public static Bitmap VUmeter
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("VUmeter", _resourceCulture);
            }
        }

        public static Bitmap new_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("new_24x24", _resourceCulture);
            }
        }
        public static Bitmap Simulation_200x100
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Simulation_200x100", _resourceCulture);
            }
        }

        public static Bitmap Information_24x24
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("Information_24x24", _resourceCulture);
            }
        }
    }
}
