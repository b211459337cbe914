// Stand-in for the preview window of Stimulsoft Reports.Net (not served): a plain window with one tab per built page.
using System.Drawing;
using System.Windows.Forms;

namespace Stimulsoft.Report.Viewer
{
    /// <summary>Окно просмотра построенных страниц отчёта.</summary>
    internal sealed class StiPreviewForm : Form
    {
        public StiPreviewForm(StiReport report)
        {
            Text = StiConfig.Localize("Viewer.Preview", "Preview") + " - " + report.ReportAlias;
            Size = new Size(800, 700);
            StartPosition = FormStartPosition.CenterScreen;

            var tabs = new TabControl { Dock = DockStyle.Fill };
            for (var i = 0; i < report.RenderedPages.Count; i++)
            {
                var tab = new TabPage(StiConfig.Localize("Viewer.Page", "Page") + " " + (i + 1));
                // Each built page appears here as plain, read-only monospaced text in a text box,
                // unlike the Stimulsoft viewer, which draws the rendered page.
                tab.Controls.Add(new TextBox
                {
                    Dock = DockStyle.Fill,
                    Multiline = true,
                    ReadOnly = true,
                    WordWrap = false,
                    ScrollBars = ScrollBars.Both,
                    BackColor = Color.White,
                    Font = new Font(FontFamily.GenericMonospace, 9f),
                    Text = report.RenderedPages[i]
                });
                tabs.TabPages.Add(tab);
            }

            Controls.Add(tabs);
        }
    }
}
