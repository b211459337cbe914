using DevExpress.Utils;
using DevExpress.XtraEditors.Repository;

namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// Настройки <see cref="BrarovoTextEdit"/>: тип вводимого значения, границы числа и сообщение о неверном вводе
    /// </summary>
    public class RepositoryItemBrarovoTextEdit : RepositoryItemTextEdit
    {
        private DataType dataType;

        public RepositoryItemBrarovoTextEdit()
        {
            AllowNegativNumber = true;
            MaxDecimalValue = decimal.MaxValue;
            MinDecimalValue = decimal.MinValue;
        }

        /// <summary>Тип вводимого значения</summary>
        public DataType DataType
        {
            get { return dataType; }
            set
            {
                if (dataType != value && ClearValueOnProprtiesChange && OwnerEdit != null)
                {
                    OwnerEdit.EditValue = null;
                }
                dataType = value;
            }
        }

        /// <summary>Можно вводить отрицательные числа</summary>
        public bool AllowNegativNumber { get; set; }

        /// <summary>Можно оставить поле пустым</summary>
        public DefaultBoolean AllowNullInput { get; set; }

        /// <summary>Стирать значение при смене типа значения</summary>
        public bool ClearValueOnProprtiesChange { get; set; }

        /// <summary>Наибольшее число</summary>
        public decimal MaxDecimalValue { get; set; }

        /// <summary>Наименьшее число</summary>
        public decimal MinDecimalValue { get; set; }

        /// <summary>Выделять весь текст при входе в поле</summary>
        public bool SelectAllOnEnter { get; set; }

        /// <summary>Заголовок сообщения о неверном вводе</summary>
        public string ErrorCaption { get; set; }

        /// <summary>Текст сообщения о неверном вводе</summary>
        public string ErrorMessage { get; set; }

        internal BrarovoTextEdit OwnerEdit { get; set; }
    }
}
