/*
 * Wraps one POS for .NET magnetic stripe reader in a static field, so the process has at most one
 * active reader. Activate finds the device by service object name, opens and claims it, hooks the
 * data and error events and enables input; Deactivate undoes these steps in reverse. Each data
 * event turns the three tracks into ASCII text and passes them to CardSlided, and each error event
 * logs its codes and raises CardSlided with an empty list.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Brarovo.Framework.Common;
using log4net;
using Microsoft.PointOfService;

namespace Brarovo.Framework.POS
{
    /// <summary>
    /// Внешний считыватель магнитных карт (MSR) POS for .NET: после Activate каждая проведённая карта
    /// приходит событием CardSlided со списком дорожек 1-3; карта, которую считыватель не прочитал, - пустым
    /// списком (ошибка считывателя пишется в журнал).
    /// </summary>
    public static class MagneticStripeReader
    {
        private static readonly ILog Log = LogFactory.Instance.GetLogger(typeof(MagneticStripeReader));

        /// <summary>
        /// Null while no reader is active; Deactivate checks this and returns early.
        /// </summary>
        private static Msr msr;

        /// <summary>Карта проведена; дорожки 1, 2 и 3</summary>
        public static event Action<List<string>> CardSlided;

        /// <summary>
        /// Открыть, захватить и включить считыватель с указанным служебным объектом
        /// </summary>
        public static void Activate(string serviceObjectName)
        {
            // Releases any reader that is already claimed, so a second Activate does not leave the
            // first device open.
            Deactivate();

            var explorer = new PosExplorer();
            var device = explorer.GetDevice(DeviceType.Msr, serviceObjectName);
            if (device == null)
            {
                throw new BrarovoException(string.Format("Считыватель магнитных карт \"{0}\" не найден", serviceObjectName));
            }

            msr = (Msr)explorer.CreateInstance(device);
            try
            {
                msr.Open();
                // Claim waits up to 1000 ms for exclusive access; if Open or Claim throws, the
                // half-opened device is closed and the field reset before the exception is
                // rethrown.
                msr.Claim(1000);
            }
            catch
            {
                var failed = msr;
                msr = null;
                try
                {
                    failed.Close();
                }
                catch (PosControlException)
                {
                }
                throw;
            }
            msr.DataEvent += MsrDataEvent;
            msr.ErrorEvent += MsrErrorEvent;
            msr.DeviceEnabled = true;
            msr.DecodeData = true;
            msr.DataEventEnabled = true;
            Log.InfoFormat("Считыватель магнитных карт {0} включён", serviceObjectName);
        }

        /// <summary>
        /// Выключить, освободить и закрыть считыватель
        /// </summary>
        public static void Deactivate()
        {
            if (msr == null)
            {
                return;
            }

            msr.DataEvent -= MsrDataEvent;
            msr.ErrorEvent -= MsrErrorEvent;
            msr.DataEventEnabled = false;
            msr.DeviceEnabled = false;
            msr.Release();
            msr.Close();
            msr = null;
        }

        private static void MsrDataEvent(object sender, DataEventArgs e)
        {
            // UPOS turns DataEventEnabled off after each delivered data event, so it is set again
            // below or only the first swipe would be reported; a track the device did not return
            // becomes an empty string, so the list always has three entries.
            var tracks = new List<string> { ToText(msr.Track1Data), ToText(msr.Track2Data), ToText(msr.Track3Data) };
            // Следующая карта
            msr.DataEventEnabled = true;

            OnCardSlided(tracks);
        }

        private static void MsrErrorEvent(object sender, DeviceErrorEventArgs e)
        {
            Log.WarnFormat("Карта не прочитана: ошибка {0} {1}", e.ErrorCode, e.ErrorCodeExtended);
            // Следующая карта
            msr.DataEventEnabled = true;

            OnCardSlided(new List<string>());
        }

        private static void OnCardSlided(List<string> tracks)
        {
            // Copying the delegate first keeps a handler removed on another thread from turning
            // the field null between the check and the call.
            var handler = CardSlided;
            if (handler != null)
            {
                handler(tracks);
            }
        }

        private static string ToText(byte[] track)
        {
            return track == null ? string.Empty : Encoding.ASCII.GetString(track);
        }
    }
}
