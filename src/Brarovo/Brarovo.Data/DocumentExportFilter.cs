using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Отбор документов для выгрузки: период, типы, склады (по коду) и подразделения (по id)
    /// </summary>
    [DataClass("DocumentExportFilter")]
    public class DocumentExportFilter
    {
        public DocumentExportFilter(DateTime from, DateTime to, bool onlyUnprocessed)
        {
            DateFrom = from;
            DateTo = to;
            OnlyUnprocessed = onlyUnprocessed;
        }

        /// <summary>Начало периода</summary>
        public DateTime DateFrom { get; set; }

        /// <summary>Конец периода (включительно)</summary>
        public DateTime DateTo { get; set; }

        /// <summary>Только не выгруженные документы</summary>
        public bool OnlyUnprocessed { get; set; }

        /// <summary>Типы документов</summary>
        public List<ExternalDocumentType> Types { get; set; }

        /// <summary>Коды складов</summary>
        public List<string> StoreCodesFilter { get; set; }

        /// <summary>Id подразделений; пустой список - без отбора по подразделению</summary>
        public List<string> DepartmentCodesFilter { get; set; }
    }
}
