// Stands in for Microsoft.PointOfService.PosExplorer, DeviceInfo, DeviceCollection and DeviceType (POS for .NET).
// Devices of a type are the OPOS service objects registered for it, as POS for .NET lists legacy OPOS devices; such a
// service object is a COM control, and there is no COM here to create it.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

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

    public class DeviceCollection : ReadOnlyCollection<DeviceInfo>
    {
        internal DeviceCollection(IList<DeviceInfo> devices)
            : base(devices)
        {
        }
    }

    public class PosExplorer
    {
        public DeviceCollection GetDevices(string type)
        {
            return new DeviceCollection(OposRegistry.GetServiceObjects(type).Select(name => new DeviceInfo(type, name)).ToList());
        }

        public PosCommon CreateInstance(DeviceInfo device)
        {
            throw new PosControlException(
                string.Format("Service object {0} is an OPOS COM control, which cannot be created here", device.ServiceObjectName),
                ErrorCode.NoService);
        }
    }
}
