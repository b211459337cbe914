// Пространство имён, которое подключает SalesInvoiceDataProvider (003); классов из него он не вызывает,
// но using требует, чтобы оно было.
namespace Brarovo.Framework.Primitives
{
}
