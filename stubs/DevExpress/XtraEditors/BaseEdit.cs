// Stand-in for DevExpress XtraEditors (not served): the base of all editors (holds its EditValue, raises
// EditValueChanging/EditValueChanged) and the text editors built on a WinForms TextBox.
using System;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class BaseControl : Control
    {
        private static readonly ToolTipController DefaultToolTips = new ToolTipController();
        private string toolTip;

        public ToolTipController ToolTipController { get; set; }

        public string ToolTip
        {
            get { return toolTip; }
            set
            {
                toolTip = value;
                var controller = ToolTipController ?? DefaultToolTips;
                controller.SetToolTip(this, value);
                // Only the children present at this moment get the text, so controls added later
                // show no tool tip. DevExpress shows the tip over the whole editor.
                foreach (Control child in Controls) controller.SetToolTip(child, value);
            }
        }
    }

    public class BaseStyleControl : BaseControl
    {
        public BaseStyleControl()
        {
            Appearance = new AppearanceObject();
        }

        public AppearanceObject Appearance { get; private set; }
    }

    /// <summary>Редактор значения: хранит EditValue, показывает его текстом по настройкам Properties.</summary>
    public class BaseEdit : BaseControl
    {
        private readonly RepositoryItem properties;
        private object editValue;

        public BaseEdit()
        {
            properties = CreateProperties();
            properties.PropertiesChanged += (s, e) => OnPropertiesChanged();
            Size = new Size(100, 20);
        }

        public event EventHandler EditValueChanged;

        public event ChangingEventHandler EditValueChanging;

        public event CustomDisplayTextEventHandler CustomDisplayText;

        public object EditValue
        {
            get { return editValue; }
            set { SetEditValue(value, true); }
        }

        internal RepositoryItem PropertiesCore
        {
            get { return properties; }
        }

        /// <summary>Настройки редактора; наследник возвращает свой тип.</summary>
        protected virtual RepositoryItem CreateProperties()
        {
            return new RepositoryItem();
        }

        /// <summary>Меняет значение: EditValueChanging (можно отменить или подменить), затем EditValueChanged. False — отменено.</summary>
        internal bool SetEditValue(object value, bool updateDisplay)
        {
            if (Equals(editValue, value))
            {
                if (updateDisplay) UpdateDisplay();
                return true;
            }
            var e = new ChangingEventArgs(editValue, value);
            var changing = EditValueChanging;
            if (changing != null) changing(this, e);
            if (e.Cancel)
            {
                UpdateDisplay();
                return false;
            }
            editValue = e.NewValue;
            if (updateDisplay) UpdateDisplay();
            OnEditValueChanged();
            return true;
        }

        internal virtual void OnEditValueChanged()
        {
            var handler = EditValueChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        /// <summary>Текст значения по настройкам и обработчикам CustomDisplayText.</summary>
        internal string GetDisplayText(object value)
        {
            var e = new CustomDisplayTextEventArgs(value, properties.GetDisplayText(value));
            var handler = CustomDisplayText;
            if (handler != null) handler(this, e);
            return e.DisplayText ?? string.Empty;
        }

        /// <summary>Показывает текущее значение.</summary>
        internal virtual void UpdateDisplay()
        {
            Invalidate();
        }

        internal virtual void OnPropertiesChanged()
        {
            properties.Appearance.ApplyTo(this);
            UpdateDisplay();
        }

        /// <summary>Передаёт клавиатуру и мышь вложенного элемента как свои.</summary>
        internal void ForwardInput(Control inner)
        {
            inner.KeyDown += (s, e) => OnKeyDown(e);
            inner.KeyUp += (s, e) => OnKeyUp(e);
            inner.KeyPress += (s, e) =>
            {
                properties.RaiseKeyPress(this, e);
                if (!e.Handled) OnKeyPress(e);
            };
            inner.MouseDown += (s, e) => OnMouseDown(DXMouseEventArgs.From(Translate(inner, e)));
            inner.MouseUp += (s, e) => OnMouseUp(DXMouseEventArgs.From(Translate(inner, e)));
            inner.DoubleClick += (s, e) => OnDoubleClick(e);
            inner.GotFocus += (s, e) => OnGotFocus(e);
            inner.LostFocus += (s, e) => OnLostFocus(e);
        }

        private MouseEventArgs Translate(Control inner, MouseEventArgs e)
        {
            var p = PointToClient(inner.PointToScreen(e.Location));
            return new MouseEventArgs(e.Button, e.Clicks, p.X, p.Y, e.Delta);
        }
    }

    public class TextEdit : BaseEdit
    {
        private readonly TextBox textBox;
        private bool showingValue;
        private bool showingNullText;

        public TextEdit()
        {
            textBox = new TextBox { Dock = DockStyle.Fill, BorderStyle = BorderStyle.FixedSingle };
            textBox.TextChanged += (s, e) => OnInnerTextChanged();
            textBox.Enter += (s, e) => { if (showingNullText) ShowText(string.Empty); };
            textBox.Leave += (s, e) => UpdateDisplay();
            textBox.KeyDown += (s, e) => { if (e.KeyCode == Keys.Enter && Properties.ValidateOnEnterKey) UpdateDisplay(); };
            ForwardInput(textBox);
            Controls.Add(textBox);
            OnPropertiesChanged();
        }

        public new RepositoryItemTextEdit Properties
        {
            get { return (RepositoryItemTextEdit)PropertiesCore; }
        }

        /// <summary>Введённый текст; присвоение разбирается в EditValue.</summary>
        public override string Text
        {
            get { return showingNullText ? string.Empty : textBox.Text; }
            set { textBox.Text = value ?? string.Empty; }
        }

        internal TextBox TextBox
        {
            get { return textBox; }
        }

        public void SelectAll()
        {
            textBox.SelectAll();
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemTextEdit();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (!textBox.Focused && textBox.Visible) textBox.Focus();
        }

        internal override void UpdateDisplay()
        {
            if (textBox == null) return;
            var value = EditValue;
            var empty = value == null || value is DBNull;
            showingNullText = empty && !textBox.Focused && !string.IsNullOrEmpty(Properties.NullText);
            ShowText(empty && !showingNullText ? string.Empty : GetDisplayText(value));
            textBox.ForeColor = showingNullText ? SystemColors.GrayText : ForeColor;
        }

        internal override void OnPropertiesChanged()
        {
            if (textBox == null) return;
            var p = Properties;
            var a = p.Appearance;
            if (a.Options.UseBackColor) textBox.BackColor = a.BackColor;
            if (a.Options.UseFont) textBox.Font = a.Font;
            if (a.Options.UseForeColor) ForeColor = a.ForeColor;
            textBox.TextAlign = a.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right
                : a.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center : HorizontalAlignment.Left;
            // A MaxLength of zero or less falls back to the TextBox limit of 32767 characters. In
            // DevExpress, zero means no limit.
            textBox.MaxLength = p.MaxLength > 0 ? p.MaxLength : 32767;
            textBox.BorderStyle = p.BorderStyle == BorderStyles.NoBorder ? BorderStyle.None : BorderStyle.FixedSingle;
            var buttons = p as RepositoryItemButtonEdit;
            var style = buttons == null ? TextEditStyles.Standard : buttons.TextEditStyle;
            // HideTextEditor и DisableTextEditor: текст значения виден, но не правится (щелчок открывает список)
            textBox.ReadOnly = p.ReadOnly || style != TextEditStyles.Standard;
            UpdateDisplay();
        }

        /// <summary>Текст правят: годный текст становится значением, отменённое значение возвращает прежний текст.</summary>
        private void OnInnerTextChanged()
        {
            if (!showingValue)
            {
                showingNullText = false;
                object value;
                if (Properties.TryParse(textBox.Text, out value)) SetEditValue(value, false);
            }
            OnTextChanged(EventArgs.Empty);
        }

        private void ShowText(string text)
        {
            if (textBox.Text == text) return;
            showingValue = true;
            try
            {
                textBox.Text = text;
                textBox.SelectionStart = text.Length;
            }
            finally
            {
                showingValue = false;
            }
        }
    }

    public class MemoEdit : TextEdit
    {
        public MemoEdit()
        {
            TextBox.Multiline = true;
            TextBox.AcceptsReturn = true;
            TextBox.ScrollBars = ScrollBars.Vertical;
            TextBox.Dock = DockStyle.None;
        }

        public new RepositoryItemMemoEdit Properties
        {
            get { return (RepositoryItemMemoEdit)PropertiesCore; }
        }

        public string[] Lines
        {
            get { return TextBox.Lines; }
            set { Text = value == null ? string.Empty : string.Join(Environment.NewLine, value); }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemMemoEdit();
        }

        /// <summary>Многострочный TextBox занимает всю площадь (Mono не растягивает его по Dock.Fill).</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (TextBox != null) TextBox.Bounds = ClientRectangle;
        }
    }

    /// <summary>Текстовый редактор с кнопками справа (Properties.Buttons), нажатие — ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private Panel buttonsPanel;

        public ButtonEdit()
        {
            buttonsPanel = new Panel { Dock = DockStyle.Right, Width = 0 };
            Controls.Add(buttonsPanel);
            TextBox.BringToFront();
            OnPropertiesChanged();
        }

        public event ButtonPressedEventHandler ButtonClick;

        public new RepositoryItemButtonEdit Properties
        {
            get { return (RepositoryItemButtonEdit)PropertiesCore; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemButtonEdit();
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (buttonsPanel == null) return;
            buttonsPanel.Controls.Clear();
            var x = 0;
            foreach (EditorButton editorButton in Properties.Buttons)
            {
                if (!editorButton.Visible) continue;
                var pressed = editorButton;
                // Each visible button is a fixed 18-pixel-wide box that shows only its Glyph text,
                // and its Kind is not drawn. DevExpress paints the symbol of the button's Kind,
                // such as an ellipsis, arrow or spin, in the current style, and honours the
                // button's own width.
                var button = new GlyphButton(editorButton.Glyph) { Location = new Point(x, 0), Size = new Size(18, Height) };
                button.Click += (s, e) => OnButtonClick(pressed);
                buttonsPanel.Controls.Add(button);
                x += button.Width;
            }
            buttonsPanel.Width = x;
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            if (buttonsPanel == null) return;
            foreach (Control button in buttonsPanel.Controls) button.Height = Height;
        }

        /// <summary>Кнопка редактора: рамка кнопки и знак её вида.</summary>
        private sealed class GlyphButton : Control
        {
            private bool pressed;

            public GlyphButton(string glyph)
            {
                Text = glyph;
                SetStyle(ControlStyles.Selectable, false);
                SetStyle(ControlStyles.ResizeRedraw | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                pressed = true;
                Invalidate();
                base.OnMouseDown(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                pressed = false;
                Invalidate();
                base.OnMouseUp(e);
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                ControlPaint.DrawButton(e.Graphics, ClientRectangle, pressed ? ButtonState.Pushed : ButtonState.Normal);
                TextRenderer.DrawText(e.Graphics, Text, Font, ClientRectangle, Enabled ? ForeColor : SystemColors.GrayText,
                    TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
        }

        /// <summary>Нажата кнопка редактора.</summary>
        internal virtual void OnButtonClick(EditorButton button)
        {
            var handler = ButtonClick;
            if (handler != null) handler(this, new ButtonPressedEventArgs(button));
        }
    }

    public class SpinEdit : ButtonEdit
    {
        public SpinEdit()
        {
            EditValue = 0m;
            TextBox.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Up) Spin(1);
                else if (e.KeyCode == Keys.Down) Spin(-1);
            };
        }

        public new RepositoryItemSpinEdit Properties
        {
            get { return (RepositoryItemSpinEdit)PropertiesCore; }
        }

        public decimal Value
        {
            get { return EditValue == null || EditValue is DBNull ? 0m : Convert.ToDecimal(EditValue); }
            set { EditValue = Properties.Clamp(value); }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemSpinEdit();
        }

        internal override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.SpinUp) Spin(1);
            else if (button.Kind == ButtonPredefines.SpinDown) Spin(-1);
            else base.OnButtonClick(button);
        }

        private void Spin(int step)
        {
            // This steps by exactly one through Value, whose setter passes the result through
            // Properties.Clamp. DevExpress steps by Properties.Increment.
            if (!Properties.ReadOnly) Value += step;
        }
    }

    /// <summary>Что печатает ячейка: её значение и текст.</summary>
    public class PrintCellHelperInfo
    {
        internal PrintCellHelperInfo(object editValue, string displayText)
        {
            EditValue = editValue;
            DisplayText = displayText;
        }

        internal object EditValue { get; private set; }
        internal string DisplayText { get; private set; }
    }
}
