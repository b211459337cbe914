// Stands in for Microsoft.PointOfService.PosCommon, Msr, PosControlException and ErrorCode (POS for .NET): the members
// of a magnetic stripe reader that the product calls. A device object comes only from PosExplorer.CreateInstance.
using System;

namespace Microsoft.PointOfService
{
    public enum ErrorCode
    {
        NoService = 104
    }

    public class PosControlException : Exception
    {
        public PosControlException(string message, ErrorCode errorCode)
            : base(message)
        {
            ErrorCode = errorCode;
        }

        public ErrorCode ErrorCode { get; private set; }
    }

    public abstract class PosCommon
    {
        public abstract bool DeviceEnabled { get; set; }

        public abstract void Open();

        public abstract void Claim(int timeout);

        public abstract void Release();

        public abstract void Close();
    }

    public abstract class Msr : PosCommon
    {
        public abstract event DataEventHandler DataEvent;

        public abstract bool DataEventEnabled { get; set; }

        public abstract bool DecodeData { get; set; }

        public abstract byte[] Track1Data { get; }

        public abstract byte[] Track2Data { get; }

        public abstract byte[] Track3Data { get; }
    }
}
