/*
 * Checks how PluginHost binds plugins to adapters and builds the navigation menu, and how the
 * print-template bar item and PluginAction items pass their calls on. RecordingAction keeps every
 * data value it is run with, so a test can see what a click passed and when that data was read.
 * DeliveryExtender records whether SetAdapter was called and with what adapter.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.BackApi.Core;
using Brarovo.BackApi.Core.Plugin;
using Brarovo.BackOffice;
using Brarovo.Framework.Common;
using Brarovo.Plugin.AlcoholDeclaration;
using Brarovo.PluginAdapter.AlcoholDeclaration;
using Brarovo.PluginInterfaces.BrdCustomers;
using Brarovo.PluginInterfaces.MenuItem;
using Brarovo.PluginInterfaces.PluginsAction;
using Brarovo.UI.Common.UserAndPermission;
using Xunit;
using NavMenuItem = Brarovo.BackApi.Core.MenuItem;

namespace Brarovo.Tests
{
    public class PluginInterfacesTests
    {
        /// <summary>
        /// ActionName is fixed so the tests can check it as the text of the created menu item and
        /// button.
        /// </summary>
        private class RecordingAction : PluginAction
        {
            public readonly List<object> Received = new List<object>();

            public override string ActionName
            {
                get { return "Действие"; }
            }

            public override void ExecuteAction(object data)
            {
                Received.Add(data);
            }
        }

        private class DeliveryExtender : IBrdCustomersDeliveryExtender
        {
            /// <summary>
            /// AdapterSet tells a call with null apart from no call at all.
            /// </summary>
            public bool AdapterSet;
            public IPluginAdapter Adapter;
            public void SetAdapter(IPluginAdapter adapter) { AdapterSet = true; Adapter = adapter; }
            public PluginAction GetDeliveryAction() { return new RecordingAction(); }
        }

        [Fact]
        public void AlcoholReportsAreUnderReportsOnlyForUsersWithTheReportsPermission()
        {
            var plugin = new AlcoholDeclarationPlugin();
            var adapter = new AlcoholDeclarationAdapter();
            var host = new PluginHost(new IPlugin[] { plugin }, new IPluginAdapter[] { adapter });
            // Bind pairs the plugin with its adapter, which the test checks through
            // plugin.Adapter.
            host.Bind();

            // The predicate stands in for the user's permissions. Only CAN_ACCESS_REPORTS is
            // granted in the first build, and nothing is granted in the second.
            var withReports = host.BuildNavigation(new MenuGroup[0], p => p == Permission.CAN_ACCESS_REPORTS);
            var withoutReports = host.BuildNavigation(new MenuGroup[0], p => false);

            Assert.Same(adapter, plugin.Adapter);
            // Both builds return one group named Отчёты, but only the user with the permission
            // sees the two alcohol items in it.
            Assert.Equal("Отчёты", withReports.Single().Name);
            var items = withReports.Single().Items.Cast<NavMenuItem>().ToList();
            Assert.Equal(new[] { "AlcoholDeclaration", "AlcoholDeclarationJournal" }, items.Select(i => i.Id));
            Assert.Equal(new[] { "Алкогольная декларация", "Журнал алкогольных деклараций" }, items.Select(i => i.Name));
            Assert.Empty(withoutReports.Single().Items);
        }

        [Fact]
        public void HostHandsAnExtenderPluginWithoutAdapterNullAndTheAlcoholAdapterOnlyItsOwnPlugin()
        {
            var extender = new DeliveryExtender();
            var host = new PluginHost(new IPlugin[] { extender }, new IPluginAdapter[] { new AlcoholDeclarationAdapter() });

            // No adapter matches the extender, so Bind calls SetAdapter(null). The alcohol adapter
            // has no plugin present and creates no binding.
            host.Bind();

            Assert.True(extender.AdapterSet);
            Assert.Null(extender.Adapter);
            Assert.Empty(host.Bindings);
        }

        [Fact]
        public void PrintTemplateItemRaisesOnExecuteWithFourArgumentsAndRefusesThree()
        {
            var item = new PrintTemplateBarItemExtender("Печать");
            var received = new List<object[]>();
            // The handler has four parameters, one for each argument that ExecuteAction passes on.
            item.OnExecute += (parent, key, properties, items) => received.Add(new[] { parent, key, properties, items });
            BarItemExtender extender = item;

            // Called through the base type, four arguments raise OnExecute. Three arguments throw
            // BrarovoException and add nothing, as received.Single shows.
            extender.ExecuteAction("окно", 1, "реквизиты", "строки");
            Assert.Throws<BrarovoException>(() => extender.ExecuteAction("окно", 1, "реквизиты"));

            Assert.Equal("Печать", extender.Caption);
            Assert.Equal(new object[] { "окно", 1, "реквизиты", "строки" }, received.Single());
        }

        [Fact]
        public void PluginActionItemAndButtonRunOnTheDataSelectedAtTheClick()
        {
            var action = new RecordingAction();
            // Both delegates capture this variable and read it only at click time.
            var selected = "первый";
            var item = action.CreateItem(() => selected);
            var button = action.CreateButton(new Size(120, 30), () => selected);
            // The value changes after the item and button exist, so both clicks must record the
            // new value.
            selected = "второй";

            item.PerformClick();
            // Button.PerformClick raises Click only when the button can be selected, so it is
            // hosted on a shown form. The menu item needs no host.
            using (var form = new Form())
            {
                form.Controls.Add(button);
                form.Show();
                button.PerformClick();
            }

            Assert.Equal("Действие", item.Text);
            Assert.Equal("Действие", button.Text);
            Assert.Equal(new Size(120, 30), button.Size);
            Assert.Equal(new object[] { "второй", "второй" }, action.Received);
        }
    }
}
