// Пространство имён, которое подключает ChildWindowsTemplateManager (003); классов из него он не вызывает,
// но using требует, чтобы оно было.
namespace Brarovo.Editors
{
}
