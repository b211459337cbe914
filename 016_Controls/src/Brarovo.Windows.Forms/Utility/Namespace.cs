// Пространство имён, которое импортирует BrarovoGrid.cs; из него там ничего не используется,
// но using требует, чтобы оно было.
namespace Brarovo.Windows.Forms.Utility
{
}
