using System;
using System.Linq;
using Brarovo.Data;
using Brarovo.Framework.Data;

namespace Brarovo.Common
{
    /// <summary>
    /// Настройки организации на сервере (одна на сервер): юридическое название, подразделение, корпорация
    /// </summary>
    [DataClass("CompanySetup")]
    public class CompanySetup : CachedEntity
    {
        private string legalName;

        private string orgDevelopment;

        private CorporatedEntity corporation;

        protected CompanySetup()
        {
        }

        public CompanySetup(Guid id, string legalName, string orgDevelopment, CorporatedEntity corporation)
            : base(id)
        {
            this.legalName = legalName;
            this.orgDevelopment = orgDevelopment;
            this.corporation = corporation;
        }

        /// <summary>Настройки организации из кэша сущностей сервера</summary>
        public static CompanySetup INSTANCE
        {
            get { return EntityManager.INSTANCE.GetAll<CompanySetup>().FirstOrDefault(); }
        }

        /// <summary>Корпорация (вершина структуры подразделений)</summary>
        public static CorporatedEntity Corporation
        {
            get { return INSTANCE.corporation; }
        }

        /// <summary>Юридическое название организации</summary>
        public string LegalName
        {
            get { return legalName; }
        }

        /// <summary>Структурное подразделение организации</summary>
        public string OrgDevelopment
        {
            get { return orgDevelopment; }
        }
    }
}
