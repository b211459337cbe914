/*
 * Immutable organization header that PrintForm.AppendHeader prints: organization name, structural
 * unit, warehouse unit and legal-entity details. The values are stored exactly as passed. Unlike
 * PrintTemplateJurPersonSettings, no null is replaced with an empty string here.
 */
namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Шапка печатной формы: организация (юридическое лицо), структурное подразделение и подразделение со складами
    /// </summary>
    public class PrintTemplateHeaderSettings
    {
        private readonly string name;

        private readonly string orgDepartment;

        private readonly string department;

        private readonly PrintTemplateJurPersonSettings jurPersonSettings;

        public PrintTemplateHeaderSettings(string name, string orgDepartment, string department, PrintTemplateJurPersonSettings jurPersonSettings)
        {
            this.name = name;
            this.orgDepartment = orgDepartment;
            this.department = department;
            this.jurPersonSettings = jurPersonSettings;
        }

        /// <summary>
        /// Without legal-entity details, CreateEmpty supplies all-empty values. AppendHeader then
        /// prints no INN/KPP/address line at all, instead of failing on a null settings object.
        /// </summary>
        public PrintTemplateHeaderSettings(string name, string orgDepartment, string department)
            : this(name, orgDepartment, department, PrintTemplateJurPersonSettings.CreateEmpty())
        {
        }

        /// <summary>
        /// Only the company and its details are set, and both unit strings are empty. The printed
        /// form still shows both unit captions, with nothing after them.
        /// </summary>
        public PrintTemplateHeaderSettings(string company, PrintTemplateJurPersonSettings jurPersonSettings)
            : this(company, string.Empty, string.Empty, jurPersonSettings)
        {
        }

        /// <summary>Организация</summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>Структурное подразделение</summary>
        public string OrgDepartment
        {
            get { return orgDepartment; }
        }

        /// <summary>Подразделение с его складами</summary>
        public string Department
        {
            get { return department; }
        }

        /// <summary>Реквизиты юридического лица</summary>
        public PrintTemplateJurPersonSettings JurPersonSettings
        {
            get { return jurPersonSettings; }
        }
    }
}
