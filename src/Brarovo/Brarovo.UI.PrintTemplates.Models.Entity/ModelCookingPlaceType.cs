/*
 * A cooking place type with name and default cooking times for normal and peak hours.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Тип места приготовления для печати
    /// </summary>
    [Description("Тип места приготовления")]
    public class ModelCookingPlaceType
    {
        [Description("Название")]
        public string Name { get; set; }

        /// <summary>
        /// Times are long milliseconds, while ModelProduct stores cooking time in int minutes: 15
        /// minutes corresponds to 900000 here.
        /// </summary>
        [Description("Время приготовления, мс")]
        public long DefaultCookingTimeMs { get; set; }

        [Description("Время приготовления в часы пик, мс")]
        public long DefaultCookingTimePeakMs { get; set; }
    }
}
