using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Скидка по флаеру: флаер предъявляется с визуальным кодом, скидка списывается типом удаления
    /// </summary>
    [DataClass("FlyerDiscountType")]
    public class FlyerDiscountType : DiscountType
    {
        private string visualCode;

        private bool printPrecheque;

        private RemovalType removalType;

        protected FlyerDiscountType()
        {
        }

        public FlyerDiscountType(Guid id)
            : base(id, null)
        {
        }

        public override string TypeName
        {
            get { return "Flyer"; }
        }

        /// <summary>Визуальный код флаера</summary>
        public string VisualCode
        {
            get { return visualCode; }
            set { visualCode = value; }
        }

        /// <summary>Печатать в пречеке</summary>
        public bool PrintPrecheque
        {
            get { return printPrecheque; }
            set { printPrecheque = value; }
        }

        /// <summary>Тип удаления (списания), которым списывается скидка</summary>
        public RemovalType RemovalType
        {
            get { return removalType; }
            set { removalType = value; }
        }
    }
}
