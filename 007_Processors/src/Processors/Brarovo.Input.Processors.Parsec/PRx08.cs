using System.Runtime.InteropServices;

namespace Brarovo.Input.Processors.Parsec
{
    /// <summary>
    /// Функции библиотеки считывателей Parsec prx08.dll (32-разрядная, только Windows)
    /// </summary>
    public static class PRx08
    {
        /// <summary>
        /// Код возврата функций библиотеки
        /// </summary>
        public enum Result
        {
            PR_OK = 0
        }

        /// <summary>Число найденных считывателей</summary>
        [DllImport(ParsecUtil.LibraryName)]
        public static extern int Enumerate();

        [DllImport(ParsecUtil.LibraryName)]
        public static extern Result OpenReader(int dev);

        [DllImport(ParsecUtil.LibraryName)]
        public static extern Result CloseReader(int dev);

        /// <summary>Номер карты числом</summary>
        [DllImport(ParsecUtil.LibraryName)]
        public static extern Result ReadCardNumber(int dev, out ulong number);

        /// <summary>Данные карты: data заполняется length байтами</summary>
        [DllImport(ParsecUtil.LibraryName)]
        public static extern Result ReadCardNumberRaw(int dev, out short dataLen, byte[] data, out short length);
    }
}
