// Stand-in for DevExpress XtraEditors (not served): editors with a drop-down list (combo boxes, checked combo box),
// the list shown as a WinForms drop-down menu under the editor.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public class PopupBaseEdit : ButtonEdit
    {
        private ContextMenuStrip popup;

        public PopupBaseEdit()
        {
            TextBox.MouseUp += (s, e) =>
            {
                if (e.Button == MouseButtons.Left && TextBox.ReadOnly) ShowPopup();
            };
            TextBox.KeyDown += (s, e) =>
            {
                if (e.Alt && e.KeyCode == Keys.Down || e.KeyCode == Keys.F4) ShowPopup();
            };
        }

        public event ClosedEventHandler Closed;

        public new RepositoryItemPopupBase Properties
        {
            get { return (RepositoryItemPopupBase)PropertiesCore; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemPopupBase();
        }

        /// <summary>Открывает список под редактором.</summary>
        public virtual void ShowPopup()
        {
            if (Properties.ReadOnly && Properties.AllowDropDownWhenReadOnly != DefaultBoolean.True) return;
            ClosePopup();
            popup = new ContextMenuStrip { MinimumSize = new Size(Width, 0) };
            FillPopup(popup);
            var shown = popup;
            // Closed - после того, как выбранный пункт стал значением (меню закрывается раньше, чем приходит щелчок пункта)
            shown.Closed += (s, e) => BeginInvoke(new Action(() =>
            {
                var handler = Closed;
                if (handler != null) handler(this, new ClosedEventArgs());
                shown.Dispose();
            }));
            shown.Show(this, new Point(0, Height));
        }

        internal virtual void FillPopup(ContextMenuStrip strip)
        {
        }

        internal override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo) ShowPopup();
            base.OnButtonClick(button);
        }

        private void ClosePopup()
        {
            if (popup != null && !popup.IsDisposed) popup.Close();
            popup = null;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing) ClosePopup();
            base.Dispose(disposing);
        }
    }

    /// <summary>Выбор одного из Properties.Items; EditValue — выбранный пункт.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        private int lastIndex = -1;

        public event EventHandler SelectedIndexChanged;

        public new RepositoryItemComboBox Properties
        {
            get { return (RepositoryItemComboBox)PropertiesCore; }
        }

        public int SelectedIndex
        {
            get
            {
                var items = Properties.Items;
                for (var i = 0; i < items.Count; i++)
                {
                    if (Equals(ValueOf(items[i]), EditValue)) return i;
                }
                return -1;
            }
            set { EditValue = value >= 0 && value < Properties.Items.Count ? ValueOf(Properties.Items[value]) : null; }
        }

        public object SelectedItem
        {
            get
            {
                var index = SelectedIndex;
                return index >= 0 ? Properties.Items[index] : EditValue;
            }
            set { EditValue = value == null ? null : ValueOf(value); }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemComboBox();
        }

        private object ValueOf(object item)
        {
            return Properties.ItemValue(item);
        }

        internal override void FillPopup(ContextMenuStrip strip)
        {
            var selected = SelectedIndex;
            var items = Properties.Items;
            for (var i = 0; i < items.Count; i++)
            {
                var item = items[i];
                var menuItem = new ToolStripMenuItem(GetDisplayText(ValueOf(item))) { Checked = i == selected };
                menuItem.Click += (s, e) => SelectedItem = item;
                strip.Items.Add(menuItem);
            }
        }

        internal override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            RaiseSelectedIndexChanged();
        }

        internal override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            RaiseSelectedIndexChanged();
        }

        private void RaiseSelectedIndexChanged()
        {
            var index = SelectedIndex;
            if (index == lastIndex) return;
            lastIndex = index;
            var handler = SelectedIndexChanged;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    /// <summary>Список пунктов «описание — значение»; EditValue — значение, показывается описание.</summary>
    public class ImageComboBoxEdit : ComboBoxEdit
    {
        public new RepositoryItemImageComboBox Properties
        {
            get { return (RepositoryItemImageComboBox)PropertiesCore; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemImageComboBox();
        }
    }

    /// <summary>Список с флажками; EditValue — отмеченные значения через запятую.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        private bool syncing;

        public CheckedComboBoxEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        public new RepositoryItemCheckedComboBoxEdit Properties
        {
            get { return (RepositoryItemCheckedComboBoxEdit)PropertiesCore; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return new RepositoryItemCheckedComboBoxEdit();
        }

        /// <summary>Отмечает пункты, значения которых перечислены в <paramref name="value"/> (строка через запятую или null).</summary>
        public void SetEditValue(object value)
        {
            var values = new List<string>();
            if (value != null)
            {
                // The separator is fixed to a comma in this stub, while DevExpress reads it from
                // Properties.SeparatorChar, which defaults to a comma.
                foreach (var part in Convert.ToString(value).Split(',')) values.Add(part.Trim());
            }
            syncing = true;
            try
            {
                foreach (CheckedListBoxItem item in Properties.Items)
                {
                    item.CheckState = values.Contains(Convert.ToString(item.Value)) ? CheckState.Checked : CheckState.Unchecked;
                }
            }
            finally
            {
                syncing = false;
            }
            EditValue = value;
        }

        internal override void FillPopup(ContextMenuStrip strip)
        {
            foreach (CheckedListBoxItem item in Properties.Items)
            {
                var listItem = item;
                var menuItem = new ToolStripMenuItem(item.ToString()) { CheckOnClick = true, Checked = item.CheckState == CheckState.Checked };
                menuItem.CheckedChanged += (s, e) => listItem.CheckState = menuItem.Checked ? CheckState.Checked : CheckState.Unchecked;
                menuItem.Click += (s, e) => BeginInvoke(new Action(ShowPopup)); // список остаётся открытым, пока отмечают
                strip.Items.Add(menuItem);
            }
        }

        /// <summary>Отметки пунктов изменились: значение — отмеченные значения.</summary>
        internal override void OnPropertiesChanged()
        {
            if (!syncing && Properties != null && TextBox != null)
            {
                var values = Properties.Items.GetCheckedValues();
                var parts = new List<string>();
                foreach (var value in values) parts.Add(Convert.ToString(value));
                EditValue = parts.Count == 0 ? null : string.Join(", ", parts);
            }
            base.OnPropertiesChanged();
        }
    }
}
