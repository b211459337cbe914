// Stands in for Microsoft.PointOfService.PosCommon, Msr, DeviceErrorEventArgs, DeviceErrorEventHandler, ErrorCode and
// PosControlException
// (POS for .NET): the members of a magnetic stripe reader that the product calls. A reader comes from
// PosExplorer.CreateInstance (StandInMsr.cs).
using System;

namespace Microsoft.PointOfService
{
    public enum ErrorCode
    {
        /// <summary>Ошибка устройства; подробности - в ErrorCodeExtended</summary>
        Extended = 114
    }

    public delegate void DeviceErrorEventHandler(object sender, DeviceErrorEventArgs e);

    public class DeviceErrorEventArgs : EventArgs
    {
        public DeviceErrorEventArgs(ErrorCode errorCode, int errorCodeExtended)
        {
            ErrorCode = errorCode;
            ErrorCodeExtended = errorCodeExtended;
        }

        public ErrorCode ErrorCode { get; private set; }

        public int ErrorCodeExtended { get; private set; }
    }

    /// <summary>Устройство не выполнило команду</summary>
    public class PosControlException : Exception
    {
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
        /// <summary>Карта прочитана: дорожки - в Track1Data..Track3Data</summary>
        public abstract event DataEventHandler DataEvent;

        /// <summary>Карту прочитать не удалось</summary>
        public abstract event DeviceErrorEventHandler ErrorEvent;

        /// <summary>Сообщать о вводе; после каждого события сбрасывается</summary>
        public abstract bool DataEventEnabled { get; set; }

        public abstract bool DecodeData { get; set; }

        public abstract byte[] Track1Data { get; }

        public abstract byte[] Track2Data { get; }

        public abstract byte[] Track3Data { get; }
    }
}
