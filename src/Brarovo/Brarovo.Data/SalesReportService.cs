using System;
using System.Collections.Generic;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "salesReport": продажи по документам
    /// </summary>
    public class SalesReportService
    {
        private readonly RemoteMethodCaller getSalesByDocumentIdsCaller;

        internal SalesReportService()
        {
            getSalesByDocumentIdsCaller = new RemoteMethodCaller("salesReport", "getSalesByDocumentIds");
            getSalesByDocumentIdsCaller.AddArg("documentIds", typeof(List<Guid>));
        }

        /// <summary>
        /// Продажи продуктов по строкам документов с данными id
        /// </summary>
        public IServiceMethodCall<List<DishSale>> GetSalesByDocumentIds(List<Guid> documentIds)
        {
            return getSalesByDocumentIdsCaller.CreateCall<List<DishSale>>(documentIds);
        }
    }
}
