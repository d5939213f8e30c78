namespace ZALNERO.Common.UI
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Drawing;
    using System.Globalization;
    using System.Resources;

    /// <summary>
    /// The images of DragAndDrop (Resource1.resx).
    /// </summary>
    [DebuggerNonUserCode]
    public sealed class Resource1
    {
        private static ResourceManager _resourceManager;
        private static CultureInfo _resourceCulture;

        private Resource1()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        public static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("ZALNERO.Common.UI.Resource1", typeof(Resource1).Assembly);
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

        public static Bitmap DragDrop_black_80x45
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("DragDrop_black_80x45", _resourceCulture);
            }
        }

        public static Bitmap DragDrop_white_80x45
        {
            get
            {
                return (Bitmap) ResourceManager.GetObject("DragDrop_white_80x45", _resourceCulture);
            }
        }
    }
}
