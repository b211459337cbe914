// Stands in for Microsoft.PointOfService.DataEventArgs and DataEventHandler (POS for .NET): a device's data event.
using System;

namespace Microsoft.PointOfService
{
    public delegate void DataEventHandler(object sender, DataEventArgs e);

    public class DataEventArgs : EventArgs
    {
        public DataEventArgs(int status)
        {
            Status = status;
        }

        public int Status { get; private set; }
    }
}
