/*
 * A DevExpress text editor that, when DataType is Decimal, filters keystrokes as they are typed
 * and checks the whole text when the field is validated. Rejected input cancels validation and
 * shows a warning box. The wrapper properties only forward to the RepositoryItemBrarovoTextEdit
 * that CreateProperties supplies, so the editor and its settings share one state. The constructor
 * links that settings object back to this editor so a DataType change can clear EditValue.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// Поле ввода текста или числа (<see cref="DataType"/>): у числа проверяются символы и границы, неверный ввод
    /// не принимается с сообщением <see cref="RepositoryItemBrarovoTextEdit.ErrorMessage"/>
    /// </summary>
    public class BrarovoTextEdit : TextEdit
    {
        public BrarovoTextEdit()
        {
            // Without this back link, the settings object cannot clear EditValue when DataType
            // changes while ClearValueOnProprtiesChange is set.
            Properties.OwnerEdit = this;
            KeyPress += OnDecimalKeyPress;
            Validating += OnValidating;
            Enter += (sender, args) =>
            {
                if (Properties.SelectAllOnEnter)
                {
                    // BeginInvoke queues SelectAll to run after the Enter event finishes. Before
                    // the window handle exists, nothing is selected.
                    BeginInvokeSelectAll();
                }
            };
        }

        public new RepositoryItemBrarovoTextEdit Properties
        {
            // The cast holds because CreateProperties returns this type.
            get { return (RepositoryItemBrarovoTextEdit)base.Properties; }
        }

        [DefaultValue(DataType.String)]
        public DataType DataType
        {
            get { return Properties.DataType; }
            set { Properties.DataType = value; }
        }

        public bool AllowNegativNumber
        {
            get { return Properties.AllowNegativNumber; }
            set { Properties.AllowNegativNumber = value; }
        }

        public DefaultBoolean AllowNullInput
        {
            get { return Properties.AllowNullInput; }
            set { Properties.AllowNullInput = value; }
        }

        public decimal MaxDecimalValue
        {
            get { return Properties.MaxDecimalValue; }
            set { Properties.MaxDecimalValue = value; }
        }

        public decimal MinDecimalValue
        {
            get { return Properties.MinDecimalValue; }
            set { Properties.MinDecimalValue = value; }
        }

        public bool SelectAllOnEnter
        {
            get { return Properties.SelectAllOnEnter; }
            set { Properties.SelectAllOnEnter = value; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemBrarovoTextEdit();
        }

        private void BeginInvokeSelectAll()
        {
            if (IsHandleCreated)
            {
                BeginInvoke((Action)SelectAll);
            }
        }

        /// <summary>
        /// В число - только цифры, разделитель дробной части и минус (если разрешён)
        /// </summary>
        private void OnDecimalKeyPress(object sender, KeyPressEventArgs e)
        {
            // Control keys such as Backspace and all digits always pass, and the String type
            // filters nothing.
            if (DataType != DataType.Decimal || char.IsControl(e.KeyChar) || char.IsDigit(e.KeyChar))
            {
                return;
            }
            var separator = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;
            // Setting Handled to true drops the key. With "," as the current decimal separator,
            // '.' is dropped. '-' is kept only when AllowNegativNumber is set, at any position;
            // TryParse checks its placement later.
            e.Handled = !(e.KeyChar == '-' && AllowNegativNumber) && separator.IndexOf(e.KeyChar) < 0;
        }

        /// <summary>
        /// Число должно разбираться и лежать в границах; пустое поле - если оно разрешено
        /// </summary>
        private void OnValidating(object sender, CancelEventArgs e)
        {
            if (DataType != DataType.Decimal)
            {
                return;
            }
            decimal value;
            // Empty text is valid unless AllowNullInput is explicitly False, so Default and True
            // both allow it. Otherwise the bounds are inclusive. For example, with Min 0 and Max
            // 100, "150" fails. "-5" fails when negatives are off, even if Min is -10.
            var valid = string.IsNullOrEmpty(Text)
                ? AllowNullInput != DefaultBoolean.False
                : decimal.TryParse(Text, NumberStyles.Number, CultureInfo.CurrentCulture, out value)
                  && value >= MinDecimalValue && value <= MaxDecimalValue && (AllowNegativNumber || value >= 0);
            if (!valid)
            {
                // Cancel keeps focus in the field. A null caption or message is shown as an empty
                // string.
                e.Cancel = true;
                MessageBox.Show(this, Properties.ErrorMessage ?? string.Empty, Properties.ErrorCaption ?? string.Empty, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }
    }
}
