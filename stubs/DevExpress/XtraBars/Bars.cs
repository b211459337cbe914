// Stand-in for DevExpress XtraBars (not served): bar manager, bars, bar items and the popup menu,
// shown as WinForms ToolStrips and a ContextMenuStrip that run their items.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;

namespace DevExpress.XtraBars
{
    [Flags]
    public enum BarCanDockStyle
    {
        Floating = 1,
        Left = 2,
        Top = 4,
        Right = 8,
        Bottom = 16,
        Standalone = 32,
        All = Floating | Left | Top | Right | Bottom | Standalone
    }

    public enum BarDockStyle
    {
        None,
        Left,
        Top,
        Right,
        Bottom,
        Standalone
    }

    public class ItemClickEventArgs : EventArgs
    {
        public ItemClickEventArgs(BarItem item)
        {
            Item = item;
        }

        internal BarItem Item { get; private set; }
    }

    public delegate void ItemClickEventHandler(object sender, ItemClickEventArgs e);

    /// <summary>Команда, которую показывают бары и меню.</summary>
    public class BarItem : Component
    {
        private bool enabled = true;

        public event ItemClickEventHandler ItemClick;

        public string Caption { get; set; }
        public int Id { get; set; }
        public string Name { get; set; }

        public bool Enabled
        {
            get { return enabled; }
            // Only the flag is stored, and a menu item copies it when it is created. Unlike
            // DevExpress, which refreshes the item's shown links, already built items keep their
            // old state.
            set { enabled = value; }
        }

        /// <summary>Выполняет команду: ItemClick.</summary>
        internal void PerformClick()
        {
            var handler = ItemClick;
            if (handler != null) handler(this, new ItemClickEventArgs(this));
        }

        /// <summary>Пункт меню, выполняющий команду.</summary>
        internal ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption) { Enabled = enabled };
            item.Click += (s, e) => PerformClick();
            return item;
        }
    }

    public class BarButtonItem : BarItem
    {
    }

    public class BarItemCollection : NotifyingCollection
    {
        public void AddRange(BarItem[] items)
        {
            foreach (var item in items) AddItem(item);
        }
    }

    public class BarOptions
    {
        public bool AllowQuickCustomization { get; set; }
        public bool DrawDragBorder { get; set; }
        public bool UseWholeRow { get; set; }
    }

    /// <summary>Панель команд у края формы (в BarDockControl своей стороны).</summary>
    public class Bar
    {
        public Bar()
        {
            OptionsBar = new BarOptions();
        }

        public string BarName { get; set; }
        public BarCanDockStyle CanDockStyle { get; set; }
        public int DockCol { get; set; }
        public int DockRow { get; set; }
        public BarDockStyle DockStyle { get; set; }
        public BarOptions OptionsBar { get; private set; }
    }

    public class BarCollection : NotifyingCollection
    {
        public void AddRange(Bar[] bars)
        {
            foreach (var bar in bars) AddItem(bar);
        }
    }

    /// <summary>Край формы, к которому пристают бары.</summary>
    public class BarDockControl : Control
    {
        public BarDockControl()
        {
            Size = Size.Empty;
        }

        /// <summary>Показывает бары этой стороны полосами ToolStrip.</summary>
        internal void ShowBars(BarDockStyle side, BarCollection bars)
        {
            Controls.Clear();
            Dock = side == BarDockStyle.Top ? DockStyle.Top : side == BarDockStyle.Bottom ? DockStyle.Bottom
                : side == BarDockStyle.Left ? DockStyle.Left : DockStyle.Right;
            var extent = 0;
            foreach (Bar bar in bars)
            {
                if (bar.DockStyle != side) continue;
                // Each strip carries only the bar's name and no buttons, and DockRow and DockCol
                // are ignored. DevExpress shows the bar's item links, placed by dock row and
                // column.
                var strip = new ToolStrip { Dock = Dock, GripStyle = ToolStripGripStyle.Hidden, Text = bar.BarName };
                if (side == BarDockStyle.Left || side == BarDockStyle.Right) strip.LayoutStyle = ToolStripLayoutStyle.VerticalStackWithOverflow;
                Controls.Add(strip);
                extent += side == BarDockStyle.Left || side == BarDockStyle.Right ? strip.Width : strip.Height;
            }
            if (Dock == DockStyle.Top || Dock == DockStyle.Bottom) Height = extent;
            else Width = extent;
        }
    }

    public class BarDockControlCollection : NotifyingCollection
    {
        public void Add(BarDockControl c)
        {
            AddItem(c);
        }
    }

    /// <summary>Хранит бары, их края и команды формы.</summary>
    public class BarManager : Component, ISupportInitialize
    {
        private static readonly BarDockStyle[] Sides = { BarDockStyle.Top, BarDockStyle.Bottom, BarDockStyle.Left, BarDockStyle.Right };

        public BarManager()
        {
            Bars = new BarCollection();
            DockControls = new BarDockControlCollection();
            Items = new BarItemCollection();
        }

        public BarCollection Bars { get; private set; }
        public BarDockControlCollection DockControls { get; private set; }
        public BarItemCollection Items { get; private set; }
        public Control Form { get; set; }
        public int MaxItemId { get; set; }

        public void BeginInit()
        {
        }

        /// <summary>Края — в порядке добавления: верх, низ, лево, право.</summary>
        public void EndInit()
        {
            // A dock control's side comes from its place in DockControls: first top, then bottom,
            // left and right. Its Dock is overwritten, and any fifth or later control is left
            // alone. DevExpress docks each control by its own Dock setting.
            for (var i = 0; i < DockControls.Count && i < Sides.Length; i++)
            {
                ((BarDockControl)((System.Collections.IList)DockControls)[i]).ShowBars(Sides[i], Bars);
            }
        }
    }

    public class LinkPersistInfo
    {
        public LinkPersistInfo(BarItem item)
        {
            Item = item;
        }

        internal BarItem Item { get; private set; }
    }

    public class LinksInfo : NotifyingCollection
    {
        public void AddRange(LinkPersistInfo[] links)
        {
            foreach (var link in links) AddItem(link);
        }
    }

    /// <summary>Контекстное меню из команд LinksPersistInfo.</summary>
    public class PopupMenu : Component, ISupportInitialize
    {
        private ContextMenuStrip strip;

        public PopupMenu()
        {
            LinksPersistInfo = new LinksInfo();
        }

        public event CancelEventHandler BeforePopup;

        public LinksInfo LinksPersistInfo { get; private set; }
        public BarManager Manager { get; set; }
        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        /// <summary>Показывает меню в точке экрана <paramref name="p"/> (если BeforePopup не отменил).</summary>
        public void ShowPopup(Point p)
        {
            var e = new CancelEventArgs();
            var handler = BeforePopup;
            if (handler != null) handler(this, e);
            if (e.Cancel) return;
            if (strip != null) strip.Dispose();
            strip = new ContextMenuStrip();
            foreach (LinkPersistInfo link in LinksPersistInfo) strip.Items.Add(link.Item.CreateToolStripItem());
            strip.Show(p);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && strip != null) strip.Dispose();
            base.Dispose(disposing);
        }
    }
}
