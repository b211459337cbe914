/*
 * Checks the franchise connection-group screens against an in-process back-office server. It
 * covers the group dialog's build and validation, the settings tab's delete, restore and ping
 * flow, and the system-events journal with its severity filter. Non-public dialog and page members
 * are reached by name through the SystemSettingsTests helpers, and results are read straight from
 * the entity cache and the grid data sources.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Linq;
using Brarovo.BackApi.Core.Departments;
using Brarovo.BackOffice;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.UI;
using Brarovo.UI.Franchise;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>
    /// Группы связи франшизы и журнал системных событий (013)
    /// </summary>
    public class FranchiseTests
    {
        [Fact]
        public void Dialog_SavesTheGroupItShows_AndRefusesAGroupWithoutName()
        {
            // Both the dialog and the settings tab read the server connection and the department
            // provider, so each test sets them up before building any control; empty settings give
            // the default department setup.
            ServerConnection.Connect(new BackOfficeServer.Server());
            MultiDepartmentsProvider.Instance = new SettingsDepartmentsProvider(new NameValueCollection());
            // Single throws unless exactly one cached group has Outer set, so the test relies on
            // the server data holding one such group.
            var outer = EntityManager.INSTANCE.GetAll<ConnectionGroup>().Single(g => g.Outer);
            var dialog = new FranchiseConnectionGroupDialog();
            dialog.SetData(outer);

            // GetFromSetData followed by GetFranchise should give back the same group identity and
            // department list.
            var saved = (ConnectionGroup)SystemSettingsTests.Call(dialog, "GetFranchise");

            Assert.Equal(outer.Id, saved.Id);
            Assert.Equal(outer.Departments, saved.Departments);
            // A dialog that was never given data has an empty name, and GetValidationError returns
            // the message shown to the user.
            var fresh = new FranchiseConnectionGroupDialog();
            Assert.Equal("Введите название группы связи.", SystemSettingsTests.Call(fresh, "GetValidationError"));
        }

        [Fact]
        public void ConnectionGroup_IsCreatedDeletedRestored_AndPingedMembersAnswer()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            MultiDepartmentsProvider.Instance = new SettingsDepartmentsProvider(new NameValueCollection());
            var dialog = new FranchiseConnectionGroupDialog();
            SystemSettingsTests.Field<BaseEdit>(dialog, "txtName").Text = "Франчайзи Север";
            // Only the name field is filled, yet the server is expected to attach two departments
            // to the new group (see the assertion on Departments.Count).
            var created = ServiceClientFactory.FranchiseService.CreateOrUpdateConnectionGroup(
                new ByValue<ConnectionGroup>((ConnectionGroup)SystemSettingsTests.Call(dialog, "GetFranchise"))).CallSync();
            var manager = (FranchiseSettingsManager)new FranchiseSettingsTab("Франшиза").CreateControl();
            manager.LoadData();
            var view = SystemSettingsTests.Field<GridView>(manager, "gvFranchises");
            // GetRowHandle maps a data-source index to a row handle, so this focuses the new group
            // only if the grid lists groups in the order GetAll returns them.
            view.FocusedRowHandle = view.GetRowHandle(EntityManager.INSTANCE.GetAll<ConnectionGroup>().ToList().FindIndex(g => g.Id == created.Id));

            // One button both deletes and restores; its caption is read between the two clicks,
            // while the group is deleted, so it should offer to restore.
            SystemSettingsTests.Call(manager, "btnDeleteOrRestore_Click", null, EventArgs.Empty);
            var deleted = EntityManager.INSTANCE.Get<ConnectionGroup>(created.Id).Deleted;
            var restoreText = SystemSettingsTests.Field<SimpleButton>(manager, "btnDeleteOrRestore").Text;
            SystemSettingsTests.Call(manager, "btnDeleteOrRestore_Click", null, EventArgs.Empty);
            ServiceClientFactory.FranchiseService.Ping(created.Id).CallSync();
            // The ping is sent first, so the tree loaded here already holds the request and its
            // answers.
            SystemSettingsTests.Call(manager, "LoadPingMessages");

            Assert.Equal(2, created.Departments.Count);
            Assert.True(deleted);
            Assert.Equal("Восстановить", restoreText);
            Assert.False(EntityManager.INSTANCE.Get<ConnectionGroup>(created.Id).Deleted);
            var messages = (List<PingMessageRecord>)SystemSettingsTests.Field<DevExpress.XtraTreeList.TreeList>(manager, "treeListPingMessages").DataSource;
            // The ping request is the single root record; the answers point to it through
            // ParentId, and their source names are sorted because the answers may come back in any
            // order.
            var request = messages.Single(m => m.ParentId == null);
            Assert.Equal("Франчайзи Север", request.TargetName);
            Assert.Equal(new[] { "Кондитерская", "Ресторан" }, messages.Where(m => m.ParentId == request.Id).Select(m => m.SourceName).OrderBy(n => n));
        }

        [Fact]
        public void Journal_ShowsTheServersEventsOfThePeriod_FilteredBySeverity()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            var page = (SystemEventsPage)new SystemEventsPageTab("Журнал").CreateControl();
            Assert.True(page.LoadData());
            var grid = SystemSettingsTests.Field<DevExpress.XtraGrid.GridControl>(page, "gridEvents");
            // Descriptions are read by property name through reflection, so the check doesn't
            // depend on the grid's row type.
            var all = ((System.Collections.IEnumerable)grid.DataSource).Cast<object>().Select(r => (string)r.GetType().GetProperty("Description").GetValue(r)).ToList();

            // Setting the combo alone doesn't reload the rows; FillRecordList rebuilds the grid's
            // data source from the chosen severity.
            SystemSettingsTests.Field<ImageComboBoxEdit>(page, "SeverityComboBox").EditValue = SystemEventSeverity.WARNING;
            SystemSettingsTests.Call(page, "FillRecordList");
            var warnings = ((System.Collections.IEnumerable)grid.DataSource).Cast<object>()
                .Select(r => (SystemEventSeverity)r.GetType().GetProperty("Severity").GetValue(r)).ToList();

            Assert.Contains("Сервер запущен", all);
            // The journal shows only the loaded period's events, so this server event is expected
            // to fall outside it.
            Assert.DoesNotContain("Учётный период изменён на 30 дней", all);
            Assert.NotEmpty(warnings);
            Assert.All(warnings, s => Assert.NotEqual(SystemEventSeverity.INFO, s));
        }
    }
}
