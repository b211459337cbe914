/*
 * Turns document types into display text: full names come straight from the enum member name,
 * short abbreviations from a fixed lookup table.
 */
using System.Collections.Generic;
using Brarovo.Data;

namespace Brarovo.Common.Localization
{
    /// <summary>
    /// Названия значений на языке пользователя
    /// </summary>
    public static class LocalNameExtensions
    {
        public static string GetLocalName(this ExternalDocumentType type)
        {
            // Returns the enum member name unchanged; no translation happens here.
            return type.ToString();
        }

        public static string GetLocalName(this DocumentType type)
        {
            // For example, DocumentType.INCOMING_INVOICE yields the text INCOMING_INVOICE, while
            // its short name below is ПН.
            return type.ToString();
        }

        /// <summary>Краткие названия типов документов</summary>
        private static readonly Dictionary<DocumentType, string> ShortNames = new Dictionary<DocumentType, string>
        {
            { DocumentType.INCOMING_INVOICE, "ПН" },
            { DocumentType.OUTGOING_INVOICE, "РН" },
            { DocumentType.SALES_DOCUMENT, "АР" },
            { DocumentType.WRITEOFF_DOCUMENT, "АС" },
            { DocumentType.RETURNED_INVOICE, "ВН" },
            { DocumentType.INTERNAL_TRANSFER, "ВП" },
            { DocumentType.PRODUCTION_DOCUMENT, "АП" },
            { DocumentType.TRANSFORMATION_DOCUMENT, "АПр" },
            { DocumentType.INCOMING_INVENTORY, "ИНВ" },
            { DocumentType.INCOMING_SERVICE, "АПУ" },
            { DocumentType.OUTGOING_SERVICE, "АОУ" },
            { DocumentType.DISASSEMBLE_DOCUMENT, "АРз" }
        };

        /// <summary>
        /// Краткое название типа документа на языке пользователя (для колонок и номеров)
        /// </summary>
        public static string GetLocalShortName(this DocumentType type)
        {
            // Plain indexer lookup: a type without an entry in ShortNames throws
            // KeyNotFoundException rather than returning null or a fallback.
            return ShortNames[type];
        }
    }
}
