/*
 * A conception with code and name, referenced from every document header shown here.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Концепция для печати
    /// </summary>
    [Description("Концепция")]
    public class ModelConception
    {
        [Description("Код")]
        public string Code { get; set; }

        [Description("Название")]
        public string Name { get; set; }
    }
}
