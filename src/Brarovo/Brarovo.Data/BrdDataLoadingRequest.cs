using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Запрос данных доставки: ревизии гостей и улиц, которые уже есть у клиента
    /// (сервер вернёт изменённые после них; null - все)
    /// </summary>
    [DataClass("BrdDataLoadingRequest")]
    public class BrdDataLoadingRequest
    {
        private int? customersRevision;

        private int? streetsRevision;

        [Obsolete("Although this constructor is public, it is advisable not to call it in C# code, because it is intended for RPC purposes only.")]
        public BrdDataLoadingRequest()
        {
        }

        public BrdDataLoadingRequest(int? customersRevision, int? streetsRevision)
        {
            this.customersRevision = customersRevision;
            this.streetsRevision = streetsRevision;
        }

        public int? CustomersRevision
        {
            get { return customersRevision; }
            set { customersRevision = value; }
        }

        public int? StreetsRevision
        {
            get { return streetsRevision; }
            set { streetsRevision = value; }
        }
    }
}
