// Пространство имён, которое подключают провайдеры данных печати (003: ReturnedInvoiceDataProvider,
// SalesInvoiceDataProvider); классов из него они не вызывают, но using требует, чтобы оно было.
namespace Brarovo.Common.Static.StaticProviders
{
}
