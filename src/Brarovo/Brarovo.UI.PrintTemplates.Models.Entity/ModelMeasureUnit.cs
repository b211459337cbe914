/*
 * A measure unit with code, names, and system and main-unit flags.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Единица измерения для печати
    /// </summary>
    [Description("Единица измерения")]
    public class ModelMeasureUnit
    {
        [Description("Код")]
        public string Code { get; set; }

        [Description("Полное название")]
        public string FullName { get; set; }

        /// <summary>
        /// Both flags default to false, so an unset unit reads as neither main nor system.
        /// </summary>
        [Description("Основная единица")]
        public bool IsMainUnit { get; set; }

        [Description("Название")]
        public string Name { get; set; }

        [Description("Системная")]
        public bool IsSystem { get; set; }

        /// <summary>
        /// SystemName is separate from Name and FullName and is null unless it is set.
        /// </summary>
        [Description("Системное имя")]
        public string SystemName { get; set; }
    }
}
