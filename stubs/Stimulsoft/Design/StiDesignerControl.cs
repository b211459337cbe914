// Stand-in for the report designer controls of Stimulsoft Reports.Net (Stimulsoft.Report.Design, not served):
// a plain panel over a report that shows what it holds (pages, business objects of the dictionary with their
// columns, registered data) and lets the user rename the aliases of business objects and columns. "Save" raises
// StiOptions.Engine.GlobalEvents.SavingReportInDesigner; closing the host window raises ClosingDesigner.
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Stimulsoft.Report.Check;
using Stimulsoft.Report.Dictionary;

namespace Stimulsoft.Report.Design
{
    /// <summary>Дизайнер отчёта.</summary>
    public class StiDesignerControl : UserControl
    {
        private const string NameSeparator = "   (";

        private readonly Label captionLabel;
        private readonly Label helpLabel;
        private readonly TreeView tree;
        private readonly ListBox checksList;
        private StiReport report;
        private Form hostForm;
        private bool showCaption = true;
        private bool showHelp = true;

        /// <summary>
        /// Builds only a tree of the report with alias renaming, a check list, a help line and
        /// three toolbar buttons, unlike the real designer control, which edits pages, components
        /// and data in full.
        /// </summary>
        public StiDesignerControl()
        {
            tree = new TreeView { Dock = DockStyle.Fill, LabelEdit = true, HideSelection = false };
            tree.BeforeLabelEdit += (sender, e) => e.CancelEdit = !(e.Node.Tag is StiBusinessObject || e.Node.Tag is StiDataColumn);
            tree.AfterLabelEdit += TreeAfterLabelEdit;
            tree.KeyDown += (sender, e) =>
            {
                if (e.KeyCode == Keys.F2 && tree.SelectedNode != null)
                {
                    tree.SelectedNode.BeginEdit();
                }
            };
            checksList = new ListBox { Dock = DockStyle.Bottom, Height = 110, Visible = false };
            helpLabel = new Label
            {
                Dock = DockStyle.Bottom,
                Height = 20,
                Text = StiConfig.Localize("Designer.Help", "F2 renames the alias of the selected business object or column.")
            };
            captionLabel = new Label { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleLeft };
            captionLabel.Font = new Font(captionLabel.Font, FontStyle.Bold);

            var toolStrip = new ToolStrip { GripStyle = ToolStripGripStyle.Hidden, Dock = DockStyle.Top };
            toolStrip.Items.Add(StiConfig.Localize("Designer.Save", "Save"), null, (sender, e) => SaveReport());
            toolStrip.Items.Add(StiConfig.Localize("Designer.CheckForIssues", "Check for issues"), null, (sender, e) => ShowChecks())
                .Available = StiOptions.Designer.Ribbon.ShowMainMenuCheckForIssues;
            toolStrip.Items.Add(StiConfig.Localize("Designer.Close", "Close"), null, (sender, e) => FindForm()?.Close())
                .Available = StiOptions.Designer.Ribbon.ShowMainMenuClose;

            Controls.Add(tree);
            Controls.Add(checksList);
            Controls.Add(helpLabel);
            Controls.Add(captionLabel);
            Controls.Add(toolStrip);
        }

        /// <summary>Редактируемый отчёт.</summary>
        public StiReport Report
        {
            get { return report; }
            set
            {
                report = value;
                checksList.Visible = false;
                RefreshView();
            }
        }

        /// <summary>Показывать заголовок с именем отчёта.</summary>
        public bool ShowCaption
        {
            get { return showCaption; }
            set { captionLabel.Visible = showCaption = value; }
        }

        /// <summary>Показывать строку подсказки.</summary>
        public bool ShowHelp
        {
            get { return showHelp; }
            set { helpLabel.Visible = showHelp = value; }
        }

        /// <summary>Проверяет отчёт и показывает результаты под деревом.</summary>
        protected void ShowChecks()
        {
            if (report == null)
            {
                return;
            }

            var checks = new StiCheckEngine().CheckReport(report);
            checksList.Items.Clear();
            checksList.Items.AddRange(checks.Cast<object>().ToArray());
            if (!checks.Any())
            {
                checksList.Items.Add(StiConfig.Localize("Designer.NoIssues", "No issues found."));
            }

            checksList.Visible = true;
        }

        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            HookHostForm();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            HookHostForm();
        }

        private void HookHostForm()
        {
            var form = FindForm();
            if (form == hostForm)
            {
                return;
            }

            if (hostForm != null)
            {
                hostForm.FormClosing -= HostFormClosing;
            }

            hostForm = form;
            if (hostForm != null)
            {
                hostForm.FormClosing += HostFormClosing;
            }
        }

