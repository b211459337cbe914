/*
 * A container (packaging) description: name, quantity per container, weights, the limits on
 * weight, and flags.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Фасовка для печати
    /// </summary>
    [Description("Фасовка")]
    public class ModelContainer
    {
        [Description("Название")]
        public string Name { get; set; }

        /// <summary>
        /// Count is the quantity of the main unit held in one container, as a decimal, so
        /// fractional containers such as 0.5 are allowed.
        /// </summary>
        [Description("Количество в фасовке")]
        public decimal Count { get; set; }

        [Description("Обратный пересчёт")]
        public bool BackwardRecalculation { get; set; }

        /// <summary>
        /// ContainerWeight and FullContainerWeight are stored independently; the code does not
        /// derive one from the other.
        /// </summary>
        [Description("Вес тары")]
        public decimal ContainerWeight { get; set; }

        [Description("Вес с тарой")]
        public decimal FullContainerWeight { get; set; }

        [Description("Максимальный вес")]
        public decimal MaxContainerWeight { get; set; }

        [Description("Минимальный вес")]
        public decimal MinContainerWeight { get; set; }

        [Description("На кассе")]
        public bool UseInFront { get; set; }
    }
}
