/*
 * Holds legal-entity details for a form header, built from a User, from a JurPerson with a unit's
 * address and KPP, or empty. Every constructor goes through one private constructor that turns
 * null into an empty string. Readers such as AppendHeader can therefore test with IsNullOrEmpty
 * and concatenate safely.
 */
using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates
{
    /// <summary>
    /// Реквизиты юридического лица в шапке печатной формы: название, ИНН, КПП, адрес
    /// </summary>
    public class PrintTemplateJurPersonSettings
    {
        private readonly string name;

        private readonly string inn;

        private readonly string kpp;

        private readonly string address;

        /// <summary>
        /// This is the only place the fields are set, so none of the four properties ever returns
        /// null.
        /// </summary>
        private PrintTemplateJurPersonSettings(string name, string inn, string kpp, string address)
        {
            this.name = name ?? string.Empty;
            this.inn = inn ?? string.Empty;
            this.kpp = kpp ?? string.Empty;
            this.address = address ?? string.Empty;
        }

        /// <summary>
        /// Реквизиты контрагента - юридического лица
        /// </summary>
        public PrintTemplateJurPersonSettings(User user)
            : this(user.Company, user.TaxpayerIdNumber, null, user.Address)
        {
        }

        /// <summary>
        /// Реквизиты юридического лица с адресом и КПП его подразделения
        /// </summary>
        public PrintTemplateJurPersonSettings(JurPerson jurPerson, string address, string kpp)
            : this(jurPerson.NameLocal, jurPerson.Inn, kpp, address)
        {
        }

        /// <summary>
        /// Returns all four values empty. When such details sit in a header, AppendHeader prints no
        /// detail line. A User-based instance likewise always has an empty KPP, because it passes
        /// null for it.
        /// </summary>
        public static PrintTemplateJurPersonSettings CreateEmpty()
        {
            return new PrintTemplateJurPersonSettings(null, null, null, null);
        }

        public string Name
        {
            get { return name; }
        }

        /// <summary>ИНН</summary>
        public string Inn
        {
            get { return inn; }
        }

        /// <summary>КПП</summary>
        public string Kpp
        {
            get { return kpp; }
        }

        public string Address
        {
            get { return address; }
        }
    }
}
