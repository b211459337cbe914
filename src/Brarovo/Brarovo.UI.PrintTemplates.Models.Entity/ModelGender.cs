/*
 * Gender as a single string value for templates.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Пол для печати
    /// </summary>
    [Description("Пол")]
    public class ModelGender
    {
        [Description("Пол")]
        public string Value { get; set; }
    }
}
