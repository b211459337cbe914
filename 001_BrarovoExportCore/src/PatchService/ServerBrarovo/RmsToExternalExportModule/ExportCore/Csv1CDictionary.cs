/*
 * Static tables that tie each external document type to its CSV column set and to a converter
 * producing rows of the matching preview item type. The header table's initializer runs before the
 * static constructor, which builds one converter per type from it, so both tables have the same
 * keys. The saver reads the columns by property name from those preview items through reflection.
 */
using System.Collections.Generic;
using Brarovo.Data;
using Brarovo.Export;

namespace BrarovoExport.Core
{
    public static class Csv1CDictionary
    {
        /// <summary>
        /// Replacing this table through the public setter does not change converters already built
        /// from it. Production and transformation documents share the ProductionInfo columns.
        /// </summary>
        public static Dictionary<ExternalDocumentType, DocumentPreviewItemInfo[]> DocTypeToHeader { get; set; }
            = new Dictionary<ExternalDocumentType, DocumentPreviewItemInfo[]>
            {
                { ExternalDocumentType.SALES_DOCUMENT, DocumentPreviewItemInfo.SalesInfo },
                { ExternalDocumentType.INCOMING_INVOICE, DocumentPreviewItemInfo.InvoiceInfo },
                { ExternalDocumentType.PRODUCTION_DOCUMENT, DocumentPreviewItemInfo.ProductionInfo },
                { ExternalDocumentType.TRANSFORMATION_DOCUMENT, DocumentPreviewItemInfo.ProductionInfo },
                { ExternalDocumentType.INTERNAL_TRANSFER, DocumentPreviewItemInfo.InternalTransferInfo },
                { ExternalDocumentType.WRITEOFF_DOCUMENT, DocumentPreviewItemInfo.WriteoffInfo },
                { ExternalDocumentType.OUTGOING_INVOICE, DocumentPreviewItemInfo.OutgoingInvoiceInfo },
                { ExternalDocumentType.PROFIT_TAKING_DOCUMENT, DocumentPreviewItemInfo.ProfitTakingInfo },
                { ExternalDocumentType.INCOMING_INVENTORY, DocumentPreviewItemInfo.InventoryInfo },
                { ExternalDocumentType.RETURNED_INVOICE, DocumentPreviewItemInfo.ReturnedInvoiceInfo },
                { ExternalDocumentType.CASH_FLOW, DocumentPreviewItemInfo.CashFlowInfo },
                { ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING, DocumentPreviewItemInfo.TimeSheetInfo },
                { ExternalDocumentType.SESSION_ORDERS, DocumentPreviewItemInfo.SessionOrders },
                { ExternalDocumentType.INCOMING_SERVICE, DocumentPreviewItemInfo.IncomingServiceInfo },
                { ExternalDocumentType.OUTGOING_SERVICE, DocumentPreviewItemInfo.OutgoingServiceInfo },
                { ExternalDocumentType.DISASSEMBLE_DOCUMENT, DocumentPreviewItemInfo.DisassembleDocumentInfo },

            };
        
        /// <summary>
        /// One converter instance per type, shared by all callers. Each Update call on it replaces
        /// the rows that the previous call left in its Csv1CData.
        /// </summary>
        public static Dictionary<ExternalDocumentType, ICsv1CDataConverter> DocTypeToConverter { get; private set; }
 
        /// <summary>
        /// Each line pairs a document type with the preview item class whose property names the
        /// columns refer to.
        /// </summary>
        static Csv1CDictionary()
        {
            DocTypeToConverter = new Dictionary<ExternalDocumentType, ICsv1CDataConverter>();
            
            AddConverterByType<ExternalSaleDocumentPreviewItem>(ExternalDocumentType.SALES_DOCUMENT);
            AddConverterByType<ExternalInvoiceDocumentPreviewItem>(ExternalDocumentType.INCOMING_INVOICE);
            AddConverterByType<ExternalProductionDocumentPreviewItem>(ExternalDocumentType.PRODUCTION_DOCUMENT);
            AddConverterByType<ExternalTransformationDocumentPreviewItem>(ExternalDocumentType.TRANSFORMATION_DOCUMENT);
            AddConverterByType<ExternalInternalTransferPreviewItem>(ExternalDocumentType.INTERNAL_TRANSFER);
            AddConverterByType<ExternalWriteoffPreviewItem>(ExternalDocumentType.WRITEOFF_DOCUMENT);
            AddConverterByType<ExternalOutgoingInvoicePreviewItem>(ExternalDocumentType.OUTGOING_INVOICE);
            AddConverterByType<ExternalProfitTakingPreviewItem>(ExternalDocumentType.PROFIT_TAKING_DOCUMENT);
            AddConverterByType<ExternalInventoryPreviewItem>(ExternalDocumentType.INCOMING_INVENTORY);
            AddConverterByType<ExternalReturnedInvoicePreviewItem>(ExternalDocumentType.RETURNED_INVOICE);
            AddConverterByType<ExternalCashFlowPreviewItem>(ExternalDocumentType.CASH_FLOW);
            AddConverterByType<ExternalEmploeeTimeSheetPreviewItem>(ExternalDocumentType.EMPLOYEE_TIME_ACCOUNTING);
            AddConverterByType<ExternalOrderDocumentPreviewItem>(ExternalDocumentType.SESSION_ORDERS);
            AddConverterByType<ExternalIncomingServiceDocumentPreviewItem>(ExternalDocumentType.INCOMING_SERVICE);
            AddConverterByType<ExternalOutgoingServiceDocumentPreviewItem>(ExternalDocumentType.OUTGOING_SERVICE);
            AddConverterByType<ExternalDisassembleDocumentPreviewItem>(ExternalDocumentType.DISASSEMBLE_DOCUMENT);
            
        }

        /// <summary>
        /// Throws KeyNotFoundException if the type has no header entry, or ArgumentException if it
        /// was added twice. Either one makes the static constructor fail, and the class is then
        /// unusable.
        /// </summary>
        private static void AddConverterByType<T>(ExternalDocumentType type) where T : class
        {
            DocTypeToConverter.Add(type, new Csv1CDataConverter<T>(DocTypeToHeader[type]));
        }
    }
}
