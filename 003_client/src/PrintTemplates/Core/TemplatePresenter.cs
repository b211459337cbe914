/*
 * Builds one combined Stimulsoft report from several template packages while a cancellable
 * progress dialog is shown. GetReport opens the modal dialog, whose DoWork handler runs with a
 * BackgroundWorker as sender. That handler waits until the dialog is visible, then loads server
 * data for document providers and turns each provider's models into reports through its creator.
 * It renders every report into the shared report as a sub-report. DoWork records the outcome in
 * the exception, isEmpty and cancellationPending fields, which GetReport reads after the dialog
 * closes to decide whether to show a message, rethrow, return null or return the report.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Providers;
using Brarovo.UI.Common.Controls;
using Brarovo.UI.PrintTemplates.Core.Properties;
using Brarovo.Windows.Forms.Helper;
using Stimulsoft.Report;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Core
{
    public class TemplatePresenter
    {
        /// <summary>
        /// The fill-data progress text appears only when the total model count exceeds this: 6
        /// models show it, 5 do not.
        /// </summary>
        private const int DocumentCountMinVisible = 5;

        /// <summary>
        /// Every rendered sub-report is added to this single instance, and GetReport returns this
        /// same object.
        /// </summary>
        private readonly StiReport report = new StiReport();
        private readonly IEnumerable<TemplatePresenterData> presenterData;

        private readonly LongTaskDialog dialog;

        /// <summary>
        /// Set by the dialog's Shown event; DoWork blocks on it so that dialog.Invoke is only
        /// called once the dialog window exists. Being a manual-reset event, it stays set after the
        /// first show.
        /// </summary>
        private readonly ManualResetEvent syncEventDlg = new ManualResetEvent(false);
        /// <summary>
        /// The three outcome fields are written by DoWork on the worker thread and read by
        /// GetReport after ShowDialog returns.
        /// </summary>
        private bool cancellationPending;
        private Exception exception;
        private bool isEmpty;

        public TemplatePresenter(IEnumerable<TemplatePresenterData> presenterData)
        {
            this.presenterData = presenterData;
            dialog = new LongTaskDialog { Caption = Resources.PrintExecuteTitle, MessageText = "", SupportsCancellation = true };
            dialog.DoWork += DoWork;
            dialog.Shown += (sender, args) => syncEventDlg.Set();
        }

        /// <summary>
        /// Static, so a single GetReport call runs at a time across all presenter instances.
        /// </summary>
        private static readonly object syncObj = new object();

        public StiReport GetReport(bool showReport)
        {
            lock (syncObj)
            {
                // Checks run in this order: error, then empty result, then cancellation. An
                // ArgumentException is reported as a data error and yields null, while any other
                // exception is rethrown on the calling thread.
                exception = null;
                dialog.ShowDialog();
                if (exception != null)
                {
                    if (exception is ArgumentException)
                    {
                        GuiUtil.ShowInfoMessage(dialog, Resources.PrintExecutDataReportError);
                        return null;
                    }

                    throw exception;
                }

                if (isEmpty)
                {
                    GuiUtil.ShowInfoMessage(dialog, Resources.PrintExecuteDataNotPresent);
                    return null;
                }

                if (cancellationPending)
                {
                    return null;
                }

                // With showReport false the report is returned without being displayed.
                if (showReport)
                {
                    report.Show(false);
                }

                return report;
            }
        }

        private void DoWork(object sender, DoWorkEventArgs eventArgs)
        {
            try
            {
                var bw = sender as BackgroundWorker;
                if (bw == null)
                {
                    throw new BrarovoException("BackgroundWorker is null in MultiPrintReport.");
                }

                // Blocks until the dialog is shown; see syncEventDlg.
                syncEventDlg.WaitOne();

                // Only providers implementing IDocumentTemplateDataProvider are filled from the
                // server, and only when their combined ServerRecordsCount is above zero.
                var providers = presenterData.Select(datum => datum.Provider).OfType<IDocumentTemplateDataProvider>().ToList();
                if (providers.Any())
                {
                    if (providers.Sum(provider => provider.ServerRecordsCount) > 0)
                    {
                        dialog.Invoke(new GuiUtil.Runnable(() => dialog.WaitText = string.Format(Resources.PrintExecuteGetFromServer, 0)));
                        providers.ForEach(provider => provider.FillData());
                    }
                }

                // ModelCount is read after FillData, so it counts models loaded from the server as
                // well.
                if (presenterData.Sum(datum => datum.Provider.ModelCount) > DocumentCountMinVisible)
                {
                    dialog.Invoke(new GuiUtil.Runnable(() => dialog.WaitText = string.Format(Resources.PrintExecuteFillData, 0)));
                }

                var reports = new List<StiReport>();
                foreach (var producedDatum in presenterData)
                {
                    List<Models.Common.IModelTemplate> models = producedDatum.Provider.ConvertToModels();
                    // Заполняем отчет данными из модели
                    reports.AddRange(producedDatum.Creator.FillReports(producedDatum.Package, models));
                }

                // No reports at all is flagged as empty rather than as an error, and GetReport
                // then shows the no-data message.
                if (!reports.Any())
                {
                    isEmpty = true;
                    eventArgs.Cancel = true;
                    return;
                }

                // Engine version and unit are taken from the first report, so the combined report
                // matches its sub-reports.
                report.EngineVersion = reports[0].EngineVersion;
                report.ReportUnit = reports[0].ReportUnit;

                // Cancellation is checked before each sub-report. Progress is the integer
                // percentage of reports started: with 3 reports the text shows 33, 66 and then
                // 100.
                for (var i = 0; i < reports.Count; i++)
                {
                    if (bw.CancellationPending)
                    {
                        eventArgs.Cancel = true;
                        cancellationPending = bw.CancellationPending;
                        return;
                    }
                    var message = string.Format(Resources.PrintExecuteRender, (i + 1) * 100 / reports.Count);
                    dialog.Invoke(new GuiUtil.Runnable(() => dialog.WaitText = message));
                    var subReport = reports[i];

                    // Any render failure is replaced by a bare ArgumentException, so GetReport
                    // shows the data-error message instead of throwing; sub-reports added before
                    // it stay in report.
                    try
                    {
                        subReport.Render(false);
                        report.SubReports.Add(subReport);
                    }
                    catch (Exception)
                    {
                        exception = new ArgumentException();
                        eventArgs.Cancel = true;
                        return;
                    }
                }
                report.Render(false);
                // Captures a cancellation requested while the final render was running.
                cancellationPending = bw.CancellationPending;
            }
            catch (Exception ex)
            {
                // Any other failure, including one from FillData or FillReports, is stored for
                // GetReport to handle after the dialog closes.
                exception = ex;
                eventArgs.Cancel = true;
            }
        }
    }
}
