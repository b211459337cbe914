/*
 * Turns a list of external documents into the rows and per-document counts of one Csv1CData whose
 * columns are fixed at construction. Each Update call replaces the rows and counts left by the
 * previous call.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.Export;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Common.Extensions;

namespace BrarovoExport.Core
{
    public class Csv1CDataConverter<T> : ICsv1CDataConverter
    {
        public Csv1CDataConverter(DocumentPreviewItemInfo[] infoArray)
        {
            Csv1CData = new Csv1CData(infoArray.ToList());
        }

        public Csv1CData Csv1CData { get; private set; }

        public System.Type Type
        {
            get { return typeof(T); }
        }

        public void Update(List<ExternalDocument> docs)
        {
            // Records is rebuilt as List<T> because the saver takes the record type from this
            // list's generic argument when it reads column values.
            Csv1CData.Records = new List<T>();
            Csv1CData.DocsInfo.Clear();
            foreach (var doc in docs)
            {
                // Cash-flow documents are copied field by field into a preview item whatever T is,
                // so T must accept that item type or the Add throws.
                if (doc is ExternalCashFlow)
                {
                    var prevItem = new ExternalCashFlowPreviewItem();
                    Serializer.FieldsCopy((ExternalCashFlow)doc, prevItem);
                    Csv1CData.Records.Add(prevItem);
                    //для денежных расходов строки считаем 1, так как других строк там нет
                    Csv1CData.DocsInfo.Add(new ExternalDocInfo(doc.RmsDocumentGuid.GetValueOrFakeDefault(), 1));
                    continue;
                }
                // When T is itself a document type, the whole document is one row. Otherwise each
                // item becomes its own row: a document with 3 items adds 3 rows and records a
                // count of 3.
                if (typeof(T).IsSubclassOf(typeof(ExternalDocument)))
                {
                    object obj = doc;
                    Csv1CData.Records.Add((T)obj);
                    Csv1CData.DocsInfo.Add(new ExternalDocInfo(doc.RmsDocumentGuid.GetValueOrFakeDefault(), 1));
                    continue;
                }
                foreach (var item in doc.Items)
                {
                    var t = (T)(object)ExternalDocumentItem.Create(typeof (T), doc, item);
                    Csv1CData.Records.Add(t);
                }
                // A document with no items adds no rows but is still recorded, with a count of 0.
                Csv1CData.DocsInfo.Add(new ExternalDocInfo(doc.RmsDocumentGuid.GetValueOrFakeDefault(), doc.Items.Count));
            }
        }
    }
}
