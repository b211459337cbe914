// Пространство имён, которое импортирует ContextMenuActionArgs (016); из него там ничего не используется,
// но using требует, чтобы оно было.
namespace Brarovo.Framework.UI.Descriptors
{
}
