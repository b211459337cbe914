using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Строка внутреннего перемещения: склад строки - получатель, склад "From" - отправитель
    /// </summary>
    [DataClass("ExternalInternalTransferItem")]
    public class ExternalInternalTransferItem : ExternalStoreDocumentItem
    {
        /// <summary>Код склада-отправителя</summary>
        public string StoreCodeFrom { get; set; }

        /// <summary>Склад-отправитель</summary>
        public string StoreNameFrom { get; set; }

        /// <summary>Id подразделения склада-отправителя</summary>
        public string DepartmentIdFrom { get; set; }

        /// <summary>Подразделение склада-отправителя</summary>
        public string DepartmentNameFrom { get; set; }
    }
}
