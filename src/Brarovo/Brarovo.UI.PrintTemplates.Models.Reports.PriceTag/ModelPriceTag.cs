using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Reports.PriceTag
{
    /// <summary>
    /// Модель печати отчёта «Ценник»: параметры (Properties) и строки (Items)
    /// </summary>
    public class ModelPriceTag : ModelDocumentBase<ModelPriceTagProperties, ModelPriceTagItem>
    {
        public ModelPriceTag()
            : base(TemplateModelType.PriceTag)
        {
        }
    }
}
