using System;

namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// Бизнес-объект модели печати: тип, по которому шаблон описывает данные (у списка - тип элемента),
    /// и сами данные
    /// </summary>
    public class ModelBusinessObject
    {
        public ModelBusinessObject(Type type, object value)
        {
            Type = type;
            Value = value;
        }

        /// <summary>Тип данных (у списка - тип элемента)</summary>
        public Type Type { get; private set; }

        /// <summary>Данные</summary>
        public object Value { get; private set; }
    }
}
