namespace Brimeto.Ems.Bsi.Device
{
    public interface IDeviceInfo
    {
        string Manufacturer { get; }

        string DeviceModel { get; }

        string OSVersion { get; }

        string MetaData { get; }

        string AppVersion { get; }

        /// <summary>
        /// Memory of the device in MB.
        /// </summary>
        long RAMSize { get; }

        /// <summary>
        /// Memory in use by the app in MB.
        /// </summary>
        long AppRAMSize { get; }
    }
}
