/*
 * A corporation with name and description, reached from ModelJurPerson.Corporation.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Корпорация для печати
    /// </summary>
    [Description("Корпорация")]
    public class ModelCorporation
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Описание")]
        public string Description { get; set; }
    }
}
