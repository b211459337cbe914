using System;
using System.Drawing;
using System.Linq;
using System.Reflection;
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

        private bool replicatingRms;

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

        /// <summary>Сервер - отдельное предприятие (RMS), данные которого реплицируются на сервер сети</summary>
        public static bool IsReplicatingRms
        {
            get { return INSTANCE != null && INSTANCE.replicatingRms; }
        }

        /// <summary>Юридическое название организации</summary>
        public string LegalName
        {
            get { return legalName; }
        }

        /// <summary>Название компании: корпорация (сеть), без неё - юридическое название</summary>
        public string CompanyName
        {
            get { return corporation != null ? corporation.NameLocal : legalName; }
        }

        /// <summary>Структурное подразделение организации</summary>
        public string OrgDevelopment
        {
            get { return orgDevelopment; }
        }

        /// <summary>Главный бухгалтер</summary>
        public string AccountantName { get; set; }

        /// <summary>Руководитель</summary>
        public string LeaderName { get; set; }

        /// <summary>Юридический адрес</summary>
        public string LegalAddress { get; set; }

        /// <summary>ИНН</summary>
        public string TaxId { get; set; }

        /// <summary>Юридическое лицо организации</summary>
        public JurPerson JurPerson { get; set; }

        /// <summary>Подразделение организации</summary>
        public DepartmentEntity Department { get; set; }

        /// <summary>Значок программы (для окон, которые открываются вне главного окна)</summary>
        public static Icon AppIcon
        {
            get
            {
                var program = Assembly.GetEntryAssembly();
                return program != null ? Icon.ExtractAssociatedIcon(program.Location) : SystemIcons.Application;
            }
        }
    }
}
