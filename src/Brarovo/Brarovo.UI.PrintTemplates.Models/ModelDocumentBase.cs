using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models
{
    /// <summary>
    /// Модель печати документа или отчёта: шапка (бизнес-объект Properties) и строки (бизнес-объект Items).
    /// Одинаковые имена у всех документов позволяют сделать один шаблон для нескольких типов.
    /// </summary>
    public abstract class ModelDocumentBase<TProperties, TItem> : ModelTemplateBase
        where TProperties : new()
    {
        /// <summary>Имя бизнес-объекта шапки</summary>
        public const string PropertiesName = "Properties";

        /// <summary>Имя бизнес-объекта строк</summary>
        public const string ItemsName = "Items";

        protected ModelDocumentBase(TemplateModelType type)
            : base(type)
        {
            Properties = new TProperties();
            Items = new List<TItem>();
            AddBusinessObject(PropertiesName, typeof(TProperties), Properties);
            AddBusinessObject(ItemsName, typeof(TItem), Items);
        }

        /// <summary>Шапка</summary>
        public TProperties Properties { get; private set; }

        /// <summary>Строки</summary>
        public IList<TItem> Items { get; private set; }
    }
}
