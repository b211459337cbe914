using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Документ выгрузки во внешнюю систему (1С), как его отдаёт сервер. Документ склада ссылается на документ
    /// сервера (<see cref="RmsDocumentGuid"/>); его строки - <see cref="ExternalDocumentItem"/>.
    /// </summary>
    [DataClass("ExternalDocument")]
    public class ExternalDocument
    {
        private readonly List<ExternalDocumentItem> items = new List<ExternalDocumentItem>();

        /// <summary>Тип документа выгрузки</summary>
        public ExternalDocumentType Type { get; set; }

        /// <summary>Id документа сервера</summary>
        public Guid? RmsDocumentGuid { get; set; }

        /// <summary>Номер</summary>
        public string Number { get; set; }

        /// <summary>Дата документа</summary>
        public DateTime? Date { get; set; }

        /// <summary>Документ уже выгружен (обработан)</summary>
        public bool? Proccessed { get; set; }

        /// <summary>Контрагент документа (поставщик или покупатель)</summary>
        public string CounteragentName { get; set; }

        /// <summary>Строки документа</summary>
        public IList<ExternalDocumentItem> Items
        {
            get { return items; }
        }
    }
}
