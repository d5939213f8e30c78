using DRATELIO.easyTymp.Hardware.FirmwareUpdater.Interfaces;
using System;

namespace DRATELIO.easyTymp.Hardware.FirmwareUpdater.Common
{
    /// <summary>
    /// Immutable snapshot of the connected hardware. SupportedChanges reports None, and every
    /// property setter throws NotSupportedException, so callers must check SupportedChanges before
    /// assigning anything.
    /// </summary>
    public class HardwareInformation: IHardwareInformation
    {
        #region Fields

        /// <summary>
        /// Hardware version of the device
        /// </summary>
        private readonly Version hardwareVersion;

        /// <summary>
        /// Manufacturer name
        /// </summary>
        private readonly string manufacturer;

        /// <summary>
        /// PID - Version
        /// </summary>
        private readonly ushort pid;

        /// <summary>
        /// Product name
        /// </summary>
        private readonly string product;

        /// <summary>
        /// Serial number
        /// </summary>
        private readonly long serial;

        #endregion // Fields

        #region Constructors

        /// <summary>
        /// Creates read-only hardware information.
        /// </summary>
        /// <param name="manufacturer"></param>
        /// <param name="product"></param>
        /// <param name="serial"></param>
        /// <param name="pid"></param>
        /// <param name="hardwareVersion"></param>
        public HardwareInformation(string manufacturer, string product, long serial, ushort pid,
                                   Version hardwareVersion)
        {
            // No argument is checked. Null strings or a null Version are stored as given and
            // returned unchanged by the getters.
            this.manufacturer = manufacturer;
            this.product = product;
            this.serial = serial;
            this.pid = pid;
            this.hardwareVersion = hardwareVersion;
        }

        #endregion // Constructors

        #region IHardwareInformation Members

        /// <summary>
        /// Lists the information in the given object that supports changes.
        /// </summary>
        public HardwareInformationTypes SupportedChanges => HardwareInformationTypes.None;

        /// <summary>
        /// Gets the manufacturer of the hardware. 
        /// </summary>
        public string Manufacturer
        {
            get => manufacturer;
            // Throws because SupportedChanges reports None. The same rule holds for every setter
            // below.
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the product name of the connected hardware.
        /// </summary>
        public string Product
        {
            get => product;
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the serial number of the connected hardware.
        /// </summary>
        public long Serial
        {
            get => serial;
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the PID/version of the connected hardware.
        /// </summary>
        public ushort Pid
        {
            get => pid;
            set => throw new NotSupportedException();
        }

        /// <summary>
        /// Gets the hardware version of the connected hardware.
        /// </summary>
        public Version HardwareVersion
        {
            get => hardwareVersion;
            set => throw new NotSupportedException();
        }

        #endregion        
    }
}
