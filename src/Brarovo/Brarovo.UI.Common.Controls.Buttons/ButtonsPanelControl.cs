/*
 * A panel that shows eight standard buttons in one row that flows right to left without wrapping.
 * PanelButton.Type sets each button's caption and width from its ButtonType. A screen shows or
 * hides the buttons through the Button* properties and subscribes to the Click* events. Only Save,
 * SaveAndClose, ExitWithoutSave, Ok and Cancel raise a panel event; a screen reaches Close, Apply
 * and Refresh through their Button* properties.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Brarovo.UI.Common.Controls.Buttons
{
    /// <summary>
    /// Панель стандартных кнопок экрана (Сохранить, Сохранить и закрыть, Выйти без сохранения, ОК, Отмена, ...)
    /// справа в ряд; экран показывает нужные (Visible) и подписывается на их события Click*
    /// </summary>
    public class ButtonsPanelControl : XtraUserControl
    {
        /// <summary>Назначение кнопки панели</summary>
        public enum ButtonType
        {
            Apply,
            Cancel,
            Close,
            ExitWithoutSave,
            Ok,
            Refresh,
            Save,
            SaveAndClose,
            /// <summary>
            /// OK has the same value as Ok, so it gets the caption "ОК". It cannot be a second key
            /// in Captions, because a duplicate key would throw when the dictionary is built.
            /// </summary>
            OK = Ok
        }

        /// <summary>
        /// Every ButtonType value must have an entry here, because the PanelButton.Type setter
        /// indexes this dictionary and a missing key throws KeyNotFoundException.
        /// </summary>
        private static readonly Dictionary<ButtonType, string> Captions = new Dictionary<ButtonType, string>
        {
            { ButtonType.Apply, "Применить" },
            { ButtonType.Cancel, "Отмена" },
            { ButtonType.Close, "Закрыть" },
            { ButtonType.ExitWithoutSave, "Выйти без сохранения" },
            { ButtonType.Ok, "ОК" },
            { ButtonType.Refresh, "Обновить" },
            { ButtonType.Save, "Сохранить" },
            { ButtonType.SaveAndClose, "Сохранить и закрыть" }
        };

        /// <summary>
        /// With RightToLeft flow, the first button added is placed at the right edge. WrapContents
        /// false keeps all buttons in one row.
        /// </summary>
        private readonly FlowLayoutPanel panel = new FlowLayoutPanel
        {
            Dock = DockStyle.Fill,
            FlowDirection = FlowDirection.RightToLeft,
            WrapContents = false
        };

        public ButtonsPanelControl()
        {
            // справа налево: последняя добавленная кнопка - левее всех
            ButtonCancel = Add(ButtonType.Cancel, (s, e) => Raise(ClickCancel));
            // The result from left to right is Refresh, Apply, Save, SaveAndClose,
            // ExitWithoutSave, Close, Ok, Cancel.
            ButtonOk = Add(ButtonType.Ok, (s, e) => Raise(ClickOk));
            ButtonClose = Add(ButtonType.Close, (s, e) => { });
            ButtonExitWithoutSave = Add(ButtonType.ExitWithoutSave, (s, e) => Raise(ClickExitWithoutSave));
            ButtonSaveAndClose = Add(ButtonType.SaveAndClose, (s, e) => Raise(ClickSaveAndClose));
            ButtonSave = Add(ButtonType.Save, (s, e) => Raise(ClickSave));
            ButtonApply = Add(ButtonType.Apply, (s, e) => { });
            ButtonRefresh = Add(ButtonType.Refresh, (s, e) => { });
            Controls.Add(panel);
            Size = new Size(600, 32);
        }

        public event EventHandler ClickSave;

        public event EventHandler ClickSaveAndClose;

        public event EventHandler ClickExitWithoutSave;

        public event EventHandler ClickOk;

        public event EventHandler ClickCancel;

        public PanelButton ButtonApply { get; private set; }

        public PanelButton ButtonCancel { get; private set; }

        public PanelButton ButtonClose { get; private set; }

        public PanelButton ButtonExitWithoutSave { get; private set; }

        public PanelButton ButtonOk { get; private set; }

        public PanelButton ButtonRefresh { get; private set; }

        public PanelButton ButtonSave { get; private set; }

        public PanelButton ButtonSaveAndClose { get; private set; }

        private PanelButton Add(ButtonType type, EventHandler click)
        {
            // Type is set before the button is added, so the caption and width are already fixed
            // when it is laid out.
            var button = new PanelButton { Type = type };
            button.Click += click;
            panel.Controls.Add(button);
            return button;
        }

        /// <summary>
        /// Each lambda reads its event field at click time, so handlers subscribed after
        /// construction are still called. With no subscriber, the click is ignored.
        /// </summary>
        private void Raise(EventHandler handler)
        {
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        /// <summary>Кнопка панели; надпись - по назначению</summary>
        public class PanelButton : SimpleButton
        {
            private ButtonType type;

            public ButtonType Type
            {
                get { return type; }
                set
                {
                    type = value;
                    Text = Captions[value];
                    // The width is the measured text plus 20, but never below 90. For example,
                    // text measuring 150 gives 170, and text measuring 40 gives 90. The
                    // measurement uses the Font current at this moment, so a later Font change
                    // does not resize the button.
                    Width = Math.Max(90, TextRenderer.MeasureText(Text, Font).Width + 20);
                }
            }
        }
    }
}
