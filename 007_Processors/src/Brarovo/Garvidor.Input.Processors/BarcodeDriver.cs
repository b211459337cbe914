/*
 * Base for barcode sources: subclasses open and close a device and report each scan through
 * OnBarcodeScanned, which raises BarcodeScanned with a source description and the scanned text.
 */
using System.Threading;

namespace Brarovo.Input.Processors.BarcodeDrivers
{
    internal abstract class BarcodeDriver
    {
        public delegate void BarcodeScannedHandler(object sender, string name, string data);

        public delegate void ScanerErrorHandler(object sender, string data);

        private BarcodeScannedHandler barcodeScanned;

        public abstract bool Enabled { get; set; }

        public event BarcodeScannedHandler BarcodeScanned
        {
            add
            {
                BarcodeScannedHandler original;
                // Lock-free subscription: the combined delegate is stored only if no other thread
                // changed the field since it was read, otherwise the loop retries.
                do
                {
                    original = barcodeScanned;
                    var combined = (BarcodeScannedHandler)System.Delegate.Combine(original, value);
                    if (Interlocked.CompareExchange(ref barcodeScanned, combined, original) == original)
                        return;
                } while (true);
            }
            remove
            {
                BarcodeScannedHandler original;
                do
                {
                    original = barcodeScanned;
                    var removed = (BarcodeScannedHandler)System.Delegate.Remove(original, value);
                    if (Interlocked.CompareExchange(ref barcodeScanned, removed, original) == original) return;
                } while (true);
            }
        }

        protected void OnBarcodeScanned(string name, string data)
        {
            // Copying to a local means a concurrent unsubscribe cannot null the field between the
            // check and the call.
            BarcodeScannedHandler handler = barcodeScanned;
            if (handler != null)
                handler(this, name, data);
        }

        public abstract void Open();

        public abstract void Close();
    }
}
