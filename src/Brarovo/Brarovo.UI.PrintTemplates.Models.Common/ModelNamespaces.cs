// Пространства имён моделей печати, которые подключает ConverterToEntity (003); классов из них код не вызывает,
// но using требует, чтобы они были.
namespace Brarovo.UI.PrintTemplates.Models.Enums
{
}

namespace Brarovo.UI.PrintTemplates.Models.Entity.Provider
{
}

namespace Brarovo.UI.PrintTemplates.Models.Entity.Provider.Item
{
}

namespace Brarovo.UI.PrintTemplates.Models.Entity.Provider.Item.Summary
{
}
