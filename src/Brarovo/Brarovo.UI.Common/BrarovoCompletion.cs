/*
 * A DevExpress ComboBoxEdit whose list items stand for values: the EditValueChanging handler swaps
 * a listed item for DataModel.GetValue(item), and it clears typed text that is not in Items unless
 * AddIfNotExists is set. ShowPopup builds a ContextMenuStrip from Items, ticks the entry whose
 * mapped value equals EditValue, and a click assigns SelectedItem. QueryCloseUp subscribers can
 * stop that menu from closing.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Windows.Forms.Controls;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// Редактор с автодополнением: значение выбирают из списка пунктов DataModel или вводят текст пункта.
    /// Текст, которого нет в списке, значением не становится (если не задано AddIfNotExists).
    /// </summary>
    public class BrarovoCompletion : ComboBoxEdit, IBrarovoCompletion
    {
        /// <summary>
        /// Set in CreateProperties; the Properties getter returns this typed object in place of the
        /// base one.
        /// </summary>
        private RepositoryItemBrarovoCompletion properties;

        /// <summary>
        /// Null until the first ShowPopup, which replaces it every time; IsPopupOpen treats null as
        /// closed.
        /// </summary>
        private ContextMenuStrip popup;

        public BrarovoCompletion()
        {
            EditValueChanging += (sender, e) =>
            {
                var model = Properties.DataModel;
                // The first branch needs a model, so with no DataModel a listed string stays as it
                // is. Non-string values that are not listed also pass through unchanged.
                if (model != null && e.NewValue != null && Properties.Items.Contains(e.NewValue))
                {
                    e.NewValue = model.GetValue(e.NewValue);
                }
                else if (e.NewValue is string && !Properties.AddIfNotExists && !Properties.Items.Contains(e.NewValue))
                {
                    e.NewValue = null;
                }
            };
        }

        /// <summary>Список закрывается; отмена оставляет его открытым</summary>
        public event CancelEventHandler QueryCloseUp;

        /// <summary>Переход к следующему элементу по Enter</summary>
        public bool EnterMoveNextControl { get; set; }

        public new RepositoryItemBrarovoCompletion Properties
        {
            get { return properties; }
        }

        public bool IsPopupOpen
        {
            get { return popup != null && popup.Visible; }
        }

        protected override RepositoryItem CreateProperties()
        {
            return properties = new RepositoryItemBrarovoCompletion();
        }

        /// <summary>Открывает список пунктов под редактором</summary>
        public override void ShowPopup()
        {
            if (popup != null)
            {
                popup.Dispose();
            }
            popup = new ContextMenuStrip { MinimumSize = new Size(Width, 0) };
            // A DropDownRows of zero or less means 7 rows, so the height cap is 7 * 22 + 4 = 158
            // pixels. The width is at least the editor's and at most the larger of it and 300.
            var rows = Properties.DropDownRows > 0 ? Properties.DropDownRows : 7;
            popup.MaximumSize = new Size(Math.Max(Width, 300), rows * 22 + 4);
            foreach (var item in Properties.Items.Cast<object>())
            {
                var selected = item;
                // EditValue holds the mapped value, not the item, so the item is mapped before the
                // comparison.
                var menuItem = new ToolStripMenuItem(Convert.ToString(item)) { Checked = Equals(Properties.DataModel == null ? item : Properties.DataModel.GetValue(item), EditValue) };
                menuItem.Click += (sender, e) => SelectedItem = selected;
                popup.Items.Add(menuItem);
            }
            // With no QueryCloseUp subscribers the menu closes; otherwise a subscriber setting
            // Cancel keeps it open.
            popup.Closing += (sender, e) =>
            {
                var handler = QueryCloseUp;
                if (handler == null)
                {
                    return;
                }
                var args = new CancelEventArgs();
                handler(this, args);
                e.Cancel = args.Cancel;
            };
            popup.Show(this, new Point(0, Height));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            // Base key handling runs first. Focus then moves forward through tab stops, into
            // nested controls, and wraps around.
            if (e.KeyCode == Keys.Enter && EnterMoveNextControl && Parent != null)
            {
                Parent.SelectNextControl(this, true, true, true, true);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && popup != null)
            {
                popup.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
