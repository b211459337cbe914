using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Пользовательский шаблон печати на сервере: название, упакованный шаблон (Data), его версия, типы моделей
    /// печати, которые он печатает, и кто и когда изменил его последним
    /// </summary>
    [DataClass("TemplateReportItem")]
    public class TemplateReportItem : CachedEntity
    {
        private LocalizableValue name;

        private string data;

        private int version;

        private List<TemplateReportModelType> modelTypes = new List<TemplateReportModelType>();

        private DateTime modified;

        private User userModify;

        protected TemplateReportItem()
        {
        }

        public TemplateReportItem(Guid id, LocalizableValue name, string data, int version)
            : base(id)
        {
            this.name = name;
            this.data = data;
            this.version = version;
        }

        /// <summary>Название</summary>
        public LocalizableValue Name
        {
            get { return name; }
            set { name = value; }
        }

        /// <summary>Название на текущем языке</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
        }

        /// <summary>Упакованный шаблон</summary>
        public string Data
        {
            get { return data; }
            set { data = value; }
        }

        /// <summary>Версия шаблона</summary>
        public int Version
        {
            get { return version; }
            set { version = value; }
        }

        /// <summary>Типы моделей печати шаблона</summary>
        public List<TemplateReportModelType> ModelTypes
        {
            get { return modelTypes; }
            set { modelTypes = value; }
        }

        /// <summary>Когда сервер сохранил последнее изменение</summary>
        public DateTime Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        /// <summary>Пользователь, сохранивший последнее изменение</summary>
        public User UserModify
        {
            get { return userModify; }
            set { userModify = value; }
        }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