        private void HostFormClosing(object sender, FormClosingEventArgs e)
        {
            // Окно уже решили не закрывать — дизайнер не закрывается.
            if (e.Cancel || report == null)
            {
                return;
            }

            var args = new CancelEventArgs();
            StiOptions.Engine.GlobalEvents.InvokeClosingDesigner(this, args);
            if (args.Cancel)
            {
                e.Cancel = true;
                return;
            }

            if (StiOptions.Designer.DontAskSaveReport || !report.IsModified)
            {
                return;
            }

            var answer = MessageBox.Show(this, StiConfig.Localize("Designer.SaveQuestion", "Save the report") + " \"" + report.ReportAlias + "\"?",
                hostForm.Text, MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question);
            if (answer == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
            else if (answer == DialogResult.Yes)
            {
                SaveReport();
            }
        }

        /// <summary>
        /// With no SavingReportInDesigner handler this stub saves nothing and leaves the report
        /// marked as modified, whereas the real designer then saves through its own file dialog.
        /// </summary>
        private void SaveReport()
        {
            if (report != null && StiOptions.Engine.GlobalEvents.InvokeSavingReportInDesigner(this, new StiSavingObjectEventArgs()))
            {
                report.IsModified = false;
            }
        }

        private void TreeAfterLabelEdit(object sender, NodeLabelEditEventArgs e)
        {
            e.CancelEdit = true;
            var label = e.Label;
            if (label == null)
            {
                return;
            }

            var cut = label.IndexOf(NameSeparator, StringComparison.Ordinal);
            var alias = (cut >= 0 ? label.Substring(0, cut) : label).Trim();
            if (alias.Length == 0)
            {
                return;
            }

            var businessObject = e.Node.Tag as StiBusinessObject;
            var column = e.Node.Tag as StiDataColumn;
            if (businessObject != null)
            {
                businessObject.Alias = alias;
            }
            else if (column != null)
            {
                column.Alias = alias;
            }

            report.IsModified = true;
            var node = e.Node;
            BeginInvoke(new Action(() => node.Text = NodeText(node.Tag)));
        }

        private void RefreshView()
        {
            tree.BeginUpdate();
            tree.Nodes.Clear();
            if (report != null)
            {
                captionLabel.Text = report.ReportAlias;

                var root = tree.Nodes.Add(report.ReportAlias + NameSeparator + report.ReportName + ", "
                    + report.ReportUnit + ", " + report.ScriptLanguage + ")");
                var pages = root.Nodes.Add(StiConfig.Localize("Designer.Pages", "Pages"));
                foreach (var page in report.Pages.Pages)
                {
                    pages.Nodes.Add(page.Name + NameSeparator + page.PaperSize + ")");
                }

                var businessObjects = root.Nodes.Add(StiConfig.Localize("Designer.BusinessObjects", "Business objects"));
                foreach (var businessObject in report.Dictionary.BusinessObjects.Items)
                {
                    businessObjects.Nodes.Add(BusinessObjectNode(businessObject));
                }

                var data = root.Nodes.Add(StiConfig.Localize("Designer.Data", "Registered data"));
                foreach (var item in report.BusinessObjectsData)
                {
                    var list = item.Value as ICollection;
                    data.Nodes.Add(item.Key + ": " + (item.Value == null ? "null" : StiBusinessObject.ItemType(item.Value.GetType()).Name)
                        + (list != null ? " [" + list.Count + "]" : string.Empty));
                }

                root.Expand();
                businessObjects.ExpandAll();
                data.Expand();
            }

            tree.EndUpdate();
        }

        private static TreeNode BusinessObjectNode(StiBusinessObject businessObject)
        {
            var node = new TreeNode(NodeText(businessObject)) { Tag = businessObject };
            foreach (var column in businessObject.Columns.Items)
            {
                node.Nodes.Add(new TreeNode(NodeText(column)) { Tag = column });
            }

            foreach (var child in businessObject.BusinessObjects.Items)
            {
                node.Nodes.Add(BusinessObjectNode(child));
            }

            return node;
        }

        private static string NodeText(object item)
        {
            var businessObject = item as StiBusinessObject;
            if (businessObject != null)
            {
                return businessObject.Caption + NameSeparator + businessObject.Name + ")";
            }

            var column = (StiDataColumn)item;
            var typeName = column.Type != null ? column.Type.Name : column.TypeName + "?";
            return column.Caption + NameSeparator + column.Name + ": " + typeName + ")";
        }
    }

    /// <summary>Дизайнер отчёта с лентой.</summary>
    public class StiRibbonDesignerControl : StiDesignerControl
    {
        /// <summary>Кнопка «Проверка отчёта».</summary>
        public void sbpReportChecker_Click(object sender, EventArgs e)
        {
            ShowChecks();
        }
    }
}
