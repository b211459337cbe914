using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка списка документов сервера
    /// </summary>
    [DataClass("AbstractDocumentListRecord")]
    public abstract class AbstractDocumentListRecord
    {
        /// <summary>Id документа</summary>
        public Guid? DocumentID { get; set; }

        /// <summary>Тип документа</summary>
        public DocumentType Type { get; set; }

        /// <summary>Номер</summary>
        public string Number { get; set; }

        /// <summary>Дата документа</summary>
        public DateTime? Date { get; set; }

        /// <summary>Создан</summary>
        public DateTime? DateCreated { get; set; }

        /// <summary>Изменён</summary>
        public DateTime? DateModified { get; set; }

        /// <summary>Проведён</summary>
        public bool Processed { get; set; }

        /// <summary>Комментарий</summary>
        public string Comment { get; set; }

        /// <summary>Склады документа</summary>
        public IEnumerable<Store> StoresList { get; set; }

        /// <summary>Подразделения документа через запятую</summary>
        public string DepartmentsString { get; set; }

        /// <summary>Приходная накладная, к которой относится документ (для возвратной накладной), как её показывают в списке</summary>
        public string IncomingInvoiceCaptionString { get; set; }
    }
}
