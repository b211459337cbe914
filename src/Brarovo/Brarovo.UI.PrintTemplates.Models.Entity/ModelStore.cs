/*
 * Describes a store for print templates. Besides text fields, it links to a department and to a
 * user labelled as the representative supplier, and both stay null until assigned.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Склад для печати
    /// </summary>
    [Description("Склад")]
    public class ModelStore
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Описание")]
        public string Description { get; set; }

        [Description("Код")]
        public string Code { get; set; }

        [Description("Подразделение")]
        public ModelDepartment Department { get; set; }

        [Description("Представляющий поставщик")]
        public ModelUser RepresentativeSupplier { get; set; }
    }
}
