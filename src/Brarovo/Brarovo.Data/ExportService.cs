using System.Collections.Generic;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "export": документы для выгрузки во внешние системы
    /// </summary>
    public class ExportService
    {
        private readonly RemoteMethodCaller exportDocumentsCaller;

        internal ExportService()
        {
            exportDocumentsCaller = new RemoteMethodCaller("export", "exportDocuments");
            exportDocumentsCaller.AddArg("filter", typeof(DocumentExportFilter));
        }

        /// <summary>
        /// Документы по отбору (период, типы, склады, только не выгруженные)
        /// </summary>
        public IServiceMethodCall<List<ExternalDocument>> ExportDocuments(DocumentExportFilter filter)
        {
            return exportDocumentsCaller.CreateCall<List<ExternalDocument>>(filter);
        }
    }
}
