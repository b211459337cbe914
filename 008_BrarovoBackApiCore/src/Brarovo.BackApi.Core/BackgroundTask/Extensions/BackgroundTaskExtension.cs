/*
 * Forwards StartBackgroundTask on a WinForms control to a settable delegate; calling it before
 * StartBackgroundTaskFunc is assigned throws NullReferenceException.
 */
using System;
using System.Windows.Forms;
using System.Threading.Tasks;

namespace Brarovo.BackApi.Core.BackgroundTask.Extensions
{
    public static class BackgroundTaskExtension
    {
        public static Func<Control, Action<IBackgroundTaskContext>, Task> StartBackgroundTaskFunc { get; set; }

        public static Task StartBackgroundTask(this Control control, Action<IBackgroundTaskContext> action)
        {
            return StartBackgroundTaskFunc(control, action);
        }
    }
}
