// Stands in for OposScanner_1_8_Lib, the COM interop of the OPOS Scanner control (CCO) 1.8. Every device name opens
// a stand-in scanner of that name. Opened, claimed and enabled, its window takes scanned codes
// (StandInDeviceWindow.cs): each is put in ScanData and reported by DataEvent while data events are enabled and not
// frozen; after each event data events are disabled until DataEventEnabled is set again, and with AutoDisable the
// device is disabled too. Methods return OPOS result codes: 0 on success, OPOS_E_CLOSED (101) before Open,
// OPOS_E_NOTCLAIMED (103) to release an unclaimed device, OPOS_E_ILLEGAL (106) to open an open one.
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
        private const int OPOS_SUCCESS = 0;
        private const int OPOS_E_CLOSED = 101;
        private const int OPOS_E_NOTCLAIMED = 103;
        private const int OPOS_E_ILLEGAL = 106;

        private StandInDeviceWindow window;
        private bool claimed;
        private bool enabled;
        private bool freezeEvents;
        private bool dataEventEnabled;
        private string scanData = string.Empty;

        public event _IOPOSScannerEvents_DataEventEventHandler DataEvent;

        /// <summary>
        /// This stub never raises ErrorEvent, DirectIOEvent or StatusUpdateEvent; the OPOS control
        /// raises ErrorEvent when reading input fails and StatusUpdateEvent when the device's
        /// status changes.
        /// </summary>
        public event _IOPOSScannerEvents_ErrorEventEventHandler ErrorEvent;

        public event _IOPOSScannerEvents_DirectIOEventEventHandler DirectIOEvent;

        public event _IOPOSScannerEvents_StatusUpdateEventEventHandler StatusUpdateEvent;

        /// <summary>Включить можно только захваченное устройство</summary>
        public bool DeviceEnabled
        {
            get { return enabled; }
            set
            {
                enabled = value && claimed;
                if (enabled)
                {
                    window.Show();
                    window.Pump();
                }
                else if (window != null)
                {
                    window.Hide();
                }
            }
        }

        public bool FreezeEvents
        {
            get { return freezeEvents; }
            set
            {
                freezeEvents = value;
                Pump();
            }
        }

        public bool DataEventEnabled
        {
            get { return dataEventEnabled; }
            set
            {
                dataEventEnabled = value;
                Pump();
            }
        }

        public bool AutoDisable { get; set; }

        public string ScanData
        {
            get { return scanData; }
        }

        public int Open(string DeviceName)
        {
            if (window != null)
            {
                return OPOS_E_ILLEGAL;
            }
            window = new StandInDeviceWindow(DeviceName, "Штрих-код", "Сканировать",
                () => enabled && dataEventEnabled && !freezeEvents, Scan);
            return OPOS_SUCCESS;
        }

        /// <summary>
        /// Timeout is ignored, and claiming always succeeds once the device is open, whereas the
        /// OPOS control can fail to claim a device that another application holds, with a result
        /// such as OPOS_E_CLAIMED or OPOS_E_TIMEOUT.
        /// </summary>
        public int ClaimDevice(int Timeout)
        {
            if (window == null)
            {
                return OPOS_E_CLOSED;
            }
            claimed = true;
            return OPOS_SUCCESS;
        }

        public int ReleaseDevice()
        {
            if (window == null)
            {
                return OPOS_E_CLOSED;
            }
            if (!claimed)
            {
                return OPOS_E_NOTCLAIMED;
            }
            DeviceEnabled = false;
            claimed = false;
            return OPOS_SUCCESS;
        }

        public int Close()
        {
            if (window == null)
            {
                return OPOS_E_CLOSED;
            }
            DeviceEnabled = false;
            claimed = false;
            window.Dispose();
            window = null;
            return OPOS_SUCCESS;
        }

        private void Pump()
        {
            if (window != null)
            {
                window.Pump();
            }
        }

        private void Scan(string code)
        {
            scanData = code;
            dataEventEnabled = false;
            if (AutoDisable)
            {
                DeviceEnabled = false;
            }
            var handler = DataEvent;
            if (handler != null)
            {
                handler(0);
            }
        }
    }
}
