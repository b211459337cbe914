using Brarovo.Data;

namespace Brarovo.Export
{
    /// <summary>
    /// Строка для просмотра и выгрузки: денежный документ (копия его полей)
    /// </summary>
    public class ExternalCashFlowPreviewItem : ExternalCashFlow
    {
    }
}
