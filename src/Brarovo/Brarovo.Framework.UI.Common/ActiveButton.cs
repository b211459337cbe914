using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// Кнопка обновления данных, которая выделяется полужирным, когда меняется значение в одном из элементов
    /// <see cref="SubscribedControls"/> (данные на экране устарели), и снимает выделение при нажатии
    /// </summary>
    public class ActiveButton : SimpleButton
    {
        private Control[] subscribedControls;

        private Font regularFont;

        private ActiveButtonType type;

        /// <summary>Назначение кнопки; кнопка без надписи получает надпись по назначению</summary>
        public ActiveButtonType Type
        {
            get { return type; }
            set
            {
                type = value;
                if (string.IsNullOrEmpty(Text))
                {
                    Text = "Обновить";
                }
            }
        }

        /// <summary>Элементы, изменение значения которых делает данные устаревшими</summary>
        public Control[] SubscribedControls
        {
            get { return subscribedControls; }
            set
            {
                subscribedControls = value;
                foreach (var control in value ?? new Control[0])
                {
                    var edit = control as BaseEdit;
                    if (edit != null)
                    {
                        edit.EditValueChanged += OnSubscribedChanged;
                    }
                    else
                    {
                        control.TextChanged += OnSubscribedChanged;
                    }
                }
            }
        }

        /// <summary>Данные на экране устарели: кнопка выделена</summary>
        public bool Highlighted
        {
            get { return regularFont != null; }
        }

        protected override void OnClick(EventArgs e)
        {
            if (regularFont != null)
            {
                Font = regularFont;
                regularFont = null;
            }
            base.OnClick(e);
        }

        private void OnSubscribedChanged(object sender, EventArgs e)
        {
            if (regularFont == null)
            {
                regularFont = Font;
                Font = new Font(Font, FontStyle.Bold);
            }
        }
    }
}
