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

        public override string ToString()
        {
            return NameLocal;
        }
    }
}
