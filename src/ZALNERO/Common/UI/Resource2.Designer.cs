namespace ZALNERO.Common.UI
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The images of IAResidualInhibitionTimer (Resource2.resx).
    /// </summary>
    [DebuggerNonUserCode]
    public sealed class Resource2
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _resourceCulture;

        private Resource2()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("ZALNERO.Common.UI.Resource2", typeof(Resource2).Assembly);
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

        public static Bitmap stop_button_green
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("stop_button_green", _resourceCulture);
            }
        }

        public static Bitmap move
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("move", _resourceCulture);
            }
        }

        public static Bitmap play_button_white
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("play_button_white", _resourceCulture);
            }
        }

        public static Bitmap play_button_black
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("play_button_black", _resourceCulture);
            }
        }

        public static Bitmap speaker_on_green
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("speaker_on_green", _resourceCulture);
            }
        }

        public static Bitmap speaker_off_white
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("speaker_off_white", _resourceCulture);
            }
        }

        public static Bitmap speaker_off_black
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("speaker_off_black", _resourceCulture);
            }
        }

        public static Bitmap timer_green
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("timer_green", _resourceCulture);
            }
        }

        public static Bitmap timer_white
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("timer_white", _resourceCulture);
            }
        }

        public static Bitmap timer_black
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("timer_black", _resourceCulture);
            }
        }
    }
}
