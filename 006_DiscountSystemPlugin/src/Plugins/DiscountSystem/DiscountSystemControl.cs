/*
 * Shows two DevExpress grids: a list of discount types, and a matrix that says which payment types
 * each discount may be used with. LoadData rebuilds both grids from
 * DiscountManagmentEngine.DiscountManager and keeps the focus on the current discount. The
 * constructor subscribes to the manager's period-list and type-list updates so that the grids
 * reload after changes. Discounts are added through a two-page wizard and edited through the same
 * wizard, except certain system discounts, which open a separate dialog. Delete doubles as restore
 * for deleted rows. Matrix cells map to per-discount dictionaries, and a change is written to the
 * manager only when a cell's value actually flips.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Data;
using DevExpress.Utils.Menu;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Menu;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Brarovo.Windows.Forms;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;
using Brarovo.UI.Common.Controls;
using Brarovo.Windows.Forms.Helper;
using Brarovo.Plugin.DiscountSystem.BraratroCardSettings;
using JetBrains.Annotations;

namespace Brarovo.Plugin.DiscountSystem
{
    public partial class DiscountSystemControl : DevExpress.XtraEditors.XtraUserControl
    {
        public DiscountSystemControl()
        {
            InitializeComponent();
            // Nothing is bound yet, so no row is focused; this leaves Edit and Delete disabled
            // until a row gets focus.
            SetupCurentGUIState();
            // Both notifications call UpdateDiscountList, which reloads while keeping the focused
            // discount.
            DiscountManagmentEngine.DiscountManager.SubscribeToDiscountPeriodListUpdate(this, UpdateDiscountList);
            DiscountManagmentEngine.DiscountManager.SubscribeToDiscountTypeListUpdate(this, UpdateDiscountList);
        }

        /// <summary>
        /// A null argument means "keep whatever is focused now". The method always returns true.
        /// </summary>
        public bool LoadData(DiscountTypeNative currentdiscountType)
        {
            // The focused discount must be read before DataSource is replaced, because rebinding
            // changes which row is focused.
            if (currentdiscountType == null)
                currentdiscountType = GetCurrentStrategy();

            IList<DiscountTypeNative> discount_types = DiscountManagmentEngine.DiscountManager.GetDiscountTypes(checkShowDeleted.Checked);
            gridDiscountSystemView.BeginUpdate();
            gridDiscountSystem.DataSource = discount_types;
            if (currentdiscountType != null)
            {
                // The focused row is matched by Id, not by reference, because the reloaded list
                // holds new objects. If that Id is gone, for example a deleted discount that is
                // now hidden, focus falls back to index 0. GetRowHandle turns the list index into
                // a row handle for the view.
                int index = discount_types.IndexOf(discountType => discountType.Id == currentdiscountType.Id);
                if (index == -1)
                    index = 0;
                gridDiscountSystemView.FocusedRowHandle = gridDiscountSystemView.GetRowHandle(index);
            }
            gridDiscountSystemView.EndUpdate();

            IList<PaymentTypeNative> payment_types = DiscountManagmentEngine.DiscountManager.GetAllPaymentTypes(checkShowDeleted.Checked);
            gridViewlDiscountPaymentConstraint.BeginInit();

            // The payment columns are rebuilt on every load because the set of payment types can
            // change. Only the discount-name column is kept, re-added at visible index 0.
            gridViewlDiscountPaymentConstraint.Columns.Clear();

            columnlDiscountPaymentConstrainDiscount.VisibleIndex = 0;
            gridViewlDiscountPaymentConstraint.Columns.Add(columnlDiscountPaymentConstrainDiscount);
            int index_value = 0;

            foreach (var payment in payment_types)
            {
                // Each column is an unbound boolean whose Tag carries the payment type;
                // gridViewlDiscountPaymentConstrain_CustomUnboundColumnData reads that Tag to find
                // the cell's value. With three payment types, VisibleIndex becomes 1, 2 and 3,
                // after the name column.
                GridColumn column = new GridColumn
                                        {
                                            Caption = payment.Name,
                                            Name = payment.Id.ToString(),
                                            FieldName = payment.Id.ToString(),
                                            Tag = payment,
                                            Visible = true,
                                            VisibleIndex = ++index_value,
                                            UnboundType = DevExpress.Data.UnboundColumnType.Boolean
                                        };
                // Sorting and filtering are turned off on payment columns; rows are sorted by
                // discount name only.
                column.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
                column.OptionsFilter.AllowFilter = false;
                gridViewlDiscountPaymentConstraint.Columns.Add(column);
            }
            gridViewlDiscountPaymentConstraint.SortInfo.Add(new GridColumnSortInfo(columnlDiscountPaymentConstrainDiscount, DevExpress.Data.ColumnSortOrder.Ascending));

            // This list holds the discount/payment pairs that are restricted. A pair that is
            // missing is allowed.
            var constraints = DiscountManagmentEngine.DiscountManager.GetUnboundConstraints(checkShowDeleted.Checked);
            List<DiscountConstraint> discount_constraints = new List<DiscountConstraint>();

            foreach (DiscountTypeNative discount in discount_types)
            {
                DiscountConstraint constraint = new DiscountConstraint
                                                    {
                                                        DiscountName = discount.Name,
                                                        Id = discount.Id,
                                                        DiscountType = discount
                                                    };
                foreach (PaymentTypeNative payment in payment_types)
                {
                    // The lookup builds a new pair and relies on how PaymentTypeDiscountTypePair
                    // compares for equality. The dictionary stores the inverse: true means
                    // allowed. So if the pair (Cash, X) is in the list, X's Cash cell shows
                    // unchecked.
                    bool has_constraint = constraints.Contains(new PaymentTypeDiscountTypePair { PaymentType = payment, DiscountType = discount });
                    constraint.Constraints.Add(payment.Id, !has_constraint);
                }
                discount_constraints.Add(constraint);
            }

            // The rows are bound while the view is still inside BeginInit, so columns and data are
            // applied together at EndInit.
            gridCtrlDiscountPaymentConstraint.DataSource = discount_constraints;

            gridViewlDiscountPaymentConstraint.EndInit();
            // Column widths are fitted after EndInit so that they reflect the new captions and
            // values.
            gridViewlDiscountPaymentConstraint.BestFitColumns();

            return true;
        }

        private void UpdateDiscountList(object sender, EventArgs args)
        {
            LoadData(null);
        }

        /// <summary>
        /// Returns null when nothing is focused, or when the focused handle is not a data row, such
        /// as a group row.
        /// </summary>
        private DiscountTypeNative GetCurrentStrategy()
        {
            DiscountTypeNative result = null;
            int handle = gridDiscountSystemView.FocusedRowHandle;
            if (gridDiscountSystemView.IsValidRowHandle(handle) && gridDiscountSystemView.IsDataRow(handle))
            {
                result = (DiscountTypeNative)gridDiscountSystemView.GetRow(handle);
            }
            return result;
        }

        private void buttonAdd_Click(object sender, EventArgs e)
        {
            var wizard = new WizardControl { Text = Properties.Resources.DiscountSystemControlAddDiscount };
            // A wrapper around null marks a new discount; the true flag on the main page and
            // IsNewDiscountType tell the pages they are creating rather than editing.
            var model = new DiscountTypeWrp(null);
            var page1 = new DiscountMainPage(model, true);
            var page2 = new DiscountSettingsPage(model) {IsNewDiscountType = true};
            wizard.AddPage(page1);
            wizard.AddPage(page2);
            wizard.LastNextName = Properties.Resources.DiscountSystemControlLastWizardButton;
            string errorMessage;
            // The manager is called only if the wizard finishes with OK. An error is shown only
            // when AddDiscountType returns false.
            if (wizard.DoModal(this) == DialogResult.OK && !DiscountManagmentEngine.DiscountManager.AddDiscountType(model.DiscountType, out errorMessage))
            {
                GuiUtil.ShowErrorMessage(this, string.Format(Properties.Resources.DiscountSystemControlAddDiscountErrorMask, errorMessage));
            }
        }

        /// <summary>
        /// Returns without doing anything when no discount is focused, when the discount is
        /// deleted, or when CheckCanChangeDiscount refuses the change.
        /// </summary>
        private void ConfigureCurrentStrategy()
        {
            DiscountTypeNative original_discount_type = GetCurrentStrategy();
            if (original_discount_type == null)
            {
                return;
            }
            // The wizard edits a deep clone, so the object shown in the grid stays unchanged if
            // the wizard is cancelled or the update fails.
            DiscountTypeNative discount_type = Serializer.DeepClone(original_discount_type);
            if (discount_type.Deleted)
            {
                return;
            }
            if (!CheckCanChangeDiscount(discount_type))
            {
                return;
            }

            // MidaRex1 card discounts and service-fee discounts skip the wizard and go to
            // EditSystemDiscount instead.
            var midaRex1DiscountType = discount_type as DiscountCardTypeNative;
            if (midaRex1DiscountType?.IsMidaRex1Discount == true)
            {
                EditSystemDiscount(midaRex1DiscountType);
                return;
            }
            var serviceFeeDiscountTypeNative = discount_type as ServiceFeeDiscountTypeNative;
            if (serviceFeeDiscountTypeNative != null)
            {
                EditSystemDiscount(serviceFeeDiscountTypeNative);
                return;
            }
            var model = new DiscountTypeWrp(discount_type);
            var wizard = new WizardControl { Text = Properties.Resources.DiscountSystemControlEditDiscount };
            var page1 = new DiscountMainPage(model, false);
            var page2 = new DiscountSettingsPage(model) { IsNewDiscountType = false };
            wizard.AddPage(page1);
            wizard.AddPage(page2);
            wizard.LastNextName = Properties.Resources.DiscountSystemControlLastWizardButton;
            string errorMessage;
            // The edited clone is sent to the manager only on OK, and the error text from the
            // manager is put into the message.
            if (wizard.DoModal(this) == DialogResult.OK && !DiscountManagmentEngine.DiscountManager.UpdateDiscountType(model.DiscountType, out errorMessage))
            {
                GuiUtil.ShowErrorMessage(this, string.Format(Properties.Resources.DiscountSystemControlEditDiscountErrorMask, errorMessage));
            }
        }

        /// <summary>
        /// Shows DiscountEditForm modally, owned by the main form, and disposes it afterwards. It
        /// then reloads the grids whatever the dialog result was.
        /// </summary>
        private void EditSystemDiscount([NotNull] DiscountTypeNative discount)
        {
            if (discount == null) throw new ArgumentNullException(nameof(discount));

            var editModel = new DiscountEditModel(discount);
            using (var braratroCardSettingsForm = new DiscountEditForm(editModel))
            {
                braratroCardSettingsForm.ShowDialog(MainFormInstance.MainForm);
            }
            LoadData(null);
        }

        /// <summary>
        /// Shared guard for edit and delete: the default MidaRex1 discount can never be changed,
        /// and trying to change it only shows an information message.
        /// </summary>
        private bool CheckCanChangeDiscount(DiscountTypeNative discount)
        {
            var discountCardType = discount as DiscountCardTypeNative;
            if (discountCardType?.IsMidaRex1Discount == true && discountCardType.IsDefaultMidaRex1Discount)
            {
                GuiUtil.ShowInfoMessage(this,
                    Properties.Resources.CanNotChangeDefaultDiscountMidaRex1);
                return false;
            }

            return true;
        }

        private void buttonEdit_Click(object sender, EventArgs e)
        {
            ConfigureCurrentStrategy();
        }

        private void DeleteStrategy(DiscountTypeNative discountType)
        {
            // Nothing is sent to the manager unless the user answers Yes.
            DialogResult dialogResult = GuiUtil.ShowYesNoMessageBox(this, Properties.Resources.DiscountSystemControlDeleteDiscountConfirmation);
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            string errorMessage;
            if (!DiscountManagmentEngine.DiscountManager.DeleteDiscountType(discountType, out errorMessage))
            {
                GuiUtil.ShowErrorMessage(this, Properties.Resources.DiscountSystemControlDeleteDiscountError);
            }
        }

        private void UndeleteStrategy(DiscountTypeNative discountType)
        {
            // Same confirmation flow as DeleteStrategy, but it calls RestoreDiscountType for a
            // discount that is already deleted.
            DialogResult dialogResult = GuiUtil.ShowYesNoMessageBox(this, Properties.Resources.DiscountSystemControlRestoreDiscountConfirmation);
            if (dialogResult != DialogResult.Yes)
            {
                return;
            }

            string errorMessage;
            if (!DiscountManagmentEngine.DiscountManager.RestoreDiscountType(discountType, out errorMessage))
            {
                GuiUtil.ShowErrorMessage(this, Properties.Resources.DiscountSystemControlRestoreDiscountError);
            }
        }

        private void DeleteSelectedItem()
        {
            DiscountTypeNative discount_type = GetCurrentStrategy();
            if (discount_type == null)
            {
                return;
            }
            if (!CheckCanChangeDiscount(discount_type))
            {
                return;
            }

            // The Delete button, the Delete key and the menu items all come here. The action
            // toggles: a deleted discount is restored, and any other discount is deleted.
            if (discount_type.Deleted)
            {
                UndeleteStrategy(discount_type);
            }
            else
            {
                DeleteStrategy(discount_type);
            }
            // When deleted rows are shown, the focused row can stay where it is after its Deleted
            // flag flips. The button caption and states are therefore recomputed here.
            if (checkShowDeleted.Checked)
            {
                SetupCurentGUIState();
            }
        }

        private void buttonDelete_Click(object sender, EventArgs e)
        {
            DeleteSelectedItem();
        }

        private void buttonRefresh_Click(object sender, EventArgs e)
        {
            LoadData(null);
        }

        private void gridColumnView_DoubleClick(object sender, EventArgs e)
        {
            var mouse_e = e as DevExpress.Utils.DXMouseEventArgs;
            if (mouse_e != null)
            {
                // Hit testing limits editing to double-clicks on a data row, so double-clicks on
                // headers or empty space do nothing.
                GridHitInfo info = gridDiscountSystemView.CalcHitInfo(mouse_e.Location);
                if (info != null && info.IsValid && info.InRow && info.HitTest == GridHitTest.Row)
                {
                    ConfigureCurrentStrategy();
                }
            }
        }

        private void checkShowDeleted_CheckedChanged(object sender, EventArgs e)
        {
            LoadData(null);
            // The reload happens first. The Deleted column is then shown only while deleted
            // discounts are listed.
            gridDiscountSystemView.Columns.ColumnByFieldName("Deleted").Visible = checkShowDeleted.Checked;
        }

        /// <summary>
        /// Three states: no focus disables both buttons. A deleted discount disables Edit and turns
        /// Delete into Restore. An active discount enables both with the Delete caption.
        /// </summary>
        private void SetupCurentGUIState()
        {
            DiscountTypeNative discount_type = GetCurrentStrategy();
            if (discount_type == null)
            {
                buttonEdit.Enabled = false;
                buttonDelete.Enabled = false;
                buttonDelete.Text = Brarovo.UI.Common.Properties.Resources.Delete;
                buttonDelete.ToolTip = Properties.Resources.DiscountSystemControlButtonDeleteDiscountToolTip;
                return;
            }

            if (discount_type.Deleted)
            {
                buttonEdit.Enabled = false;
                buttonDelete.Text = Brarovo.UI.Common.Properties.Resources.Restore;
                buttonDelete.ToolTip = Properties.Resources.DiscountSystemControlButtonRestoreDeletedDiscountToolTip;
            }
            else
            {
                buttonEdit.Enabled = true;
                buttonDelete.Text = Brarovo.UI.Common.Properties.Resources.Delete;
                buttonDelete.ToolTip = Properties.Resources.DiscountSystemControlButtonDeleteDiscountToolTip;
            }
            buttonDelete.Enabled = true;
        }

        private void gridDiscountSystemView_FocusedDataRecordChanged(object sender, FocusedDataRecordChangedEventArgs e)
        {
            SetupCurentGUIState();
        }

        private void gridDiscountSystemView_ShowGridMenu(object sender, GridMenuEventArgs e)
        {
            // Items are added only to the row menu. Add is always offered. A deleted row gets
            // Restore, which reuses buttonDelete_Click because DeleteSelectedItem toggles. An
            // active row gets Edit and Delete.
            if (e.MenuType == GridMenuType.Row)
            {
                GridViewMenu menu = e.Menu as GridViewMenu;
                DiscountTypeNative discount_type = GetCurrentStrategy();

                menu.Items.Add(new DXMenuItem(Properties.Resources.GridMenuAdd, buttonAdd_Click));

                if (discount_type != null)
                {
                    if (discount_type.Deleted)
                    {
                        menu.Items.Add(new DXMenuItem(Properties.Resources.GridMenuRestore, buttonDelete_Click));
                    }
                    else
                    {
                        menu.Items.Add(new DXMenuItem(Properties.Resources.GridMenuEdit, buttonEdit_Click));
                        menu.Items.Add(new DXMenuItem(Properties.Resources.GridMenuDelete, buttonDelete_Click));
                    }
                }
            }
        }

        private void gridViewlDiscountPaymentConstrain_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Cells that are not payment columns, such as the discount-name column, have no
            // PaymentTypeNative Tag and are skipped.
            var payment = e.Column.Tag as PaymentTypeNative;
            var constraint = e.Row as DiscountConstraint;
            if (payment == null || constraint == null)
            {
                return;
            }
            if (e.IsGetData)
            {
                bool value;
                // A payment id missing from the dictionary reads as true, that is, allowed.
                e.Value = !constraint.Constraints.TryGetValue(payment.Id, out value) || value;
            }
            if (e.IsSetData)
            {
                bool old_value = constraint.Constraints[payment.Id];
                bool value = (bool) e.Value;
                // The in-memory value is updated first. The manager is called only when the value
                // changed, and its flag is the inverse: true means restricted. Example: unchecking
                // Cash gives old true and new false; the XOR is true, so SetConstraint(Cash, X,
                // true) is called.
                constraint.Constraints[payment.Id] = value;
                if (old_value ^ value)
                    DiscountManagmentEngine.DiscountManager.SetConstraint(payment, constraint.DiscountType, !value);
            }
        }

        private void menuItemConstraintsSetAll_Click(object sender, EventArgs e)
        {
            // "Set all" works on the focused column. The name column has no payment Tag, so it
            // falls through the null check and nothing happens.
            if (gridViewlDiscountPaymentConstraint.FocusedColumn == null)
                return;
            var payment = gridViewlDiscountPaymentConstraint.FocusedColumn.Tag as PaymentTypeNative;
            var constraints = gridViewlDiscountPaymentConstraint.DataSource as List<DiscountConstraint>;
            if (payment == null || constraints == null)
                return;

            SetConstraintsByPaymentType(constraints, payment, true);
            // RefreshData makes the grid read the unbound cell values again after the dictionaries
            // were changed directly.
            gridViewlDiscountPaymentConstraint.RefreshData();
        }

        private void menuItemConstraintsClearAll_Click(object sender, EventArgs e)
        {
            if (gridViewlDiscountPaymentConstraint.FocusedColumn == null)
                return;
            var payment = gridViewlDiscountPaymentConstraint.FocusedColumn.Tag as PaymentTypeNative;
            var constraints = gridViewlDiscountPaymentConstraint.DataSource as List<DiscountConstraint>;
            if (payment == null || constraints == null)
                return;

            // Same as menuItemConstraintsSetAll_Click, but it clears the focused payment type for
            // every row it touches.
            SetConstraintsByPaymentType(constraints, payment, false);
            gridViewlDiscountPaymentConstraint.RefreshData();
        }

        /// <summary>
        /// Applies one value to a single payment type across all rows and persists only the rows
        /// that change, with the same inversion as the cell handler.
        /// </summary>
        private static void SetConstraintsByPaymentType(IEnumerable<DiscountConstraint> constraints, PaymentTypeNative payment, bool value)
        {
            bool old_value;
            foreach (DiscountConstraint constraint in constraints)
            {
                // Service-fee discounts are skipped, matching
                // gridViewlDiscountPaymentConstraint_ShowingEditor, which makes their cells
                // read-only.
                if (constraint.DiscountType is ServiceFeeDiscountTypeNative)
                    continue;
                old_value = constraint.Constraints[payment.Id];
                constraint.Constraints[payment.Id] = value;
                if (old_value ^ value)
                    DiscountManagmentEngine.DiscountManager.SetConstraint(payment, constraint.DiscountType, !value);
            }
        }

        private void gridDiscountSystemView_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter opens the focused discount for editing, and Delete toggles its delete or
            // restore state, the same as the buttons.
            switch (e.KeyCode)
            {
                case Keys.Enter:
                    {
                        ConfigureCurrentStrategy();
                        break;
                    }
                case Keys.Delete:
                    {
                        DeleteSelectedItem();
                        break;
                    }
            }
        }

        private void gridViewlDiscountPaymentConstraint_ShowingEditor(object sender, CancelEventArgs e)
        {
            // Cancelling the editor keeps every payment cell of a service-fee discount from being
            // changed in the grid.
            var constraint = gridViewlDiscountPaymentConstraint.GetFocusedRow<DiscountConstraint>();
            if (constraint != null && constraint.DiscountType is ServiceFeeDiscountTypeNative)
            {
                e.Cancel = true;
            }
        }

        /// <summary>
        /// One matrix row per discount. Constraints is keyed by payment type Id, and true means the
        /// discount is allowed with that payment type.
        /// </summary>
        private sealed class DiscountConstraint
        {
            public DiscountConstraint()
            {
                Constraints = new Dictionary<Guid, bool>();
            }

            public string DiscountName { get; set; }
            public Guid Id { get; set; }
            public DiscountTypeNative DiscountType { get; set; }
            public Dictionary<Guid, bool> Constraints { get; private set; }
        }
    }
}
