// Stand-in for DevExpress XtraTab (not served): a tab control whose pages are panels; built on a WinForms TabControl.
using System;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraTab
{
    public class TabPageChangedEventArgs : EventArgs
    {
        public TabPageChangedEventArgs(XtraTabPage prevPage, XtraTabPage page)
        {
            PrevPage = prevPage;
            Page = page;
        }

        /// <summary>
        /// Internal here, while DevExpress exposes PrevPage publicly on this class.
        /// </summary>
        internal XtraTabPage PrevPage { get; private set; }

        public XtraTabPage Page { get; private set; }
    }

    public delegate void TabPageChangedEventHandler(object sender, TabPageChangedEventArgs e);

    /// <summary>Страница: панель с заголовком вкладки (Text).</summary>
    public class XtraTabPage : Panel
    {
        internal TabPage Tab { get; private set; }

        public XtraTabPage()
        {
            Tab = new TabPage();
            Dock = DockStyle.Fill;
            Tab.Controls.Add(this);
        }

        protected override void OnTextChanged(EventArgs e)
        {
            base.OnTextChanged(e);
            Tab.Text = Text;
        }
    }

    public class XtraTabPageCollection : NotifyingCollection
    {
        internal XtraTabPage this[int index]
        {
            get { return (XtraTabPage)List[index]; }
        }

        public void AddRange(XtraTabPage[] pages)
        {
            foreach (var page in pages) AddItem(page);
        }
    }

    public class XtraTabControl : Control, ISupportInitialize
    {
        private readonly TabControl tabs;
        private XtraTabPage selectedPage;
        private bool showing;

        public XtraTabControl()
        {
            tabs = new TabControl { Dock = DockStyle.Fill };
            tabs.SelectedIndexChanged += (s, e) => OnTabSelected();
            Controls.Add(tabs);
            TabPages = new XtraTabPageCollection();
            TabPages.Changed += (s, e) => ShowPages();
            Size = new System.Drawing.Size(300, 300);
        }

        public event TabPageChangedEventHandler SelectedPageChanged;

        public XtraTabPageCollection TabPages { get; private set; }

        public XtraTabPage SelectedTabPage
        {
            get { return selectedPage; }
            set
            {
                if (value != null && value.Tab.Parent == tabs) tabs.SelectedTab = value.Tab;
                else SetSelected(value);
            }
        }

        /// <summary>
        /// Does nothing: pages added before EndInit are shown when the collection raises Changed or
        /// when EndInit runs.
        /// </summary>
        public void BeginInit()
        {
        }

        public void EndInit()
        {
            ShowPages();
        }

        private void ShowPages()
        {
            var selected = selectedPage;
            showing = true;
            tabs.TabPages.Clear();
            for (var i = 0; i < TabPages.Count; i++) tabs.TabPages.Add(TabPages[i].Tab);
            if (selected != null && ((System.Collections.IList)TabPages).Contains(selected)) tabs.SelectedTab = selected.Tab;
            showing = false;
            OnTabSelected();
        }

        private void OnTabSelected()
        {
            if (showing) return;
            var tab = tabs.SelectedTab;
            SetSelected(tab == null ? null : (XtraTabPage)tab.Controls[0]);
        }

        private void SetSelected(XtraTabPage page)
        {
            if (page == selectedPage) return;
            var previous = selectedPage;
            selectedPage = page;
            var handler = SelectedPageChanged;
            if (handler != null) handler(this, new TabPageChangedEventArgs(previous, page));
        }
    }
}
