// Stand-in for DevExpress Utils.Text and Utils.Helpers (not served): the text painter that strips format tags
// from a display text; Utils.Helpers is only imported by the code.
using System.Text.RegularExpressions;

namespace DevExpress.Utils.Text
{
    public class StringPainter
    {
        private static readonly Regex Tags = new Regex("<[^<>]*>", RegexOptions.Compiled);

        public static StringPainter Default { get; } = new StringPainter();

        /// <summary>Текст без тегов оформления вида &lt;b&gt;, &lt;color=red&gt;.</summary>
        public string RemoveFormat(string text, bool removeTags)
        {
            if (string.IsNullOrEmpty(text) || !removeTags) return text;
            return Tags.Replace(text, string.Empty);
        }
    }
}

namespace DevExpress.Utils.Helpers
{
    internal static class NamespaceMarker
    {
    }
}
