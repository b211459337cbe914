// Stand-in for DevExpress Utils.Menu (not served): menu items that a view shows as a real context menu.
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Menu
{
    public class DXMenuItem
    {
        public DXMenuItem()
        {
        }

        public DXMenuItem(string caption, EventHandler click)
        {
            Caption = caption;
            Click += click;
        }

        /// <summary>
        /// Caption and Click are internal here, while DevExpress exposes both publicly.
        /// </summary>
        internal string Caption { get; set; }

        internal event EventHandler Click;

        /// <summary>Пункт WinForms-меню, выполняющий этот пункт.</summary>
        internal virtual ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption);
            item.Click += (s, e) => OnClick();
            return item;
        }

        internal void OnClick()
        {
            var handler = Click;
            if (handler != null) handler(this, EventArgs.Empty);
        }
    }

    public class DXMenuItemCollection : CollectionBase
    {
        public void Add(DXMenuItem item)
        {
            List.Add(item);
        }
    }

    public class DXSubMenuItem : DXMenuItem
    {
        public DXSubMenuItem()
        {
            Items = new DXMenuItemCollection();
        }

        public DXMenuItemCollection Items { get; private set; }

        internal override ToolStripItem CreateToolStripItem()
        {
            var item = new ToolStripMenuItem(Caption);
            foreach (DXMenuItem child in Items) item.DropDownItems.Add(child.CreateToolStripItem());
            return item;
        }
    }

    public class DXPopupMenu : DXSubMenuItem
    {
        /// <summary>Показывает пункты меню как контекстное меню в точке <paramref name="point"/> элемента.</summary>
        internal ContextMenuStrip ShowPopup(Control control, Point point)
        {
            var strip = new ContextMenuStrip();
            foreach (DXMenuItem item in Items) strip.Items.Add(item.CreateToolStripItem());
            strip.Closed += (s, e) => control.BeginInvoke(new Action(strip.Dispose));
            strip.Show(control, point);
            return strip;
        }
    }
}
