// Stand-in for DevExpress XtraEditors (not served): the check box / radio button editor and the radio group,
// built on WinForms CheckBox and RadioButton.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    /// <summary>Флажок (или переключатель при CheckStyle = Radio); EditValue — bool.</summary>
    public class CheckEdit : BaseEdit
    {
        private ButtonBase box;
        private CheckStyles boxStyle;

        public CheckEdit()
        {
            Size = new Size(75, 19);
            EditValue = false;
            CreateBox();
        }

        public event EventHandler CheckedChanged;

        public new RepositoryItemCheckEdit Properties
        {
            get { return (RepositoryItemCheckEdit)PropertiesCore; }
        }

        public bool Checked
        {
            get { return EditValue is bool && (bool)EditValue; }
            set { EditValue = value; }
        }

        public override string Text
        {
            get { return Properties.Caption ?? string.Empty; }
            set { Properties.Caption = value; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemCheckEdit();
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (box != null && !box.Focused) box.Focus();
        }

        /// <summary>Значение изменилось: отмеченный переключатель снимает отметку с остальных своей группы, затем CheckedChanged
        /// (как у переключателя WinForms: в обработчике отмечен только он).</summary>
        internal override void OnEditValueChanged()
        {
            if (Checked && Properties.CheckStyle == CheckStyles.Radio && Properties.RadioGroupIndex >= 0 && Parent != null)
            {
                foreach (Control sibling in Parent.Controls)
                {
                    var other = sibling as CheckEdit;
                    if (other != null && other != this && other.Properties.CheckStyle == CheckStyles.Radio
                        && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                    {
                        other.Checked = false;
                    }
                }
            }
            base.OnEditValueChanged();
            var handler = CheckedChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal override void UpdateDisplay()
        {
            if (box == null) return;
            box.Text = Properties.Caption ?? string.Empty;
            var check = box as CheckBox;
            if (check != null) check.Checked = Checked;
            else ((RadioButton)box).Checked = Checked;
        }

        internal override void OnPropertiesChanged()
        {
            if (box != null && boxStyle != Properties.CheckStyle) CreateBox();
            base.OnPropertiesChanged();
        }

        private void CreateBox()
        {
            if (box != null)
            {
                Controls.Remove(box);
                box.Dispose();
            }
            boxStyle = Properties.CheckStyle;
            box = boxStyle == CheckStyles.Radio
                ? (ButtonBase)new RadioButton { AutoCheck = false }
                : new CheckBox { AutoCheck = false };
            box.Dock = DockStyle.Fill;
            box.Click += (s, e) =>
            {
                if (Properties.ReadOnly) return;
                Checked = boxStyle == CheckStyles.Radio || !Checked;
            };
            ForwardInput(box);
            Controls.Add(box);
            UpdateDisplay();
        }
    }

    /// <summary>Группа переключателей по Properties.Items; EditValue — значение выбранного пункта.</summary>
    public class RadioGroup : BaseEdit
    {
        private readonly List<RadioButton> buttons = new List<RadioButton>();
        private int lastIndex = -1;

        public RadioGroup()
        {
            BuildButtons();
        }

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemRadioGroup Properties
        {
            get { return (RepositoryItemRadioGroup)PropertiesCore; }
        }

        public int SelectedIndex
        {
            get
            {
                var items = Properties.Items;
                for (var i = 0; i < items.Count; i++)
                {
                    if (Equals(items[i].Value, EditValue)) return i;
                }
                return -1;
            }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemRadioGroup();
        }

        internal override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            var index = SelectedIndex;
            if (index == lastIndex) return;
            lastIndex = index;
            var handler = SelectedIndexChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }

        internal override void OnPropertiesChanged()
        {
            BuildButtons();
            base.OnPropertiesChanged();
        }

        internal override void UpdateDisplay()
        {
            var index = SelectedIndex;
            for (var i = 0; i < buttons.Count; i++) buttons[i].Checked = i == index;
        }

        /// <summary>Пункты столбиком, если хватает высоты (20 пикселей на пункт), иначе в ряд.</summary>
        protected override void OnLayout(LayoutEventArgs levent)
        {
            base.OnLayout(levent);
            if (buttons.Count == 0) return;
            var r = ClientRectangle;
            var vertical = r.Height >= buttons.Count * 20;
            for (var i = 0; i < buttons.Count; i++)
            {
                buttons[i].Bounds = vertical
                    ? new Rectangle(r.X + 2, r.Y + i * r.Height / buttons.Count, r.Width - 4, r.Height / buttons.Count)
                    : new Rectangle(r.X + i * r.Width / buttons.Count, r.Y, r.Width / buttons.Count, r.Height);
            }
        }

        private void BuildButtons()
        {
            if (buttons == null) return;
            foreach (var button in buttons)
            {
                Controls.Remove(button);
                button.Dispose();
            }
            buttons.Clear();
            var items = Properties.Items;
            for (var i = 0; i < items.Count; i++)
            {
                var index = i;
                var button = new RadioButton { AutoCheck = false, Text = items[i].Description };
                button.Click += (s, e) =>
                {
                    if (!Properties.ReadOnly) SelectedIndex = index;
                };
                ForwardInput(button);
                buttons.Add(button);
                Controls.Add(button);
            }
            PerformLayout();
            UpdateDisplay();
        }
    }
}
