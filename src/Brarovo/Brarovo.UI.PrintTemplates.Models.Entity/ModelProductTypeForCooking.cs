using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Тип продукта для приготовления для печати
    /// </summary>
    [Description("Тип продукта для приготовления")]
    public class ModelProductTypeForCooking
    {
        [Description("Название")]
        public string Name { get; set; }

        [Description("По умолчанию")]
        public bool Def { get; set; }
    }
}
