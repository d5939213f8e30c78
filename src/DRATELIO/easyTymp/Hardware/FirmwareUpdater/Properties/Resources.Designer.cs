namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Properties
{
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Resources;

    /// <summary>
    /// The bundled firmware images (Resources.resx): easyTymp_MCU, TitanDSP_IMP and TitanDSP_CALIB.
    /// </summary>
    [DebuggerNonUserCode]
    internal sealed class Resources
    {
        private static ResourceManager _resourceManager;

        private Resources()
        {
        }

        [EditorBrowsable(EditorBrowsableState.Advanced)]
        internal static ResourceManager ResourceManager
        {
            get
            {
                if (_resourceManager == null)
                {
                    _resourceManager = new ResourceManager("DRATELIO.easyTymp.Hardware.FirmwareUpdater.Properties.Resources", typeof(Resources).Assembly);
                }
                return _resourceManager;
            }
        }
    }
}
