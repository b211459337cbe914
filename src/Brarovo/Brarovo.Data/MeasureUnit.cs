using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Единица измерения
    /// </summary>
    [DataClass("MeasureUnit")]
    public class MeasureUnit : CachedEntity
    {
        private LocalizableValue name;

        private LocalizableValue fullName;

        protected MeasureUnit()
        {
        }

        public MeasureUnit(Guid id, string name)
            : base(id)
        {
            this.name = new LocalizableValue(name);
        }

        /// <summary>Краткое название на текущем языке (кг, шт, л)</summary>
        public string NameLocal
        {
            get { return name == null ? null : name.Local; }
        }

        /// <summary>Код по ОКЕИ</summary>
        public string Code { get; set; }

        /// <summary>Полное название (без него - название)</summary>
        public LocalizableValue FullName
        {
            get { return fullName ?? name; }
            set { fullName = value; }
        }

        /// <summary>Основная единица измерения</summary>
        public bool MainUnit { get; set; }

        /// <summary>Системная единица измерения (не редактируется)</summary>
        public bool System { get; set; }

        /// <summary>Системное имя</summary>
        public string SystemName { get; set; }

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
