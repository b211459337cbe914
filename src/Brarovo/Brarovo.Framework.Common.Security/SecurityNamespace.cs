// Пространство имён средств безопасности клиента. Классов из него код пока не вызывает, но файлы подключают его
// (using Brarovo.Framework.Common.Security), поэтому оно объявлено.
namespace Brarovo.Framework.Common.Security
{
}
