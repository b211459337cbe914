/*
 * Shows connection groups in a grid on one tab and ping messages in a tree on another. Groups are
 * read from EntityManager, and creates, updates, delete/restore and pings go through
 * FranchiseService calls run by AsyncCallHelper. LoadData refills the grid and then syncs the
 * delete/restore button; on its first run it also disables the whole control when replication
 * setup forbids editing or franchise is off. Ping messages load the first time their tab is opened
 * and later on demand, using the period picker's dates.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using JetBrains.Annotations;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Franchise;
using Brarovo.UI.Common.Helpers;
using Brarovo.UI.Properties;
using Brarovo.Framework.Data;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;
using Brarovo.Windows.Forms.Helper;

namespace Brarovo.UI.Franchise
{
    public partial class FranchiseSettingsManager : DevExpress.XtraEditors.XtraUserControl
    {
        public FranchiseSettingsManager()
        {
            InitializeComponent();
            // InitializeComponent must run first, because it creates the controls touched here.
            btnOperations.Image = UI.Common.Properties.Resources.Down;
            // Replaces the designer's fixed dates, so the ping tab opens on the current week.
            periodControlPingMessages.SetPeriod(DatePeriod.CurrentWeek);
        }

        /// <summary>
        /// Cleared by the first LoadData, so the setup checks below run only once per control.
        /// </summary>
        private bool firstLoad = true;

        public void LoadData()
        {
            using (var selectionSaver = new GridSelectionSaver<ConnectionGroup>(gvFranchises, null))
            {
                var connectionGroups = EntityManager.INSTANCE.GetAll<ConnectionGroup>();
                // The new list is bound inside the saver's using block, so the saver is disposed
                // only after the grid holds the new rows.
                gridFranchises.DataSource = connectionGroups;
            }
            // Runs after rebinding, because the focused row may now be a different group.
            UpdateDeleteOrRestoreButton();

            if (firstLoad)
            {
                firstLoad = false;

                // Both checks can fail and show two messages; nothing here sets Enabled back to
                // true.
                if (CompanySetup.IsReplicatingRms)
                {
                    Enabled = false;
                    GuiUtil.ShowErrorMessage(this, Properties.Resources.FranchiseSettingsManagerDisabledInReplicatingRms);
                }

                if (!FranchiseSettings.IsFranchiseEnabled(false, this))
                {
                    Enabled = false;
                    GuiUtil.ShowErrorMessage(this, Properties.Resources.FranchiseSettingsManagerSetEnableReplicationInBrarovoProperties);
                }
            }
        }

        /// <summary>
        /// Example: a focused group with Deleted true and Outer false gives an enabled "Restore"
        /// button. No focused row, or an Outer group, disables the button.
        /// </summary>
        private void UpdateDeleteOrRestoreButton()
        {
            var connectionGroup = gvFranchises.GetFocusedRow<ConnectionGroup>();
            var text = UI.Common.Properties.Resources.Delete;
            if (connectionGroup != null && connectionGroup.Deleted)
            {
                text = UI.Common.Properties.Resources.Restore;
            }
            btnDeleteOrRestore.Text = text;
            btnDeleteOrRestore.Enabled = connectionGroup != null && !connectionGroup.Outer;
        }

        /// <summary>
        /// With null the dialog opens empty to create a group; otherwise it is filled from the
        /// given group first.
        /// </summary>
        private void OpenConnectionGroup([CanBeNull] ConnectionGroup connectionGroup = null)
        {
            using (var franchiseConnectionGroupDialog = new FranchiseConnectionGroupDialog())
            {
                if (connectionGroup != null)
                {
                    franchiseConnectionGroupDialog.SetData(connectionGroup);
                }

                if (franchiseConnectionGroupDialog.ShowDialog() == DialogResult.OK)
                {
                    var saveConnectionGroupCall = ServiceClientFactory.FranchiseService.CreateOrUpdateConnectionGroup(new ByValue<ConnectionGroup>(franchiseConnectionGroupDialog.GetFranchise()));
                    var asyncCallHelper = new AsyncCallHelper<ConnectionGroup>(this);

                    // The grid is reloaded only when the service call succeeds; on failure the old
                    // rows stay.
                    if (asyncCallHelper.Call(saveConnectionGroupCall))
                    {
                        LoadData();
                    }
                }
            }
        }

        /// <summary>
        /// The flag is cleared only after a successful call, so a failed load is retried the next
        /// time the tab is selected.
        /// </summary>
        private void LoadPingMessages()
        {
            var getPingMessagesCall = ServiceClientFactory.FranchiseService.GetPingMessages(periodControlPingMessages.DateFrom, periodControlPingMessages.DateTo);
            var asyncCallHelper = new AsyncCallHelper<List<PingMessageRecord>>(this);
            if (!asyncCallHelper.Call(getPingMessagesCall))
            {
                return;
            }
            pingMessagesFirstLoad = false;
            treeListPingMessages.DataSource = asyncCallHelper.Value;
        }

        private void gvFranchises_CustomUnboundColumnData(object sender, CustomColumnDataEventArgs e)
        {
            // Only reads are served; the Departments column is never written back.
            if (!e.IsGetData)
            {
                return;
            }

            var connectionGroup = (ConnectionGroup)e.Row;

            if (e.Column == colDepartments)
            {
                if (connectionGroup.Departments != null)
                {
                    // Departments are joined as "A, B"; a null list leaves the cell empty.
                    e.Value = connectionGroup.Departments.AsString(", ");
                }
            }
        }

        private void btnCreate_Click(object sender, EventArgs e)
        {
            OpenConnectionGroup();
        }

        private void gridFranchises_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            var hi = gvFranchises.CalcHitInfo(e.Location);
            // A double-click outside any row finds no group, so nothing opens.
            var connectionGroup = gvFranchises.GetRow<ConnectionGroup>(hi.RowHandle);
            if (connectionGroup == null)
            {
                return;
            }
            OpenConnectionGroup(connectionGroup);
        }

        private void btnDeleteOrRestore_Click(object sender, EventArgs e)
        {
            var connectionGroup = gvFranchises.GetFocusedRow<ConnectionGroup>();
            if (connectionGroup == null)
            {
                return;
            }
            // Passes true for a group not yet deleted and false for a deleted one. LoadData below
            // runs whether or not the call succeeds.
            var restoreOrDeleteCall = ServiceClientFactory.FranchiseService.DeleteOrRestoreConnectionGroup(connectionGroup.Id, !connectionGroup.Deleted);
            var asyncCallHelper = new AsyncCallHelper(this);
            asyncCallHelper.Call(restoreOrDeleteCall);
            LoadData();
        }

        private void gvFranchises_CustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            var connectionGroup = gvFranchises.GetRow<ConnectionGroup>(e.RowHandle);
            // Deleted groups stay in the list but are drawn struck out.
            e.Appearance.StrikeOutIf(connectionGroup != null && connectionGroup.Deleted);
        }

        private void gvFranchises_FocusedRowChanged(object sender, FocusedRowChangedEventArgs e)
        {
            UpdateDeleteOrRestoreButton();
        }

        private void btnRefresh_Click(object sender, EventArgs e)
        {
            LoadData();
        }

        private void btnActions_Click(object sender, EventArgs e)
        {
            var control = sender as Control;
            // Opens the menu 2 px below the button. Example: a button at (10, 40) with height 25
            // in its parent gives (10, 67), converted to screen coordinates.
            popupMenuOperations.ShowPopup(control.Parent.PointToScreen(new Point(control.Location.X, control.Location.Y + control.Height + 2)));
        }

        private void btnRefreshPingMessages_Click(object sender, EventArgs e)
        {
            LoadPingMessages();
        }

        private bool pingMessagesFirstLoad = true;
        private void xtraTabControl_SelectedPageChanged(object sender, DevExpress.XtraTab.TabPageChangedEventArgs e)
        {
            // Later tab switches do nothing; the refresh button reloads instead.
            if (pingMessagesFirstLoad && e.Page == xtraTabPagePingMessages)
            {
                LoadPingMessages();
            }
        }

        private void barButtonItemPingFranchise_ItemClick(object sender, DevExpress.XtraBars.ItemClickEventArgs e)
        {
            var conGrs = EntityManager.INSTANCE.GetAllNotDeleted<ConnectionGroup>(group => !group.Outer).ToArray();
            // When exactly one live, non-Outer group exists, it is pinged whatever row is focused;
            // otherwise the focused row is used.
            var cg = conGrs.Length == 1 ? conGrs[0] : gvFranchises.GetFocusedRow<ConnectionGroup>();

            if (cg == null)
            {
                GuiUtil.ShowErrorMessage(this, Resources.FranchiseSettingsManagerChooseConnectionGroup);
                return;
            }

            var pingCall = ServiceClientFactory.FranchiseService.Ping(cg.Id);
            var asyncCallHelper = new AsyncCallHelper(this);
            if (asyncCallHelper.Call(pingCall))
            {
                GuiUtil.ShowInfoMessage(this, Resources.FranchiseSettingsManagerMessageSent);
            }
        }

        private void popupMenuOperations_BeforePopup(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Evaluated before each popup, so the item follows the current focus: it is disabled
            // for no row or an Outer group.
            barButtonItemPingFranchise.Enabled = gvFranchises.GetFocusedRow<ConnectionGroup>() != null && !gvFranchises.GetFocusedRow<ConnectionGroup>().Outer;
        }
    }
}
