/*
 * Works out which department an export document belongs to, returning either its id or its display
 * name. Both methods use the same order of checks, so the id and the name always come from the
 * same source. Both return an empty string rather than null.
 */
using System.Linq;

namespace Brarovo.Data
{
    /// <summary>
    /// Provides extension methods on ExternalDocument.
    /// </summary>
    public static class ExternalDocumentExtensions
    {
        /// <summary>
        /// Id подразделения документа: своё у денежного документа, заказов смены и табеля, у документа склада -
        /// подразделение склада первой строки (у перемещения - склада-отправителя); пусто, если его нет
        /// </summary>
        public static string GetDepartmentId(this ExternalDocument doc)
        {
            // The chained conditional takes the first type that matches. For example, a cash-flow
            // document whose DepartmentId is null yields an empty string; it does not fall back to
            // the rows.
            var cashFlow = doc as ExternalCashFlow;
            var orders = doc as ExternalOrdersDocument;
            var timeSheet = doc as ExternalEmployeeTimeSheetDocument;
            // A null doc throws here on doc.Items. An empty Items list makes both row variables
            // null, so the result falls to the empty string. The transfer row is checked before
            // the general store row, so a transfer reports its sending side.
            var transferItem = doc.Items.FirstOrDefault() as ExternalInternalTransferItem;
            var storeItem = doc.Items.FirstOrDefault() as ExternalStoreDocumentItem;
            // The ?? turns a null from any branch into an empty string, so the caller never gets
            // null.
            return (cashFlow != null ? cashFlow.DepartmentId
                : orders != null ? orders.DepartmentId
                : timeSheet != null ? timeSheet.DepartmentId
                : transferItem != null ? transferItem.DepartmentIdFrom
                : storeItem != null ? storeItem.DepartmentId : null) ?? string.Empty;
        }

        /// <summary>
        /// Подразделение документа (как <see cref="GetDepartmentId"/>)
        /// </summary>
        public static string GetDepartmentName(this ExternalDocument doc)
        {
            var cashFlow = doc as ExternalCashFlow;
            var orders = doc as ExternalOrdersDocument;
            var timeSheet = doc as ExternalEmployeeTimeSheetDocument;
            var transferItem = doc.Items.FirstOrDefault() as ExternalInternalTransferItem;
            var storeItem = doc.Items.FirstOrDefault() as ExternalStoreDocumentItem;
            // Uses the same order as GetDepartmentId, so for a transfer the name is also taken
            // from the sending side.
            return (cashFlow != null ? cashFlow.DepartmentName
                : orders != null ? orders.DepartmentName
                : timeSheet != null ? timeSheet.DepartmentName
                : transferItem != null ? transferItem.DepartmentNameFrom
                : storeItem != null ? storeItem.DepartmentName : null) ?? string.Empty;
        }
    }
}
