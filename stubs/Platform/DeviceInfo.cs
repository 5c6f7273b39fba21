// Stand-in for the phone platform layer, which is not part of this repository: the device information of
// the machine that the runtime reports.
using System;
using System.Composition;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using Brimeto.Ems.Bsi.Device;

namespace Brimeto.Ems.Platform
{
    [Export(typeof(IDeviceInfo))]
    public class DeviceInfo : IDeviceInfo
    {
        private const string VendorFile = "/sys/class/dmi/id/sys_vendor";

        public string Manufacturer
        {
            get { return File.Exists(VendorFile) ? File.ReadAllText(VendorFile).Trim() : "unknown"; }
        }

        public string DeviceModel
        {
            get { return Environment.MachineName; }
        }

        public string OSVersion
        {
            get { return RuntimeInformation.OSDescription; }
        }

        public string MetaData
        {
            get { return RuntimeInformation.FrameworkDescription; }
        }

        public string AppVersion
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(DeviceInfo).Assembly).GetName().Version.ToString(); }
        }

        public long RAMSize
        {
            get { return GC.GetGCMemoryInfo().TotalAvailableMemoryBytes / (1024 * 1024); }
        }

        public long AppRAMSize
        {
            get { return Environment.WorkingSet / (1024 * 1024); }
        }
    }
}
