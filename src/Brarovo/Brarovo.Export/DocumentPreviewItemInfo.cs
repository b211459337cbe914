/*
 * Describes grid and export columns: each instance binds a row property name to a header and a
 * value format. Small private column groups are defined first, and Columns concatenates them into
 * the public per-document-type sets, so editing a group once changes every set that includes it.
 * The cash flow and time sheet sets are written out directly because their rows use different
 * field names.
 */
using System.Linq;

namespace Brarovo.Export
{
    /// <summary>
    /// Колонка просмотра и выгрузки документов: свойство строки (FieldName), заголовок и вид значения.
    /// Наборы колонок - по типам документов выгрузки.
    /// </summary>
    public class DocumentPreviewItemInfo
    {
        /// <summary>
        /// The private groups must stay declared above the public sets. Static initializers run in
        /// textual order, and a group that is still null when Columns reads it makes SelectMany
        /// throw.
        /// </summary>
        private static readonly DocumentPreviewItemInfo[] Document =
        {
            new DocumentPreviewItemInfo("DocumentNumber", "Номер документа"),
            new DocumentPreviewItemInfo("DocumentDate", "Дата документа", GridType.Date)
        };

        /// <summary>
        /// Supplier and Buyer bind the same CounteragentName property and differ only in the
        /// header.
        /// </summary>
        private static readonly DocumentPreviewItemInfo[] Supplier = { new DocumentPreviewItemInfo("CounteragentName", "Поставщик") };

        private static readonly DocumentPreviewItemInfo[] Buyer = { new DocumentPreviewItemInfo("CounteragentName", "Покупатель") };

        /// <summary>
        /// SessionNumber and CashRegisterNumber match properties of the profit-taking and order
        /// preview rows, which read them from their documents.
        /// </summary>
        private static readonly DocumentPreviewItemInfo[] Session =
        {
            new DocumentPreviewItemInfo("SessionNumber", "Номер смены"),
            new DocumentPreviewItemInfo("CashRegisterNumber", "Номер кассы")
        };

        private static readonly DocumentPreviewItemInfo[] Store =
        {
            new DocumentPreviewItemInfo("StoreCode", "Код склада"),
            new DocumentPreviewItemInfo("StoreName", "Склад"),
            new DocumentPreviewItemInfo("DepartmentName", "Подразделение")
        };

        private static readonly DocumentPreviewItemInfo[] Product =
        {
            new DocumentPreviewItemInfo("ProductName", "Продукт"),
            new DocumentPreviewItemInfo("Amount", "Количество", GridType.MoneyAccurate),
            new DocumentPreviewItemInfo("Sum", "Сумма", GridType.Money)
        };

        private static readonly DocumentPreviewItemInfo[] Nds =
        {
            new DocumentPreviewItemInfo("NdsPercent", "Ставка НДС, %"),
            new DocumentPreviewItemInfo("NdsSum", "Сумма НДС", GridType.Money)
        };

        /// <summary>
        /// Columns keeps the argument order, so this set has 2 + 3 + 3 + 2 = 10 columns: document,
        /// store, product, then VAT.
        /// </summary>
        public static readonly DocumentPreviewItemInfo[] SalesInfo = Columns(Document, Store, Product, Nds);

        public static readonly DocumentPreviewItemInfo[] InvoiceInfo = Columns(Document, Supplier, Store, Product, Nds);

        public static readonly DocumentPreviewItemInfo[] ProductionInfo = Columns(Document, Store, Product);

        /// <summary>
        /// A transfer has two stores, so six sender and receiver columns replace the single-store
        /// group. The receiver columns reuse the StoreCode, StoreName and DepartmentName names from
        /// the common group.
        /// </summary>
        public static readonly DocumentPreviewItemInfo[] InternalTransferInfo = Columns(Document, new[]
        {
            new DocumentPreviewItemInfo("StoreCodeFrom", "Код склада-отправителя"),
            new DocumentPreviewItemInfo("StoreNameFrom", "Склад-отправитель"),
            new DocumentPreviewItemInfo("DepartmentNameFrom", "Подразделение-отправитель"),
            new DocumentPreviewItemInfo("StoreCode", "Код склада-получателя"),
            new DocumentPreviewItemInfo("StoreName", "Склад-получатель"),
            new DocumentPreviewItemInfo("DepartmentName", "Подразделение-получатель")
        }, Product);

        public static readonly DocumentPreviewItemInfo[] WriteoffInfo = Columns(Document, Store, Product);

        public static readonly DocumentPreviewItemInfo[] OutgoingInvoiceInfo = Columns(Document, Buyer, Store, Product, Nds);

