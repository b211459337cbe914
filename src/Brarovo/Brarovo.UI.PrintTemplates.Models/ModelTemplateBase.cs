using System;
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models
{
    /// <summary>
    /// Модель печати: тип, версия и бизнес-объекты, которые регистрирует наследник
    /// </summary>
    public abstract class ModelTemplateBase : IModelTemplate
    {
        /// <summary>Версия моделей печати</summary>
        private const int ModelVersion = 1;

        private readonly Dictionary<string, ModelBusinessObject> businessObjects = new Dictionary<string, ModelBusinessObject>();

        protected ModelTemplateBase(TemplateModelType type)
        {
            Type = type;
        }

        public TemplateModelType Type { get; private set; }

        public int Version
        {
            get { return ModelVersion; }
        }

        public IDictionary<string, ModelBusinessObject> BusinessObjects
        {
            get { return businessObjects; }
        }

        /// <summary>
        /// Зарегистрировать бизнес-объект: данные value, описываемые типом type (у списка - тип элемента)
        /// </summary>
        protected void AddBusinessObject(string name, Type type, object value)
        {
            businessObjects.Add(name, new ModelBusinessObject(type, value));
        }

        /// <summary>Название типа модели</summary>
        public override string ToString()
        {
            return Type.GetDescriptionAttr();
        }
    }
}
