// Stands in for OposScanner_1_8_Lib, the COM interop of the OPOS Scanner control (CCO) 1.8. Open looks the device up
// where OPOS registers it: an unknown name gives OPOS_E_NOEXIST; a registered one needs its COM service object, which
// can't be created here (OPOS_E_NOSERVICE). While closed, claim, release and close give OPOS_E_CLOSED and the device
// can't be enabled, so no data event is ever raised.
using Microsoft.PointOfService;

namespace OposScanner_1_8_Lib
{
    public delegate void _IOPOSScannerEvents_DataEventEventHandler(int Status);

    public delegate void _IOPOSScannerEvents_ErrorEventEventHandler(int ResultCode, int ResultCodeExtended, int ErrorLocus, ref int pErrorResponse);

    public delegate void _IOPOSScannerEvents_DirectIOEventEventHandler(int EventNumber, ref int pData, ref string pString);

    public delegate void _IOPOSScannerEvents_StatusUpdateEventEventHandler(int Data);

    public interface _IOPOSScannerEvents_Event
    {
        event _IOPOSScannerEvents_DataEventEventHandler DataEvent;

        event _IOPOSScannerEvents_ErrorEventEventHandler ErrorEvent;

        event _IOPOSScannerEvents_DirectIOEventEventHandler DirectIOEvent;

        event _IOPOSScannerEvents_StatusUpdateEventEventHandler StatusUpdateEvent;
    }

    public interface IOPOSScanner
    {
        bool DeviceEnabled { get; set; }

        bool FreezeEvents { get; set; }

        bool DataEventEnabled { get; set; }

        bool AutoDisable { get; set; }

        string ScanData { get; }

        int Open(string DeviceName);

        int ClaimDevice(int Timeout);

        int ReleaseDevice();

        int Close();
    }

    public interface OPOSScanner : IOPOSScanner, _IOPOSScannerEvents_Event
    {
    }

    public class OPOSScannerClass : OPOSScanner
    {
        private const int OPOS_E_CLOSED = 101;
        private const int OPOS_E_NOSERVICE = 104;
        private const int OPOS_E_NOEXIST = 109;

        public event _IOPOSScannerEvents_DataEventEventHandler DataEvent;

        public event _IOPOSScannerEvents_ErrorEventEventHandler ErrorEvent;

        public event _IOPOSScannerEvents_DirectIOEventEventHandler DirectIOEvent;

        public event _IOPOSScannerEvents_StatusUpdateEventEventHandler StatusUpdateEvent;

        /// <summary>Устройство включается только открытое и захваченное; здесь ни одно не открывается</summary>
        public bool DeviceEnabled
        {
            get { return false; }
            set { }
        }

        public bool FreezeEvents { get; set; }

        public bool DataEventEnabled { get; set; }

        public bool AutoDisable { get; set; }

        public string ScanData
        {
            get { return string.Empty; }
        }

        public int Open(string DeviceName)
        {
            return System.Array.IndexOf(OposRegistry.GetServiceObjects("Scanner"), DeviceName) < 0 ? OPOS_E_NOEXIST : OPOS_E_NOSERVICE;
        }

        public int ClaimDevice(int Timeout)
        {
            return OPOS_E_CLOSED;
        }

        public int ReleaseDevice()
        {
            return OPOS_E_CLOSED;
        }

        public int Close()
        {
            return OPOS_E_CLOSED;
        }
    }
}
