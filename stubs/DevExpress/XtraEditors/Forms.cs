// Stand-in for DevExpress XtraEditors (not served): the form and user-control bases and the message box form.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.LookAndFeel;
using DevExpress.Utils;

namespace DevExpress.XtraEditors
{
    /// <summary>
    /// Empty in this stub, so it adds nothing to Form, whereas DevExpress XtraForm adds skin
    /// painting and a LookAndFeel property.
    /// </summary>
    public class XtraForm : Form
    {
    }

    public class XtraUserControl : UserControl
    {
        public XtraUserControl()
        {
            Appearance = new AppearanceObject();
            LookAndFeel = new UserLookAndFeel();
        }

        public AppearanceObject Appearance { get; private set; }

        public UserLookAndFeel LookAndFeel { get; private set; }

        protected override void OnLoad(EventArgs e)
        {
            Appearance.ApplyTo(this);
            base.OnLoad(e);
        }
    }

    public class XtraMessageBoxArgs
    {
        public XtraMessageBoxArgs(IWin32Window owner, string text, string caption, DialogResult[] buttons, Icon icon, int defaultButtonIndex)
        {
            Owner = owner;
            Text = text;
            Caption = caption;
            Buttons = buttons;
            Icon = icon;
            DefaultButtonIndex = defaultButtonIndex;
        }

        public string Caption { get; set; }
        public string Text { get; set; }
        internal IWin32Window Owner { get; private set; }
        internal DialogResult[] Buttons { get; private set; }
        internal Icon Icon { get; private set; }
        internal int DefaultButtonIndex { get; private set; }
    }

    /// <summary>Окно сообщения: значок, текст и по кнопке SimpleButton на каждый DialogResult.</summary>
    public class XtraMessageBoxForm : XtraForm
    {
        private const int Spacing = 12;

        public XtraMessageBoxForm()
        {
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = false;
            MaximizeBox = false;
            ShowInTaskbar = false;
            KeyPreview = true;
        }

        public DialogResult ShowMessageBoxDialog(XtraMessageBoxArgs message)
        {
            Text = message.Caption;
            var x = Spacing;
            if (message.Icon != null)
            {
                var picture = new PictureBox { Image = message.Icon.ToBitmap(), Location = new Point(Spacing, Spacing), Size = new Size(32, 32) };
                Controls.Add(picture);
                x += 32 + Spacing;
            }
            var maxTextWidth = MaximumSize.Width > 0 ? MaximumSize.Width - x - 2 * Spacing : 600;
            var textSize = TextRenderer.MeasureText(message.Text ?? string.Empty, Font, new Size(maxTextWidth, 0), TextFormatFlags.WordBreak);
            var label = new Label { Text = message.Text, Location = new Point(x, Spacing), Size = textSize };
            Controls.Add(label);

            var buttons = new List<SimpleButton>();
            foreach (var result in message.Buttons)
            {
                // Each caption is the DialogResult enum name as it stands, such as OK or Cancel,
                // and is not localized, whereas DevExpress takes message box button captions from
                // its localizer.
                var button = new SimpleButton { DialogResult = result, Text = result.ToString() };
                Controls.Add(button);
                buttons.Add(button);
            }
            var top = Spacing + Math.Max(textSize.Height, message.Icon != null ? 32 : 0) + Spacing;
            var buttonsWidth = 0;
            foreach (var button in buttons) buttonsWidth += button.Width + 6;
            var width = Math.Max(x + textSize.Width + Spacing, buttonsWidth + 2 * Spacing);
            var left = (width - buttonsWidth) / 2;
            foreach (var button in buttons)
            {
                button.Location = new Point(left, top);
                left += button.Width + 6;
            }
            ClientSize = new Size(width, top + 23 + Spacing);
            var index = message.DefaultButtonIndex;
            if (index >= 0 && index < buttons.Count)
            {
                AcceptButton = buttons[index];
                ActiveControl = buttons[index];
            }
            return message.Owner != null ? ShowDialog(message.Owner) : ShowDialog();
        }
    }
}

namespace DevExpress.XtraEditors.Container
{
    using DevExpress.XtraEditors.Repository;

    /// <summary>Элемент, в ячейках которого правят редакторы своих RepositoryItems.</summary>
    public class EditorContainer : Control
    {
        public EditorContainer()
        {
            RepositoryItems = new RepositoryItemCollection();
        }

        public RepositoryItemCollection RepositoryItems { get; private set; }
    }
}
