/*
 * A department: name, description, registration number and its legal entity.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Подразделение для печати
    /// </summary>
    [Description("Подразделение")]
    public class ModelDepartment
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("Описание")]
        public string Description { get; set; }

        /// <summary>
        /// May be null; it is a separate reference from any ModelCompany.JurPerson.
        /// </summary>
        [Description("Юридическое лицо")]
        public ModelJurPerson JurPerson { get; set; }

        [Description("Регистрационный номер")]
        public string RegistrationNumber { get; set; }
    }
}
