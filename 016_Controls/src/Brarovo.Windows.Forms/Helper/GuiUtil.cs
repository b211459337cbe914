/*
 * Static helpers for a WinForms/DevExpress UI: finding the focused control and a control's form,
 * running work on the main form's UI thread with error logging, showing DevExpress message boxes,
 * and small colour and screen-scale utilities. Every message-box helper ends in one of two
 * ShowMessageBox overloads, which build an XtraMessageBoxArgs, get a size-limited form from
 * CreateMessageBoxForm, wire Escape handling and a "copy to clipboard" context menu, and show the
 * dialog. MainFormInstance.MainForm is the shared state: it is the fallback parent form, the
 * target of UI-thread marshalling, and a hint for picking the screen a dialog is sized against.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using DevExpress.Utils.Controls;
using DevExpress.XtraEditors;
using JetBrains.Annotations;
using log4net;
using Brarovo.Framework;
using Brarovo.Framework.Common;

namespace Brarovo.Windows.Forms.Helper
{
    public static class GuiUtil
    {
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        internal static extern IntPtr GetFocus();

        /// <summary>
        /// Returns the control that has keyboard focus, or null when none can be found. On Windows
        /// it asks user32 for the focused window handle. Where user32 cannot be loaded, it follows
        /// ActiveControl through the active form's nested containers instead.
        /// </summary>
        public static Control GetFocusedControl()
        {
            var control = default(Control);
            IntPtr handle;
            try
            {
                // Throws EntryPointNotFoundException or DllNotFoundException when user32 is not
                // available, which sends control into the fallback below.
                handle = GetFocus();
            }
            catch (Exception e) when (e is EntryPointNotFoundException || e is DllNotFoundException)
            {
                // Mono: user32 нет - фокус ищем по ActiveControl активного окна (или окна с фокусом) и вложенных в него контейнеров
                var form = Form.ActiveForm ?? Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.ContainsFocus);
                // The walk goes one level deeper while the current control is itself a
                // ContainerControl with an ActiveControl. It stops at the first plain control, and
                // that control is returned. With no active or focused form, the cast yields null,
                // the loop never runs, and the result is null.
                for (var container = (ContainerControl)form; container != null && container.ActiveControl != null; container = control as ContainerControl)
                {
                    control = container.ActiveControl;
                }
                return control;
            }
            if (handle != IntPtr.Zero)
            {
                // FromHandle gives null for a handle that does not belong to a WinForms control,
                // so a foreign focused window also yields null.
                control = Control.FromHandle(handle);
            }
            return control;
        }

        /// <summary>
        /// Walks up the Parent chain, starting with childControl itself, and returns the first Form
        /// found. When there is none, including a null argument, it returns
        /// MainFormInstance.MainForm, which may itself be null.
        /// </summary>
        public static Form GetParentForm(Control childControl)
        {
            var parent = MainFormInstance.MainForm;
            for (var control = childControl; control != null; control = control.Parent)
            {
                if (control is Form)
                {
                    parent = (Form)control;
                    break;
                }
            }
            return parent;
        }

        /// <summary>
        /// Runs runnable on the main form's UI thread without blocking the caller. A thread-pool
        /// worker performs the blocking Invoke, so a failure is logged rather than thrown back to
        /// the caller. With no main form, or one being disposed, the delegate runs at once on the
        /// calling thread and any exception reaches the caller.
        /// </summary>
        public static void InvokeLater(Runnable runnable)
        {
            var mainForm = MainFormInstance.MainForm;
            if (mainForm == null || mainForm.Disposing)
            {
                runnable();
                return;
            }
            ThreadPool.QueueUserWorkItem(param =>
            {
                // These locals are shared by both closures. The UI-thread delegate writes them,
                // and the worker reads them after Invoke has thrown. That lets the log show when
                // and where the exception first happened on the UI thread.
                DateTime? originalDateTime = null;
                Exception originalException = null;
                string originalStackTrace = null;
                try
                {
                    mainForm.Invoke((MethodInvoker)
                        delegate
                        {
                            try
                            {
                                runnable();
                            }
                            catch (Exception e)
                            {
                                originalDateTime = DateTime.Now;
                                originalException = e;
                                originalStackTrace = e.StackTrace;
                                // Rethrowing makes Invoke raise the failure on the worker thread,
                                // where the outer catch logs it.
                                throw;
                            }
                        });
                }
                catch (Exception e)
                {
                    logWrapper.Log.Error(string.Format("GuiUtil.ExecLater failed for {0}:{1}", runnable.Target, runnable.Method), e);
                    // Both values are set together in the inner catch. When they are missing, the
                    // failure came from Invoke itself rather than from runnable, so only the first
                    // log line is written.
                    if (originalException != null && originalDateTime.HasValue)
                    {
                        logWrapper.Log.Error(string.Format("The exception that originally has been caught on {0} in the UI thread was{1}{2}: {3}{4}",
                                                           originalDateTime.Value.ToString("dd.MM.yyyy HH:mm:ss,fff"),
                                                           Environment.NewLine,
                                                           originalException.GetType(),
                                                           originalException.Message,
                                                           string.IsNullOrEmpty(originalStackTrace) ? string.Empty : Environment.NewLine + originalStackTrace));
                    }
                }
            });
        }

        /// <summary>
        /// A UserControl that does not implement ICheckForClose is always allowed to close.
        /// Otherwise the control's own CheckForClose decides.
        /// </summary>
        public static bool CheckForClose(UserControl control)
        {
            var checker = control as ICheckForClose;
            return checker == null || checker.CheckForClose();
        }

        /// <summary>
        /// Logger used by InvokeLater to report failures from the UI-thread call.
        /// </summary>
        private static readonly LogWrapper logWrapper = new LogWrapper(typeof(GuiUtil));

        public delegate void ShowErrorFormDelegate(string text, IWin32Window parent, bool skipLogging = false);

        /// <summary>
        /// Public delegate slot for an error-form presenter. It is null until something assigns it,
        /// and no code in this class calls it.
        /// </summary>
        public static ShowErrorFormDelegate ShowErrorForm;

        #region MessageBox

        public delegate void Runnable();

        public static System.Drawing.Color ErrorBackColor
        {
            get
            {
                return System.Drawing.Color.Pink;
            }
        }

        /// <summary>
        /// Main configurable dialog. buttons gives the order of the buttons, and defaultButton is
        /// turned into its index in that array. cancelButton is the result Escape produces, with
        /// None turning Escape handling off. buttonCaptions replaces the text of matching buttons,
        /// and an empty dictionary keeps the default captions.
        /// </summary>
        public static DialogResult ShowMessageBox(
            IWin32Window owner,
            string text,
            string caption,
            [NotNull] DialogResult[] buttons,
            MessageBoxIcon icon,
            DialogResult defaultButton,
            DialogResult cancelButton,
            [NotNull] IDictionary<DialogResult, string> buttonCaptions)
        {
            var args = new XtraMessageBoxArgs(owner, text, caption, buttons, icon.ToSystemIcon(), buttons.IndexOf(defaultButton));

            using (var dialog = CreateMessageBoxForm(owner))
            {
                //закрывает  по кнопке Esc, на которую повешана cancelButton.
                if (cancelButton != DialogResult.None)
                {
                    // Escape sets the dialog result before closing, so ShowMessageBoxDialog
                    // returns cancelButton.
                    dialog.KeyDown += (sender, e) =>
                    {
                        if (e.KeyCode == Keys.Escape)
                        {
                            dialog.DialogResult = cancelButton;
                            dialog.Close();
                        }
                    };
                }

                if (buttonCaptions.Any())
                {
                    // Captions are swapped as the dialog adds each SimpleButton, keyed by the
                    // button's DialogResult.
                    dialog.ControlAdded += (sender, e) =>
                    {
                        var button = e.Control as SimpleButton;
                        if (button != null && buttonCaptions.ContainsKey(button.DialogResult))
                        {
                            // MinimumSize is fixed at the original size before Width changes, so
                            // the button can widen to fit a longer caption but never shrinks below
                            // its standard size.
                            button.MinimumSize = button.Size;
                            button.Text = buttonCaptions[button.DialogResult];
                            button.Width = ((IXtraResizableControl)button).MinSize.Width;
                        }
                    };
                }

                // The menu item carries the args in Tag. CopyToClipboardAsText reads the caption
                // and text from there.
                var copyMenuItem = new MenuItem(Brarovo.Framework.Properties.Resources.CopyToClipboard, CopyToClipboardAsText) { Tag = args };
                dialog.ContextMenu = new ContextMenu(new MenuItem[] { copyMenuItem });
                dialog.Tag = args;

                return dialog.ShowMessageBoxDialog(args);
            }
        }

        /// <summary>
        /// Uses the default confirmation caption and forwards to the four-argument overload, which
        /// gives Yes/Cancel buttons.
        /// </summary>
        public static DialogResult ShowConfirmationDialog(IWin32Window owner, string message, string confirmButtonCaption)
        {
            return ShowConfirmationDialog(owner, message, Brarovo.Framework.Properties.Resources.DefaultConfirmationDialogCaption, confirmButtonCaption);
        }

        /// <summary>
        /// OK/Cancel dialog with both button captions replaced. OK is the default, and Escape
        /// returns Cancel.
        /// </summary>
        public static DialogResult ShowConfirmationDialog(IWin32Window owner, string text, string caption, string confirmButtonCaption, string cancelButtonCaption)
        {
            return ShowMessageBox(
                    owner,
                    text,
                    caption,
                    new[] { DialogResult.OK, DialogResult.Cancel },
                    MessageBoxIcon.Question,
                    DialogResult.OK,
                    DialogResult.Cancel,
                    new Dictionary<DialogResult, string>
                    {
                        { DialogResult.OK, confirmButtonCaption },
                        { DialogResult.Cancel, cancelButtonCaption },
                    });
        }

        /// <summary>
        /// Yes/Cancel dialog where only the Yes caption is replaced, so Cancel keeps its standard
        /// text. Escape returns Cancel.
        /// </summary>
        public static DialogResult ShowConfirmationDialog(IWin32Window owner, string text, string caption, string confirmButtonCaption)
        {
            return ShowMessageBox(
                    owner,
                    text,
                    caption,
                    new[] { DialogResult.Yes, DialogResult.Cancel },
                    MessageBoxIcon.Question,
                    DialogResult.Yes,
                    DialogResult.Cancel,
                    new Dictionary<DialogResult, string>
                    {
                        { DialogResult.Yes, confirmButtonCaption },
                    });
        }

        /// <summary>
        /// Yes/No/Cancel dialog with custom Yes and No captions, while Cancel keeps its standard
        /// text. Escape returns Cancel and Yes is the default.
        /// </summary>
        public static DialogResult ShowExtraConfirmationDialog(
            IWin32Window owner,
            string text,
            string caption,
            string yesButtonCaption,
            string noButtonCaption)
        {
            return ShowMessageBox(
                    owner,
                    text,
                    caption,
                    new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
                    MessageBoxIcon.Question,
                    DialogResult.Yes,
                    DialogResult.Cancel,
                    new Dictionary<DialogResult, string>
                    {
                        { DialogResult.Yes, yesButtonCaption },
                        { DialogResult.No, noButtonCaption },
                    });
        }

        /// <summary>
        /// Same as the five-argument overload, except the Cancel caption is also replaced.
        /// </summary>
        public static DialogResult ShowExtraConfirmationDialog(
            IWin32Window owner,
            string text,
            string caption,
            string yesButtonCaption,
            string noButtonCaption,
            string cancelButtonCaption)
        {
            return ShowMessageBox(
                    owner,
                    text,
                    caption,
                    new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
                    MessageBoxIcon.Question,
                    DialogResult.Yes,
                    DialogResult.Cancel,
                    new Dictionary<DialogResult, string>
                    {
                        { DialogResult.Yes, yesButtonCaption },
                        { DialogResult.No, noButtonCaption },
                        { DialogResult.Cancel, cancelButtonCaption },
                    });
        }

        /// <summary>
        /// Uses the default confirmation caption.
        /// </summary>
        public static DialogResult ShowYesNoMessageBox(IWin32Window owner, string message)
        {
            return ShowYesNoMessageBox(owner, message, Brarovo.Framework.Properties.Resources.DefaultConfirmationDialogCaption);
        }

        /// <summary>
        /// Yes/No with standard captions. Escape returns No, because there is no Cancel button.
        /// </summary>
        public static DialogResult ShowYesNoMessageBox(IWin32Window owner, string message, string caption)
        {
            return ShowMessageBox(owner, 
                                  message,
                caption,
                                  new[] { DialogResult.Yes, DialogResult.No },
                MessageBoxIcon.Question,
                DialogResult.Yes,
                DialogResult.No,
                new Dictionary<DialogResult, string>());
        }

        /// <summary>
        /// Yes/Cancel with the default caption and standard button texts. Escape returns Cancel.
        /// </summary>
        public static DialogResult ShowYesCancelMessageBox(IWin32Window owner, string message)
        {
            return ShowMessageBox(owner,
                message,
                Brarovo.Framework.Properties.Resources.DefaultConfirmationDialogCaption,
                new[] { DialogResult.Yes, DialogResult.Cancel },
                MessageBoxIcon.Question,
                DialogResult.Yes,
                DialogResult.Cancel,
                new Dictionary<DialogResult, string>());
        }

        /// <summary>
        /// Yes/No/Cancel with the default caption. Escape returns Cancel, and Yes is the default
        /// button.
        /// </summary>
        public static DialogResult ShowYesNоCancelMessageBox(IWin32Window owner, string message)
        {
            return ShowMessageBox(owner,
                message,
                Brarovo.Framework.Properties.Resources.DefaultConfirmationDialogCaption,
                new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel },
                MessageBoxIcon.Question,
                DialogResult.Yes,
                DialogResult.Cancel,
                new Dictionary<DialogResult, string>());
        }

        /// <summary>
        /// OK/Cancel with standard captions. Escape returns Cancel.
        /// </summary>
        public static DialogResult ShowOkCancelMessageBox(IWin32Window owner, string message, string caption)
        {
            return ShowMessageBox(owner,
                message,
                caption,
                new[] { DialogResult.OK, DialogResult.Cancel },
                MessageBoxIcon.Question,
                DialogResult.OK,
                DialogResult.Cancel,
                new Dictionary<DialogResult, string>());
        }

        public static DialogResult ShowOkCancelMessageBox(IWin32Window owner, string message)
        {
            return ShowOkCancelMessageBox(owner, message, Brarovo.Framework.Properties.Resources.DefaultConfirmationDialogCaption);
        }

        /// <summary>
        /// Asks the plural or singular delete question depending on isMulti. Returns true only when
        /// Yes is chosen; No, or Escape (which maps to No), gives false.
        /// </summary>
        public static bool ShowDeleteMessageBox(IWin32Window owner, bool isMulti)
        {
            var result = ShowYesNoMessageBox(owner, isMulti ? Brarovo.Framework.Properties.Resources.DeleteSelectedItemsQuestion : Brarovo.Framework.Properties.Resources.DeleteSelectedItemQuestion,
                Brarovo.Framework.Properties.Resources.DeleteActionCaption);
            return result == DialogResult.Yes;
        }

        /// <summary>
        /// Context-menu handler for message boxes. It returns silently unless the sender is a
        /// MenuItem whose Tag holds XtraMessageBoxArgs.
        /// </summary>
        private static void CopyToClipboardAsText(object sender, EventArgs e)
        {
            var menu = sender as MenuItem;
            if (menu == null)
            {
                return;
            }

            var args = menu.Tag as XtraMessageBoxArgs;
            if (args == null)
            {
                return;
            }

            // Clipboard layout, one entry per line: "Caption: 'Save'", "Text", a dashed rule, the
            // message text, and a closing dashed rule, joined with Environment.NewLine.
            var contentAsLines = new List<string>
                {
                    string.Format("Caption: '{0}'", args.Caption), "Text", "-----------------", string.Format("{0}", args.Text), "-----------------"
                };
            var textToCopyInClipboard = contentAsLines.Join(Environment.NewLine);

            Clipboard.SetText(textToCopyInClipboard);
        }

        /// <summary>
        /// Creates the message-box form and caps its size relative to a chosen screen's working
        /// area. On a single screen that is the primary screen. With several screens, it considers
        /// the main form's screen, the owner's screen, and the owner's form's screen, then picks
        /// the smallest of these.
        /// </summary>
        private static XtraMessageBoxForm CreateMessageBoxForm(IWin32Window owner)
        {
            var dialog = new XtraMessageBoxForm();

            //FixMessageDialogPositionInMultyScreensMode
            Rectangle workingArea;
            if (Screen.AllScreens.Length == 1)
            {
                workingArea = Screen.PrimaryScreen.WorkingArea;
            }
            else
            {
                var screenWorkingArea = MainFormInstance.MainForm != null ? Screen.FromControl(MainFormInstance.MainForm).WorkingArea : Screen.PrimaryScreen.WorkingArea;
                if (owner == null)
                {
                    workingArea = screenWorkingArea;
                }
                else
                {
                    // The main form's screen (or the primary screen) is always first and is the
                    // starting choice. The owner's screens are added after it.
                    var workingAreas = new List<Rectangle>(3) { screenWorkingArea };
                    var control = owner as Control;
                    if (control == null)
                    {
                        workingAreas.Add(Screen.FromHandle(owner.Handle).WorkingArea);
                    }
                    else
                    {
                        workingAreas.Add(Screen.FromControl(control).WorkingArea);
                        var parentForm = control.FindForm();
                        if (parentForm != null)
                        {
                            workingAreas.Add(Screen.FromControl(parentForm).WorkingArea);
                        }
                    }
                    workingArea = workingAreas.First();
                    // An area replaces the current choice only if it is strictly smaller in both
                    // width and height and at least 150×100. For example, with 1920×1040 first and
                    // 1280×984 next, the second wins. A 100×80 area would be ignored.
                    foreach (var area in workingAreas)
                    {
                        if (area.Width < workingArea.Width && area.Height < workingArea.Height &&
                            area.Width >= 150 && area.Height >= 100)
                        {
                            workingArea = area;
                        }
                    }
                }
            }

            // The dialog may take up to 70% of the width and 95% of the height. For a 1280×984
            // area this gives 896 (1280 × 0.7) by 934 (984 × 0.95, truncated).
            var maximumWidth = (int)(workingArea.Width * 0.7f);
            var maximumHeight = (int)(workingArea.Height * 0.95f);

            // The cap is applied when either dimension reaches its threshold (150 wide or 100
            // high).
            if (maximumWidth >= 150 || maximumHeight >= 100)
            {
                dialog.MaximumSize = new Size(maximumWidth, maximumHeight);
            }

            return dialog;
        }


        /// <summary>
        /// Lower-level overload that takes an explicit Icon and a zero-based default-button index.
        /// Escape handling is always wired here and its result is derived from buttons. The form is
        /// given a fixed single border, is centred on its parent, and shows a control box.
        /// </summary>
        public static DialogResult ShowMessageBox(
            IWin32Window owner,
            string text,
            string caption,
            DialogResult[] buttons,
            Icon icon,
            int defaultButton)
        {
            var args = new XtraMessageBoxArgs(owner, text, caption, buttons, icon, defaultButton);
            using (var form = CreateMessageBoxForm(owner))
            {
                form.KeyDown += (sender, e) =>
                    {
                        if (e.KeyCode == Keys.Escape)
                        {
                            // Escape picks Cancel if it is present, otherwise No, otherwise the
                            // last button. For example, { Retry, Cancel } gives Cancel, { Yes, No
                            // } gives No, and { OK } gives OK. An empty array gives
                            // DialogResult.None.
                            form.DialogResult = buttons.Contains(DialogResult.Cancel) ? DialogResult.Cancel : buttons.Contains(DialogResult.No) ? DialogResult.No : buttons.LastOrDefault();
                            form.Close();
                        }
                    };

                var copyMenuItem = new MenuItem(Brarovo.Framework.Properties.Resources.CopyToClipboard, CopyToClipboardAsText) { Tag = args };
                form.ContextMenu = new ContextMenu(new MenuItem[] { copyMenuItem });

                form.FormBorderStyle = FormBorderStyle.FixedSingle;
                form.StartPosition = FormStartPosition.CenterParent;
                form.ControlBox = true;

                form.Tag = args;

                return form.ShowMessageBoxDialog(args);
            }
        }

        public static DialogResult ShowMessageBox(
            IWin32Window owner,
            string text,
            string caption,
            MessageBoxButtons buttons,
            MessageBoxIcon icon,
            MessageBoxDefaultButton defButton)
        {
            int defaultButton;
            // Converts the WinForms default-button enum to a zero-based index. Button2 becomes 1
            // and Button3 becomes 2. Button1 and any other value become 0.
            switch (defButton)
            {
                case MessageBoxDefaultButton.Button2:
                    defaultButton = 1;
                    break;
                case MessageBoxDefaultButton.Button3:
                    defaultButton = 2;
                    break;
                default:
                    defaultButton = 0;
                    break;
            }

            return ShowMessageBox(owner, text, caption, buttons.ToDialogResults(), icon.ToSystemIcon(), defaultButton);
        }

        /// <summary>
        /// Uses the first button as the default.
        /// </summary>
        public static DialogResult ShowMessageBox(IWin32Window owner, string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            return ShowMessageBox(owner, text, caption, buttons, icon, MessageBoxDefaultButton.Button1);
        }

        /// <summary>
        /// Expands a WinForms button set into the DialogResult array the DevExpress arguments
        /// expect, keeping the WinForms button order. Any value not listed falls back to a single
        /// OK.
        /// </summary>
        public static DialogResult[] ToDialogResults(this MessageBoxButtons buttons)
        {
            switch (buttons)
            {
                case MessageBoxButtons.OK:
                    return new[] { DialogResult.OK };
                case MessageBoxButtons.OKCancel:
                    return new[] { DialogResult.OK, DialogResult.Cancel };
                case MessageBoxButtons.YesNo:
                    return new[] { DialogResult.Yes, DialogResult.No };
                case MessageBoxButtons.RetryCancel:
                    return new[] { DialogResult.Retry, DialogResult.Cancel };
                case MessageBoxButtons.YesNoCancel:
                    return new[] { DialogResult.Yes, DialogResult.No, DialogResult.Cancel };
                case MessageBoxButtons.AbortRetryIgnore:
                    return new[] { DialogResult.Abort, DialogResult.Retry, DialogResult.Ignore };
                default:
                    break;
            }
            return new[] { DialogResult.OK };
        }

        /// <summary>
        /// Maps to a system icon. Because Hand/Stop, Exclamation and Asterisk share values with
        /// Error, Warning and Information, they map too. None and any other value give null, which
        /// means no icon.
        /// </summary>
        public static Icon ToSystemIcon(this MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Question:
                    return SystemIcons.Question;
                case MessageBoxIcon.Warning:
                    return SystemIcons.Warning;
                case MessageBoxIcon.Error:
                    return SystemIcons.Error;
                case MessageBoxIcon.Information:
                    return SystemIcons.Information;
                default:
                    return null;
            }
        }

        /// <summary>
        /// Single OK button with the error icon. The DialogResult is discarded.
        /// </summary>
        public static void ShowErrorMessage(IWin32Window owner, string text, string caption)
        {
            ShowMessageBox(owner, text, caption, new[] { DialogResult.OK }, SystemIcons.Error, 0);
        }

        public static void ShowErrorMessage(IWin32Window owner, string text)
        {
            ShowErrorMessage(owner, text, Brarovo.Framework.Properties.Resources.ErrorMessageCaption);
        }

        /// <summary>
        /// Yes/Cancel with the warning icon and Yes as the default. Escape returns Cancel.
        /// </summary>
        public static DialogResult ShowWarningMessage(IWin32Window owner, string text)
        {
            return ShowMessageBox(
                owner,
                text,
                Brarovo.Framework.Properties.Resources.GuiUtilWarningMessageCaption,
                new[] { DialogResult.Yes, DialogResult.Cancel },
                SystemIcons.Warning,
                0);
        }

        public static void ShowInfoMessage(IWin32Window owner, string text, string caption)
        {
            ShowMessageBox(owner, text, caption, new[] { DialogResult.OK }, SystemIcons.Information, 0);
        }

        /// <summary>
        /// Uses the default info caption and a single OK button.
        /// </summary>
        public static void ShowInfoMessage(IWin32Window owner, string text)
        {
            ShowMessageBox(owner, text, Brarovo.Framework.Properties.Resources.GuiUtilInfoMessageCaption, new[] { DialogResult.OK }, SystemIcons.Information, 0);
        }

        /// <summary>
        /// Yes/Cancel question under the warning caption, with the Yes button relabelled from
        /// resources. Escape returns Cancel.
        /// </summary>
        public static DialogResult ContinueWithUnsavedData(IWin32Window owner)
        {
            return ShowConfirmationDialog(owner, Brarovo.Framework.Properties.Resources.GuiUtilContinueWithUnsavedDataMessage,
                Brarovo.Framework.Properties.Resources.GuiUtilWarningMessageCaption, Brarovo.Framework.Properties.Resources.Yes);
        }

        /// <summary>
        /// Yes/No/Cancel with Yes as the default. Escape returns Cancel.
        /// </summary>
        public static DialogResult SaveDataQuestion(IWin32Window owner)
        {
            return ShowMessageBox(owner, Brarovo.Framework.Properties.Resources.GuiUtilSaveDataQuestionMessage, Brarovo.Framework.Properties.Resources.GuiUtilWarningMessageCaption,
                MessageBoxButtons.YesNoCancel, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
        }

        #endregion

        /// <summary>
        /// Scales all four channels, alpha included, by 0.7 and truncates. For example, 255 becomes
        /// 178 and 100 becomes 70, so the colour also gets more transparent.
        /// </summary>
        public static System.Drawing.Color MakeDarker(System.Drawing.Color color)
        {
            var a = Math.Max(0, (int)(color.A * 0.7));
            var r = Math.Max(0, (int)(color.R * 0.7));
            var g = Math.Max(0, (int)(color.G * 0.7));
            var b = Math.Max(0, (int)(color.B * 0.7));

            return System.Drawing.Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Divides all four channels, alpha included, by 0.7 and caps them at 255. For example, 100
        /// becomes 142 and 200 becomes 255 (285 capped). Fully opaque alpha stays 255.
        /// </summary>
        public static System.Drawing.Color MakeBrighter(System.Drawing.Color color)
        {
            var a = Math.Min(255, (int)(color.A / 0.7));
            var r = Math.Min(255, (int)(color.R / 0.7));
            var g = Math.Min(255, (int)(color.G / 0.7));
            var b = Math.Min(255, (int)(color.B / 0.7));

            return System.Drawing.Color.FromArgb(a, r, g, b);
        }

        /// <summary>
        /// Pink (ErrorBackColor) on error, otherwise plain white.
        /// </summary>
        public static void SetTextBackColor(Control control, bool errorCondition)
        {
            control.BackColor = errorCondition ? ErrorBackColor : System.Drawing.Color.White;
        }

        /// <summary>
        /// Returns the horizontal DPI as a percentage of the standard 96 DPI. For example, 96 DPI
        /// gives 100, 120 gives 125, and 144 gives 150. A temporary Button supplies the Graphics
        /// that reports the DPI, and both are disposed afterwards.
        /// </summary>
        public static int GetScreenScale()
        {
            using (var dummyButton = new Button())
            {
                int horizontalDpiPixelsByInch;
                using (var graphics = dummyButton.CreateGraphics())
                {
                    horizontalDpiPixelsByInch = (int)graphics.DpiX;
                }

                const int defaultPixelsByInch = 96;
                return (int)Math.Round((decimal)(horizontalDpiPixelsByInch * 100) / defaultPixelsByInch);
            }
        }
    }
}
