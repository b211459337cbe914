/*
 * Checks the back-office host: PluginHost pairing plugins with the adapters that accept them and
 * merging their menu groups into the navigation, and MainForm opening, switching and closing tabs.
 * The nested Page logs every lifecycle callback in order, and Plugin, OtherPlugin and Adapter keep
 * what the host hands them. The assertions read those records after the calls.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Brarovo.BackApi.Core;
using Brarovo.BackApi.Core.Plugin;
using Brarovo.BackOffice;
using Brarovo.Framework.Plugin;
using Brarovo.Plugin.AlcoholDeclaration;
using Brarovo.PluginAdapter.AlcoholDeclaration;
using Brarovo.UI.Common.UserAndPermission;
using Xunit;
using NavMenuItem = Brarovo.BackApi.Core.MenuItem;

namespace Brarovo.Tests
{
    public class BackOfficeHostTests
    {
        /// <summary>
        /// Each callback appends its name to Calls. Load and AllowClose set what LoadData and
        /// Closed return, so a test can make loading fail or refuse a close.
        /// </summary>
        private class Page : PluginTabPageBase
        {
            public readonly List<string> Calls = new List<string>();
            public bool Load = true;
            public bool AllowClose = true;
            private readonly string id;

            public Page(string id) : base("Страница " + id)
            {
                this.id = id;
            }

            public override UserControl CreateControl() { Calls.Add("create"); return new UserControl(); }
            public override string GetTabPageId() { return id; }
            public override bool LoadData(UserControl control) { Calls.Add("load"); return Load; }
            public override void Focused(UserControl control, bool closing) { Calls.Add("focused"); }
            public override void LostFocus(UserControl control) { Calls.Add("lost"); }
            public override bool Closed(UserControl control) { Calls.Add("closed"); return AllowClose; }
        }

        private class Plugin : IPlugin
        {
            public IPluginAdapter Adapter;
            public void SetAdapter(IPluginAdapter adapter) { Adapter = adapter; }
        }

        private class OtherPlugin : IPlugin
        {
            public bool GotNoAdapter;
            public void SetAdapter(IPluginAdapter adapter) { GotNoAdapter = adapter == null; }
        }

        /// <summary>
        /// Accepts only Plugin instances, so OtherPlugin is left without an adapter. Activate and
        /// Deactivate leave flags for the test to assert.
        /// </summary>
        private class Adapter : IPluginAdapter
        {
            public Plugin Active;
            public bool Deactivated;
            public bool IsSupportedPlugin(IPlugin plugin) { return plugin is Plugin; }
            public void Activate(IPlugin plugin) { Active = (Plugin)plugin; }
            public void Deactivate() { Deactivated = true; }
        }

        [Fact]
        public void BindsEachPluginToTheAdapterThatSupportsItAndDeactivates()
        {
            var plugin = new Plugin();
            var adapter = new Adapter();
            var other = new OtherPlugin();
            // One plugin the adapter accepts and one it rejects. The expected result is a single
            // binding, the accepted plugin and the adapter linked both ways, and a null adapter
            // for the rejected plugin.
            var host = new PluginHost(new IPlugin[] { plugin, other }, new IPluginAdapter[] { adapter });

            host.Bind();
            host.Deactivate();

            Assert.Same(adapter, plugin.Adapter);
            Assert.Same(plugin, adapter.Active);
            Assert.Single(host.Bindings);
            Assert.True(other.GotNoAdapter);
            Assert.True(adapter.Deactivated);
        }

        [Fact]
        public void NavigationMergesGroupsOfOneNameAndHidesItemsWithoutPermission()
        {
            var plugin = new AlcoholDeclarationPlugin();
            var adapter = new AlcoholDeclarationAdapter();
            var host = new PluginHost(new IPlugin[] { plugin }, new IPluginAdapter[] { adapter });
            host.Bind();
            // Has the same name as the group the alcohol-declaration plugin adds, so the two are
            // expected to merge into one group.
            var own = new MenuGroup("Отчёты", new BaseMenuItem[] { new NavMenuItem(new Page("own")) }, "OwnReports");

            // The permission check is a predicate: the first call grants only CAN_ACCESS_REPORTS,
            // and the second grants nothing.
            var withReports = host.BuildNavigation(new[] { own }, p => p == Permission.CAN_ACCESS_REPORTS);
            var withoutReports = host.BuildNavigation(new[] { own }, p => false);

            Assert.Same(adapter, plugin.Adapter);
            Assert.Equal("Отчёты", withReports.Single().Name);
            // With the permission, the plugin's two items come first and the own page item last.
            // Without it, only the own item remains, and the group still appears.
            Assert.Equal(new[] { "Алкогольная декларация", "Журнал алкогольных деклараций", "Страница own" }, withReports.Single().Items.Cast<NavMenuItem>().Select(i => i.Name));
            Assert.Equal(new[] { "Страница own" }, withoutReports.Single().Items.Cast<NavMenuItem>().Select(i => i.Name));
        }

        [Fact]
        public void TabLifeCycleOpensOncePerIdSwitchesAndRespectsARefusedClose()
        {
            var first = new Page("first") { AllowClose = false };
            var second = new Page("second");
            var refused = new Page("refused") { Load = false };
            using (var form = new MainForm(new MenuGroup[0]))
            {
                var tab = form.OpenTab(first);
                Assert.Same(tab, form.OpenTab(new Page("first")));
                form.Run(new NavMenuItem(second));
                // A page whose LoadData returns false gets no tab, so only first and second are
                // open and the count below is 2.
                Assert.Null(form.OpenTab(refused));

                Assert.False(form.CloseTab(tab));
                Assert.Equal(2, form.Tabs.TabPages.Count);
                Assert.True(form.CloseTab(form.Tabs.TabPages["second"]));

                // The lists fix the order. Opening gives create, load and focused, and switching
                // away gives lost. The refused close ends with first focused again.
                Assert.Equal(new[] { "create", "load", "focused", "lost", "closed", "focused" }, first.Calls);
                Assert.Equal(new[] { "create", "load", "focused", "closed" }, second.Calls);
                Assert.Equal("Страница first", tab.Text);
                Assert.Equal(1, form.Tabs.TabPages.Count);
            }
        }

        [Fact]
        public void RightClickOnATabHeaderClosesThatTabAndTheNextCurrentTabIsShown()
        {
            using (var form = new MainForm(new MenuGroup[0]))
            {
                form.Show();
                var first = form.OpenTab(new Page("first"));
                var second = form.OpenTab(new Page("second"));
                var third = form.OpenTab(new Page("third"));
                // Header rectangle of the first tab. The first click lands 40 pixels below it,
                // inside the page area, and must not open the tab menu.
                var header = form.Tabs.GetTabRect(0);
                RightClick(form.Tabs, header.X + 2, header.Bottom + 40);
                Assert.False(form.TabMenu.Visible);
                RightClick(form.Tabs, header.X + 2, header.Y + 2);
                // The first menu item closes the tab whose header was clicked, which is the first
                // tab and not the selected third one.
                form.TabMenu.Items[0].PerformClick();

                Assert.True(first.IsDisposed);
                Assert.Same(third, form.Tabs.SelectedTab);
                form.Tabs.SelectedTab = second;
                Assert.True(form.CloseTab(second));
                Assert.True(third.Visible);
            }
        }

        /// <summary>
        /// Raises a right-button mouse-up at x, y through the protected Control.OnMouseUp, reached
        /// by reflection, so the tab control reacts as it would to a click.
        /// </summary>
        private static void RightClick(Control control, int x, int y)
        {
            typeof(Control).GetMethod("OnMouseUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(control, new object[] { new MouseEventArgs(MouseButtons.Right, 1, x, y, 0) });
        }
    }
}
