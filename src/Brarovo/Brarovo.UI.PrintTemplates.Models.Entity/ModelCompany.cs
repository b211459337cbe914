/*
 * Organization data for templates: signatory names, legal address and name, tax id, and links to a
 * legal entity and a department.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Организация для печати
    /// </summary>
    [Description("Организация")]
    public class ModelCompany
    {
        [Description("Главный бухгалтер")]
        public string AccountantName { get; set; }

        [Description("Руководитель")]
        public string LeaderName { get; set; }

        [Description("Юридический адрес")]
        public string LegalAddress { get; set; }

        [Description("Юридическое название")]
        public string LegalName { get; set; }

        [Description("ИНН")]
        public string TaxId { get; set; }

        /// <summary>
        /// JurPerson here and Department.JurPerson are separate references, so a template can reach
        /// two legal-entity objects that need not be the same one.
        /// </summary>
        [Description("Юридическое лицо")]
        public ModelJurPerson JurPerson { get; set; }

        [Description("Подразделение")]
        public ModelDepartment Department { get; set; }
    }
}
