using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Число, которое может быть ещё не вычислено (себестоимость), для печати
    /// </summary>
    [Description("Вычисляемое значение")]
    public class ModelEvaluableDecimalValue
    {
        [Description("Вычисляется")]
        public bool IsEvaluable { get; set; }

        [Description("Значение")]
        public decimal Value { get; set; }
    }
}
