using System.Threading.Tasks;

namespace Brarovo.CefGlue
{
    /// <summary>Расширения для Cef.</summary>
    public static class CefExtensions
    {
        /// <summary>
        /// Task returns htlm-сode of page.
        /// </summary>
        public static Task<string> GetSourceAsync(this BrarovoCefWebBrowser browser)
        {
            var visitor = new TaskStringVisitor();
            browser.CurrentFocusedFrame.GetSource(visitor);
            return visitor.Task;
        }
    }
}
