using System;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка документа выгрузки
    /// </summary>
    [DataClass("ExternalDocumentItem")]
    public class ExternalDocumentItem
    {
        /// <summary>Документ строки</summary>
        public ExternalDocument Document { get; set; }

        /// <summary>
        /// Строка для просмотра и выгрузки: экземпляр previewType (производного от типа строки) с полями строки item
        /// документа doc
        /// </summary>
        public static ExternalDocumentItem Create(Type previewType, ExternalDocument doc, ExternalDocumentItem item)
        {
            var preview = (ExternalDocumentItem)Activator.CreateInstance(previewType, true);
            Serializer.FieldsCopy(item, preview);
            preview.Document = doc;
            return preview;
        }
    }
}
