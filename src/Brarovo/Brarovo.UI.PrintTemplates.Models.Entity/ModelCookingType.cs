/*
 * A cooking type with a name and a default-marker flag.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Entity
{
    /// <summary>
    /// Тип приготовления для печати
    /// </summary>
    [Description("Тип приготовления")]
    public class ModelCookingType
    {
        [Description("Название")]
        public string Name { get; set; }

        /// <summary>
        /// Def defaults to false; nothing here keeps only one type marked as default.
        /// </summary>
        [Description("По умолчанию")]
        public bool Def { get; set; }
    }
}
