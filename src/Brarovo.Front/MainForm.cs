/*
 * Shows a tab control whose first tab is the list of device events. Report appends one row per
 * call and may be called from any thread, and AddTab lets other front services place their own
 * panels next to it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Brarovo.Front
{
    /// <summary>
    /// Окно фронта: вкладка с тем, что сообщают устройства ввода (карты, штрих-коды, ошибки); другие службы фронта
    /// добавляют свои вкладки через AddTab
    /// </summary>
    public class MainForm : Form
    {
        private readonly TabControl tabs = new TabControl { Dock = DockStyle.Fill };
        private readonly ListView events = new ListView { Dock = DockStyle.Fill, View = View.Details, FullRowSelect = true };

        public MainForm()
        {
            Text = "Brarovo Front";
            Size = new Size(1000, 600);
            events.Columns.Add("Время", 70);
            events.Columns.Add("Устройство", 180);
            events.Columns.Add("Событие", 140);
            events.Columns.Add("Данные", 300);
            events.Columns.Add("Подробности", 290);
            Controls.Add(tabs);
            AddTab("Карты и штрих-коды", events);
        }

        public ListView Events
        {
            get { return events; }
        }

        /// <summary>
        /// Добавить вкладку службы фронта
        /// </summary>
        public void AddTab(string text, Control control)
        {
            var page = new TabPage(text);
            // The control is always docked to fill its page, overriding any Dock it was given.
            control.Dock = DockStyle.Fill;
            page.Controls.Add(control);
            tabs.TabPages.Add(page);
        }

        /// <summary>
        /// Показать сообщение устройства (из любого потока)
        /// </summary>
        public void Report(string source, string message, string data, string details)
        {
            if (InvokeRequired)
            {
                // BeginInvoke posts the call to the UI thread and returns at once, so the calling
                // thread never waits for the window.
                BeginInvoke(new Action(() => Report(source, message, data, details)));
                return;
            }
            var item = new ListViewItem(new[] { DateTime.Now.ToString("HH:mm:ss"), source, message, data ?? string.Empty, details ?? string.Empty });
            events.Items.Add(item);
            // Before the list has a handle, as during startup, rows are added without scrolling to
            // them.
            if (events.IsHandleCreated)
            {
                item.EnsureVisible();
            }
        }
    }
}
