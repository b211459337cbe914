/*
 * Fixed-capacity character buffer used by the barcode drivers: Clear allocates or zeroes Data
 * according to Size, and Add appends until full.
 */
using System;

namespace Brarovo.Input.Processors.BarcodeDrivers
{
    internal sealed class BarcodeBuffer
    {
        public char[] Data { get; private set; }

        public int Length { get; set; }

        public int Size { get; set; }

        public bool Add(char c)
        {
            if (Data != null && Length < Data.Length)
            {
                Data[Length++] = c;
                return true;
            }
            return false;
        }

        public void Clear()
        {
            // Reallocates only when Size changed, so Size must be set before the first Clear.
            if (Data == null || Data.Length != Size)
                Data = new char[Size];
            else
                Array.Clear(Data, 0, Data.Length);

            Length = 0;
        }
    }
}
