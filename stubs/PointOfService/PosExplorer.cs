// Stands in for Microsoft.PointOfService.PosExplorer, DeviceInfo and DeviceType (POS for .NET). Every device name
// asked for is a stand-in device of that type (a magnetic stripe reader is the only type the product asks for).
namespace Microsoft.PointOfService
{
    public static class DeviceType
    {
        public const string Msr = "Msr";
    }

    public class DeviceInfo
    {
        internal DeviceInfo(string type, string serviceObjectName)
        {
            Type = type;
            ServiceObjectName = serviceObjectName;
        }

        public string Type { get; private set; }

        public string ServiceObjectName { get; private set; }
    }

    public class PosExplorer
    {
        public DeviceInfo GetDevice(string type, string name)
        {
            return new DeviceInfo(type, name);
        }

        public PosCommon CreateInstance(DeviceInfo device)
        {
            return new StandInMsr(device.ServiceObjectName);
        }
    }
}
