// Stand-in for Xilium.CefGlue.CefErrorCode (Chromium's network error codes): the ones the stand-in reports in LoadError.
namespace Xilium.CefGlue
{
    /// <summary>Why a load failed.</summary>
    public enum CefErrorCode
    {
        None = 0,
        Failed = -2,
        FileNotFound = -6,
        InvalidUrl = -300,
        UnknownUrlScheme = -302
    }
}
