using System;
using System.ComponentModel;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Models.Common
{
    public static class EnumDescriptionExtensions
    {
        /// <summary>
        /// Описание значения перечисления из его атрибута Description (имя значения, если описания нет)
        /// </summary>
        public static string GetDescriptionAttr(this Enum value)
        {
            var field = value.GetType().GetField(value.ToString());
            var description = field == null ? null : field.GetCustomAttributes(typeof(DescriptionAttribute), false).Cast<DescriptionAttribute>().FirstOrDefault();
            return description != null ? description.Description : value.ToString();
        }
    }
}
