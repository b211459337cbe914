/*
 * Shows menu groups as a tree on the left and opens their entries as tabs on the right, with one
 * tab per page id. Activating a node by double-click or Enter goes through Run, which opens an
 * ITabPage through OpenTab, invokes a delegate, or follows a nested menu item. openPages maps each
 * open TabPage to the ITabPage that built it, and current holds the tab whose page was last told
 * it has focus, so SwitchTo can send LostFocus to the old page and Focused to the new one.
 * CloseTab asks the page's Closed hook first and may be refused; closing the window runs
 * CloseAllTabs and is cancelled on the first refusal.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Brarovo.BackApi.Core;
using NavMenuItem = Brarovo.BackApi.Core.MenuItem;

namespace Brarovo.BackOffice
{
    /// <summary>
    /// Главное окно BackOffice: навигационный список групп слева, вкладки справа
    /// </summary>
    public class MainForm : Form
    {
        /// <summary>
        /// HideSelection is off so the selected node stays highlighted while focus is in a tab,
        /// which is the node Enter runs.
        /// </summary>
        private readonly TreeView navigation = new TreeView { Dock = DockStyle.Left, Width = 260, HideSelection = false };
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        /// <summary>
        /// Holds only tabs opened through OpenTab; ControlOf relies on each such tab's first
        /// control being the page's UserControl.
        /// </summary>
        private readonly Dictionary<TabPage, ITabPage> openPages = new Dictionary<TabPage, ITabPage>();
        private readonly ContextMenuStrip tabMenu = new ContextMenuStrip();
        /// <summary>
        /// The tab whose page last received Focused; set to null when that tab is closed, so
        /// SwitchTo never sends LostFocus to a closed page.
        /// </summary>
        private TabPage current;
        /// <summary>
        /// True only while CloseTab removes a tab and reselects the next one, so the page that
        /// gains focus during that step is told it did so because a tab closed.
        /// </summary>
        private bool closingTab;

        public MainForm(IEnumerable<MenuGroup> groups)
        {
            Text = "Brarovo BackOffice";
            Size = new Size(1100, 700);
            // меню - только над заголовками вкладок, для вкладки под мышью: Mono не выбирает вкладку правым щелчком
            TabPage clicked = null;
            tabMenu.Items.Add(new ToolStripMenuItem("Закрыть вкладку", null, (s, e) => CloseTab(clicked)));
            tabs.MouseUp += (s, e) =>
            {
                // A left click, or a right click outside every tab header, resets clicked to null
                // and shows no menu.
                clicked = e.Button == MouseButtons.Right ? TabAt(e.Location) : null;
                if (clicked != null)
                {
                    tabMenu.Show(tabs, e.Location);
                }
            };
            // экран вкладки может закрыть её сам
            Brarovo.Framework.UI.Common.TabManager.INSTANCE.CurrentTabCloser = () => CloseTab(tabs.SelectedTab);
            // Selection changes made by the user or by code reach SwitchTo here; OpenTab and
            // CloseTab call it again directly, and if this handler already ran, the equality check
            // in SwitchTo makes that second call do nothing.
            tabs.SelectedIndexChanged += (s, e) => SwitchTo(tabs.SelectedTab);
            // Group nodes, sub-group labels and separators carry no NavMenuItem tag, so the cast
            // gives null and Run ignores them.
            navigation.NodeMouseDoubleClick += (s, e) => Run(e.Node.Tag as NavMenuItem);
            navigation.KeyDown += (s, e) =>
            {
                if (e.KeyCode == Keys.Enter && navigation.SelectedNode != null)
                {
                    Run(navigation.SelectedNode.Tag as NavMenuItem);
                }
            };
            // The fill control is added before the left-docked tree because WinForms docks the
            // last added control first, so the tree takes its strip and the tabs fill the rest.
            Controls.Add(tabs);
            Controls.Add(navigation);
            FillNavigation(groups);
            // Tabs are closed one at a time; the first page that refuses cancels the window close,
            // and tabs closed before it stay closed.
            FormClosing += (s, e) => e.Cancel = !CloseAllTabs();
        }

        public TabControl Tabs
        {
            get { return tabs; }
        }

        public TreeView Navigation
        {
            get { return navigation; }
        }

        /// <summary>Меню заголовка вкладки</summary>
        public ContextMenuStrip TabMenu
        {
            get { return tabMenu; }
        }

        /// <summary>
        /// Hit-tests only the tab headers, so a point in the page area or the empty strip gives
        /// null.
        /// </summary>
        private TabPage TabAt(Point point)
        {
            for (var i = 0; i < tabs.TabCount; i++)
            {
                if (tabs.GetTabRect(i).Contains(point))
                {
                    return tabs.TabPages[i];
                }
            }
            return null;
        }

        private void FillNavigation(IEnumerable<MenuGroup> groups)
        {
            foreach (var group in groups)
            {
                var groupNode = navigation.Nodes.Add(group.Id, group.Name);
                foreach (var item in group.Items)
                {
                    // Items of any other kind get no node.
                    if (item is NavMenuItem)
                    {
                        groupNode.Nodes.Add(new TreeNode(((NavMenuItem)item).Name) { Tag = item });
                    }
                    else if (item is MenuSubGroupLabel)
                    {
                        groupNode.Nodes.Add(new TreeNode(((MenuSubGroupLabel)item).Name) { ForeColor = SystemColors.GrayText });
                    }
                    else if (item is MenuSeparator)
                    {
                        groupNode.Nodes.Add(new TreeNode("────────") { ForeColor = SystemColors.GrayText });
                    }
                }
            }
            navigation.ExpandAll();
        }

        /// <summary>Выполняет элемент меню: вкладка открывается, делегат вызывается, вложенный элемент выполняется</summary>
        public void Run(NavMenuItem item)
        {
            // Null arrives from untagged nodes and at the end of a nested chain.
            if (item == null)
            {
                return;
            }
            // The tag decides the action: a tab page is opened, a delegate is called with no
            // arguments, and anything else is treated as a menu item and followed recursively, so
            // an unrelated tag ends in Run(null).
            if (item.Tag is ITabPage)
            {
                OpenTab((ITabPage)item.Tag);
            }
            else if (item.Tag is Delegate)
            {
                ((Delegate)item.Tag).DynamicInvoke();
            }
            else
            {
                Run(item.Tag as NavMenuItem);
            }
        }

        /// <summary>Открывает вкладку (одна вкладка на идентификатор); null, если страница отказалась загружаться</summary>
        public TabPage OpenTab(ITabPage page)
        {
            // The page id doubles as the TabPage Name, which is the key that ContainsKey and the
            // string indexer look up.
            var id = page.GetTabPageId();
            if (tabs.TabPages.ContainsKey(id))
            {
                tabs.SelectedTab = tabs.TabPages[id];
                return tabs.SelectedTab;
            }
            // The control exists before LoadData so the page can fill it; if loading fails,
            // nothing is added and no tab is created.
            var control = page.CreateControl();
            if (!page.LoadData(control))
            {
                return null;
            }
            control.Dock = DockStyle.Fill;
            var tab = new TabPage(page.GetTabPageName()) { Name = id };
            tab.Controls.Add(control);
            // Registered before the tab is added and selected, so the selection-change handler
            // already finds the page.
            openPages[tab] = page;
            tabs.TabPages.Add(tab);
            tabs.SelectedTab = tab;
            SwitchTo(tab);
            return tab;
        }

        /// <summary>
        /// Tabs not in openPages still become current but get no focus callbacks.
        /// </summary>
        private void SwitchTo(TabPage tab)
        {
            if (tab == current)
            {
                return;
            }
            if (current != null && openPages.ContainsKey(current))
            {
                openPages[current].LostFocus(ControlOf(current));
            }
            current = tab;
            if (tab != null && openPages.ContainsKey(tab))
            {
                // The second argument tells the page whether it gains focus because another tab
                // was just closed.
                openPages[tab].Focused(ControlOf(tab), closingTab);
            }
        }

        /// <summary>Закрывает вкладку, если страница не отказывается</summary>
        public bool CloseTab(TabPage tab)
        {
            // A null tab counts as closed, so the context menu and the page closer succeed when no
            // tab is targeted.
            if (tab == null)
            {
                return true;
            }
            // The page's Closed hook can veto; on false the tab, openPages and current are left as
            // they were.
            if (!openPages[tab].Closed(ControlOf(tab)))
            {
                return false;
            }
            // фокус уходит из вкладки в навигацию: Mono не снимает фокус с удаляемой вкладки
            navigation.Focus();
            // The page is forgotten and current cleared before removal, so the selection change
            // raised by the removal sends no LostFocus or Focused to the closing page.
            openPages.Remove(tab);
            if (current == tab)
            {
                current = null;
            }
            closingTab = true;
            tabs.TabPages.Remove(tab);
            // Mono не показывает вкладку, ставшую текущей на месте удалённой: выбираем её заново
            var next = tabs.SelectedIndex;
            // Both assignments raise selection changes while closingTab is true, so the page shown
            // next receives Focused with the closing flag set.
            tabs.SelectedIndex = -1;
            tabs.SelectedIndex = next;
            // Covers a reselection that raised no change event; with no tabs left SelectedTab is
            // null and current stays null.
            SwitchTo(tabs.SelectedTab);
            closingTab = false;
            // Disposed last, after its page's Closed hook and its removal; disposing the TabPage
            // also disposes the page control inside it.
            tab.Dispose();
            return true;
        }

        private bool CloseAllTabs()
        {
            // Iterates a snapshot because CloseTab removes entries from openPages.
            foreach (var tab in new List<TabPage>(openPages.Keys))
            {
                if (!CloseTab(tab))
                {
                    return false;
                }
            }
            return true;
        }

        private static UserControl ControlOf(TabPage tab)
        {
            // Matches OpenTab, which adds the page control as the tab's only child.
            return (UserControl)tab.Controls[0];
        }
    }
}