        public static readonly DocumentPreviewItemInfo[] ProfitTakingInfo = Columns(Document, Session, Store, Product, Nds);

        /// <summary>
        /// Uses the same ProductName, Amount and Sum properties as the product group, but the
        /// headers read a positive amount as a surplus and a negative one as a shortage.
        /// </summary>
        public static readonly DocumentPreviewItemInfo[] InventoryInfo = Columns(Document, Store, new[]
        {
            new DocumentPreviewItemInfo("ProductName", "Продукт"),
            new DocumentPreviewItemInfo("Amount", "Излишек (+) / недостача (-)", GridType.MoneyAccurate),
            new DocumentPreviewItemInfo("Sum", "Сумма расхождения", GridType.Money)
        });

        public static readonly DocumentPreviewItemInfo[] ReturnedInvoiceInfo = Columns(Document, Supplier, Store, Product, Nds);

        /// <summary>
        /// Written out in full because cash flow rows use Number and Date rather than
        /// DocumentNumber and DocumentDate; the date is shown without seconds.
        /// </summary>
        public static readonly DocumentPreviewItemInfo[] CashFlowInfo =
        {
            new DocumentPreviewItemInfo("Number", "Номер документа"),
            new DocumentPreviewItemInfo("Date", "Дата", GridType.DateNoSeconds),
            new DocumentPreviewItemInfo("DepartmentName", "Подразделение"),
            new DocumentPreviewItemInfo("CashFlowCategory", "Статья движения денежных средств"),
            new DocumentPreviewItemInfo("Sum", "Сумма", GridType.Money),
            new DocumentPreviewItemInfo("Comment", "Комментарий")
        };

        /// <summary>
        /// Matches the time sheet preview row, whose DocumentNumber, DocumentDate and
        /// DepartmentName come from its document. Hours is formatted with the two-decimal Money
        /// type.
        /// </summary>
        public static readonly DocumentPreviewItemInfo[] TimeSheetInfo =
        {
            new DocumentPreviewItemInfo("DocumentNumber", "Номер табеля"),
            new DocumentPreviewItemInfo("DocumentDate", "По дату", GridType.DateNoTime),
            new DocumentPreviewItemInfo("DepartmentName", "Подразделение"),
            new DocumentPreviewItemInfo("EmployeeName", "Сотрудник"),
            new DocumentPreviewItemInfo("Hours", "Отработано часов", GridType.Money)
        };

        /// <summary>
        /// Here DepartmentName comes after the session columns, and the row reads it from the
        /// orders document.
        /// </summary>
        public static readonly DocumentPreviewItemInfo[] SessionOrders = Columns(Document, Session, new[]
        {
            new DocumentPreviewItemInfo("DepartmentName", "Подразделение"),
            new DocumentPreviewItemInfo("OrderNumber", "Номер заказа"),
            new DocumentPreviewItemInfo("ProductName", "Блюдо"),
            new DocumentPreviewItemInfo("Amount", "Количество", GridType.MoneyAccurate),
            new DocumentPreviewItemInfo("DishSum", "Сумма без скидки", GridType.Money),
            new DocumentPreviewItemInfo("DishSumAfterDiscount", "Сумма со скидкой", GridType.Money),
            new DocumentPreviewItemInfo("NdsSum", "Сумма НДС", GridType.Money)
        });

        public static readonly DocumentPreviewItemInfo[] IncomingServiceInfo = Columns(Document, Supplier, Store, Product, Nds);

        public static readonly DocumentPreviewItemInfo[] OutgoingServiceInfo = Columns(Document, Buyer, Store, Product, Nds);

        public static readonly DocumentPreviewItemInfo[] DisassembleDocumentInfo = Columns(Document, Store, Product);

        /// <summary>
        /// Type defaults to Text, so a column given only a property name and a header shows its
        /// value as is.
        /// </summary>
        public DocumentPreviewItemInfo(string fieldName, string name, GridType type = GridType.Text)
        {
            FieldName = fieldName;
            Name = name;
            Type = type;
        }

        /// <summary>Свойство строки</summary>
        public string FieldName { get; private set; }

        /// <summary>Заголовок колонки</summary>
        public string Name { get; private set; }

        /// <summary>Вид значения</summary>
        public GridType Type { get; private set; }

        /// <summary>
        /// Flattens the groups into a new array in argument order. The column objects themselves
        /// are the same instances in every set that includes a group, and their properties are
        /// assigned only in the constructor.
        /// </summary>
        private static DocumentPreviewItemInfo[] Columns(params DocumentPreviewItemInfo[][] parts)
        {
            return parts.SelectMany(part => part).ToArray();
        }
    }
}
