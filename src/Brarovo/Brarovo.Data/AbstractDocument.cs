using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Документ склада сервера: номер, дата, тип, строки, склад и счёт документа
    /// </summary>
    [DataClass("AbstractDocument")]
    public abstract class AbstractDocument
    {
        private Guid id;

        private string documentNumber;

        private DateTime dateIncoming;

        private string comment;

        protected AbstractDocument()
        {
        }

        protected AbstractDocument(Guid id, string documentNumber, DateTime dateIncoming, string comment)
        {
            this.id = id;
            this.documentNumber = documentNumber;
            this.dateIncoming = dateIncoming;
            this.comment = comment;
        }

        public Guid Id
        {
            get { return id; }
        }

        /// <summary>Номер документа</summary>
        public string DocumentNumber
        {
            get { return documentNumber; }
        }

        /// <summary>Дата (учётная) документа</summary>
        public DateTime DateIncoming
        {
            get { return dateIncoming; }
        }

        /// <summary>Комментарий</summary>
        public string Comment
        {
            get { return comment; }
        }

        /// <summary>Концепция документа</summary>
        public Conception Conception { get; set; }

        /// <summary>Тип документа</summary>
        public abstract DocumentType DocumentType { get; }

        /// <summary>Строки документа</summary>
        public abstract IEnumerable<IncomingDocumentItem> DocItems { get; }

        /// <summary>Склад документа (null, если склад задан в строках)</summary>
        public abstract Store DocStore { get; }

        /// <summary>Корреспондирующий счёт документа</summary>
        public abstract Account DocAccount { get; }
    }
}
