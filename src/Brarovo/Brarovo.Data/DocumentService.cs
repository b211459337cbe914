/*
 * Wraps the methods of the "documents" server service that read warehouse documents. The
 * constructor builds one RemoteMethodCaller per remote method with its argument names and types.
 * Each public method passes its values to CreateCall and returns an IServiceMethodCall typed to
 * the server's answer. Lookups by id come in two shapes: one DocumentType with a list of ids, or a
 * dictionary that maps each DocumentType to its ids so that several types can be requested in one
 * call.
 */
using System;
using System.Collections.Generic;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "documents": документы склада
    /// </summary>
    public class DocumentService
    {
        /// <summary>
        /// Built once in the constructor and reused for every call.
        /// </summary>
        private readonly RemoteMethodCaller getIncomingDocumentsRecordsByIdsCaller;

        private readonly RemoteMethodCaller getDocumentsRecordsCaller;

        private readonly RemoteMethodCaller getDocumentsByTypesCaller;

        private readonly RemoteMethodCaller getDocumentsItemsCostsCaller;

        private readonly RemoteMethodCaller getDocumentsTransactionsCaller;

        private readonly RemoteMethodCaller getDocumentsCaller;

        /// <summary>
        /// The order of the AddArg calls for each caller must match the order in which the public
        /// method passes its values to CreateCall.
        /// </summary>
        internal DocumentService()
        {
            getIncomingDocumentsRecordsByIdsCaller = new RemoteMethodCaller("documents", "getIncomingDocumentsRecordsByIds");
            // The type comes first and the id list second, the same as in
            // GetIncomingDocumentsRecordsByIds.
            getIncomingDocumentsRecordsByIdsCaller.AddArg("documentType", typeof(DocumentType));
            getIncomingDocumentsRecordsByIdsCaller.AddArg("documentIds", typeof(List<Guid>));
            getDocumentsRecordsCaller = new RemoteMethodCaller("documents", "getDocumentsRecords");
            getDocumentsRecordsCaller.AddArg("dateFrom", typeof(DateTime));
            getDocumentsRecordsCaller.AddArg("dateTo", typeof(DateTime));
            getDocumentsByTypesCaller = new RemoteMethodCaller("documents", "getDocumentsByTypes");
            // A single argument, keyed by DocumentType, which relies on DocumentType values being
            // usable as dictionary keys.
            getDocumentsByTypesCaller.AddArg("documentIds", typeof(Dictionary<DocumentType, List<Guid>>));
            getDocumentsItemsCostsCaller = new RemoteMethodCaller("documents", "getDocumentsItemsCosts");
            // The input is a list of document ids, but the returned dictionary is keyed by row id,
            // so its keys do not match the ids sent.
            getDocumentsItemsCostsCaller.AddArg("documentIds", typeof(List<Guid>));
            getDocumentsTransactionsCaller = new RemoteMethodCaller("documents", "getDocumentsTransactions");
            // Here the result is keyed by document id, unlike the costs call above.
            getDocumentsTransactionsCaller.AddArg("documentIds", typeof(List<Guid>));
            getDocumentsCaller = new RemoteMethodCaller("documents", "getDocuments");
            // Same arguments as getIncomingDocumentsRecordsByIds, but the answer is full documents
            // rather than list records.
            getDocumentsCaller.AddArg("documentType", typeof(DocumentType));
            getDocumentsCaller.AddArg("documentIds", typeof(List<Guid>));
        }

        /// <summary>
        /// Строки списка документов типа documentType с данными id (нет документа - нет строки)
        /// </summary>
        public IServiceMethodCall<List<AbstractDocumentListRecord>> GetIncomingDocumentsRecordsByIds(DocumentType documentType, List<Guid> documentIds)
        {
            return getIncomingDocumentsRecordsByIdsCaller.CreateCall<List<AbstractDocumentListRecord>>(documentType, documentIds);
        }

        /// <summary>
        /// Строки журнала документов с учётной датой в периоде (даты включительно)
        /// </summary>
        public IServiceMethodCall<List<AbstractDocumentListRecord>> GetDocumentsRecords(DateTime dateFrom, DateTime dateTo)
        {
            // Both dates are sent as given; the client does not normalise or check their order.
            return getDocumentsRecordsCaller.CreateCall<List<AbstractDocumentListRecord>>(dateFrom, dateTo);
        }

        /// <summary>
        /// Документы с данными id по типам (нет документа - нет его в списке)
        /// </summary>
        public IServiceMethodCall<Dictionary<DocumentType, List<AbstractDocument>>> GetDocumentsByTypes(Dictionary<DocumentType, List<Guid>> documentIds)
        {
            // The answer is grouped by the same DocumentType keys as the request.
            return getDocumentsByTypesCaller.CreateCall<Dictionary<DocumentType, List<AbstractDocument>>>(documentIds);
        }

        /// <summary>
        /// Себестоимость строк документов: id строки -> себестоимость всей строки
        /// </summary>
        public IServiceMethodCall<Dictionary<Guid, decimal>> GetDocumentsItemsCosts(List<Guid> documentIds)
        {
            return getDocumentsItemsCostsCaller.CreateCall<Dictionary<Guid, decimal>>(documentIds);
        }

        /// <summary>
        /// Проводки документов по складам: id документа -> его проводки
        /// </summary>
        public IServiceMethodCall<Dictionary<Guid, List<StoreTransactionInfo>>> GetDocumentsTransactions(List<Guid> documentIds)
        {
            // A document with no transactions may be missing from the result or map to an empty
            // list, so check for both.
            return getDocumentsTransactionsCaller.CreateCall<Dictionary<Guid, List<StoreTransactionInfo>>>(documentIds);
        }

        /// <summary>
        /// Документы типа documentType с данными id (нет документа - нет его в списке)
        /// </summary>
        public IServiceMethodCall<List<AbstractDocument>> GetDocuments(DocumentType documentType, List<Guid> documentIds)
        {
            return getDocumentsCaller.CreateCall<List<AbstractDocument>>(documentType, documentIds);
        }
    }
}
