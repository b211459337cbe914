/*
 * Marks an interface as an extension point that plugins implement. The constructor stores the id,
 * short description, version and long description exactly as passed, and the properties expose
 * them read-only.
 */
using System;

namespace Brarovo.BackApi.Core.Plugin
{
    /// <summary>
    /// Помечает интерфейс точки расширения, который реализуют плагины RMS/BackOffice
    /// </summary>
    [AttributeUsage(AttributeTargets.Interface)]
    public class BrarovoPluginInterfaceAttribute : Attribute
    {
        public string Id { get; private set; }

        public string Description { get; private set; }

        public string Version { get; private set; }

        public string LongDescription { get; private set; }

        /// <summary>
        /// No argument is checked, so null or empty strings are kept as given.
        /// </summary>
        public BrarovoPluginInterfaceAttribute(string id, string description, string version, string longDescription)
        {
            Id = id;
            Description = description;
            Version = version;
            LongDescription = longDescription;
        }
    }
}
