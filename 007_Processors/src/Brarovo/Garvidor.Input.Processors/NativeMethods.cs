namespace Brarovo.Input.Processors
{
    /// <summary>
    /// Коды клавиатурных сообщений Windows
    /// </summary>
    internal static class NativeMethods
    {
        public const int WM_KEYDOWN = 0x100;
        public const int WM_CHAR = 0x102;
    }
}
