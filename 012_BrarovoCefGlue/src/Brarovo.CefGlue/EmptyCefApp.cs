using Xilium.CefGlue;

namespace Brarovo.CefGlue
{
    /// <summary>
    /// Empty <see cref="CefApp"/>
    /// Needed to init <see cref="CefRuntime"/>
    /// </summary>
    public sealed class EmptyCefApp : CefApp
    {
    }
}
