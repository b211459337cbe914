// Stand-in for Xilium.CefGlue.CefProcessMessage, CefListValue, CefDictionaryValue, CefValue and CefProcessId:
// messages between the browser and render processes (here handed over in memory, see CefBrowser.SendProcessMessage).
using System.Collections.Generic;

namespace Xilium.CefGlue
{
    /// <summary>A CEF process.</summary>
    public enum CefProcessId
    {
        Browser,
        Renderer
    }

    /// <summary>A named message with a list of arguments.</summary>
    public sealed class CefProcessMessage
    {
        private CefProcessMessage(string name)
        {
            Name = name;
            Arguments = new CefListValue();
        }

        public static CefProcessMessage Create(string name)
        {
            return new CefProcessMessage(name);
        }

        public string Name { get; private set; }

        public CefListValue Arguments { get; private set; }
    }

    /// <summary>A list of values.</summary>
    public sealed class CefListValue
    {
        private readonly Dictionary<int, CefDictionaryValue> dictionaries = new Dictionary<int, CefDictionaryValue>();

        public bool SetDictionary(int index, CefDictionaryValue value)
        {
            dictionaries[index] = value;
            return true;
        }

        /// <summary>The dictionary at the index (null if none).</summary>
        public CefDictionaryValue GetDictionary(int index)
        {
            CefDictionaryValue value;
            return dictionaries.TryGetValue(index, out value) ? value : null;
        }
    }

    /// <summary>A dictionary of values.</summary>
    public sealed class CefDictionaryValue
    {
        private readonly Dictionary<string, CefValue> values = new Dictionary<string, CefValue>();

        private CefDictionaryValue()
        {
        }

        public static CefDictionaryValue Create()
        {
            return new CefDictionaryValue();
        }

        public bool SetString(string key, string value)
        {
            values[key] = new CefValue(value);
            return true;
        }

        /// <summary>The value under the key (null if none).</summary>
        public CefValue GetValue(string key)
        {
            CefValue value;
            return values.TryGetValue(key, out value) ? value : null;
        }
    }

    /// <summary>A value.</summary>
    public sealed class CefValue
    {
        private readonly string text;

        internal CefValue(string text)
        {
            this.text = text;
        }

        public string GetString()
        {
            return text;
        }
    }
}
