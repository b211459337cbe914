/*
 * Lets the user choose a date range with two checkable date pickers or from a list of preset
 * periods, all placed in one flow panel. Choosing a preset calls SetPeriod, which works out the
 * bounds, writes them through the DateFrom and DateTo setters and selects the preset, all with
 * settingPeriod raised. Unless that flag is set, editing a date by hand clears the preset
 * selection and its label, so the two paths do not undo each other. The getters turn unchecked
 * pickers into open bounds and, when time is hidden, widen the range to whole days.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;

namespace Brarovo.UI.Common
{
    /// <summary>
    /// Выбор периода: даты "с" и "по" (со временем, если <see cref="ShowTime"/>) и список готовых периодов
    /// (<see cref="DatePeriod"/>). Без времени период берёт дни целиком: <see cref="DateFrom"/> - начало первого дня,
    /// <see cref="DateTo"/> - конец последнего. Дату можно не задавать (снять отметку), пока не вызван
    /// <see cref="DenyNullInput"/>; тогда граница периода открыта.
    /// </summary>
    public class PeriodControl : XtraUserControl
    {
        /// <summary>
        /// The combo holds the enum values, and the Format handler shows these names for them.
        /// </summary>
        private static readonly Dictionary<DatePeriod, string> PeriodNames = new Dictionary<DatePeriod, string>
        {
            { DatePeriod.Today, "Сегодня" },
            { DatePeriod.CurrentWeek, "Текущая неделя" },
            { DatePeriod.CurrentMonth, "Текущий месяц" },
            { DatePeriod.CurrentYear, "Текущий год" }
        };

        private readonly Label labelPeriod = new Label { Text = "Период:", AutoSize = true };

        private readonly ComboBox comboPeriods = new ComboBox { DropDownStyle = ComboBoxStyle.DropDownList, Width = 130, FormattingEnabled = true };

        private readonly Label labelFrom = new Label { Text = "с", Width = 24, TextAlign = ContentAlignment.MiddleLeft };

        private readonly DateTimePicker dateFrom = new DateTimePicker { ShowCheckBox = true, Width = 150 };

        private readonly Label labelTo = new Label { Text = "по", Width = 24, TextAlign = ContentAlignment.MiddleLeft };

        private readonly DateTimePicker dateTo = new DateTimePicker { ShowCheckBox = true, Width = 150 };

        private readonly Label labelCurrentPeriod = new Label { AutoSize = true, Visible = false };

        private readonly FlowLayoutPanel panel = new FlowLayoutPanel { Dock = DockStyle.Fill, WrapContents = false };

        private bool showTime;

        private bool verticalLayout;

        private bool showCurrentPeriod;

        private bool currentPeriodOnly;

        /// <summary>
        /// True only while SetPeriod writes the pickers and the combo; it silences the handlers set
        /// up in the constructor.
        /// </summary>
        private bool settingPeriod;

        public PeriodControl()
        {
            comboPeriods.Items.AddRange(PeriodNames.Keys.Cast<object>().ToArray());
            // The items are DatePeriod values, so the cast holds; the shown text comes from
            // PeriodNames.
            comboPeriods.Format += (sender, args) => args.Value = PeriodNames[(DatePeriod)args.ListItem];
            comboPeriods.SelectedIndexChanged += (sender, args) =>
            {
                // Skipped while SetPeriod sets the selection itself, which would otherwise
                // recurse, and when a manual date edit clears the selection to -1.
                if (!settingPeriod && comboPeriods.SelectedItem != null)
                {
                    SetPeriod((DatePeriod)comboPeriods.SelectedItem);
                }
            };
            EventHandler dateChanged = (sender, args) =>
            {
                if (!settingPeriod)
                {
                    // A hand-edited date no longer matches any preset, so the selection and the
                    // shown preset name are cleared.
                    comboPeriods.SelectedIndex = -1;
                    labelCurrentPeriod.Text = string.Empty;
                }
            };
            dateFrom.ValueChanged += dateChanged;
            dateTo.ValueChanged += dateChanged;
            panel.Controls.AddRange(new Control[] { labelPeriod, comboPeriods, labelFrom, dateFrom, labelTo, dateTo, labelCurrentPeriod });
            foreach (Control control in panel.Controls)
            {
                // Anchoring only to the left lets the flow panel center each control vertically in
                // its row.
                control.Anchor = AnchorStyles.Left;
            }
            Controls.Add(panel);
            // Gives both pickers the date-only custom format.
            ShowTime = false;
            Size = new Size(620, 30);
        }

        /// <summary>Начало периода (DateTime.MinValue - не задано)</summary>
        public DateTime DateFrom
        {
            // An unchecked picker gives DateTime.MinValue. Without time, the time part is dropped:
            // 05.03 14:30 gives 05.03 00:00.
            get { return !dateFrom.Checked ? DateTime.MinValue : showTime ? dateFrom.Value : dateFrom.Value.Date; }
            set { SetDate(dateFrom, value); }
        }

        /// <summary>Конец периода (DateTime.MaxValue - не задан)</summary>
        public DateTime DateTo
        {
            // An unchecked picker gives DateTime.MaxValue. Without time, the result is the last
            // millisecond of the chosen day: 05.03 gives 05.03 23:59:59.999, so the whole last day
            // is included.
            get { return !dateTo.Checked ? DateTime.MaxValue : showTime ? dateTo.Value : dateTo.Value.Date.AddDays(1).AddMilliseconds(-1); }
            set { SetDate(dateTo, value); }
        }

        public bool DateFromEnabled
        {
            get { return dateFrom.Enabled; }
            set { dateFrom.Enabled = value; }
        }

        public bool DateToEnabled
        {
            get { return dateTo.Enabled; }
            set { dateTo.Enabled = value; }
        }

        public DateTime DateFromMinValue
        {
            get { return dateFrom.MinDate; }
            // Clamp keeps the bound within what a DateTimePicker accepts, so DateTime.MinValue or
            // MaxValue can be passed without the picker throwing.
            set { dateFrom.MinDate = Clamp(value); }
        }

        public DateTime DateFromMaxValue
        {
            get { return dateFrom.MaxDate; }
            set { dateFrom.MaxDate = Clamp(value); }
        }

        public DateTime DateToMinValue
        {
            get { return dateTo.MinDate; }
            set { dateTo.MinDate = Clamp(value); }
        }

        public DateTime DateToMaxValue
        {
            get { return dateTo.MaxDate; }
            set { dateTo.MaxDate = Clamp(value); }
        }

        /// <summary>Даты со временем</summary>
        public bool ShowTime
        {
            get { return showTime; }
            set
            {
                showTime = value;
                foreach (var picker in new[] { dateFrom, dateTo })
                {
                    picker.Format = DateTimePickerFormat.Custom;
                    // Only the display changes here; the getters read showTime to decide whether
                    // the time part counts.
                    picker.CustomFormat = value ? "dd.MM.yyyy HH:mm" : "dd.MM.yyyy";
                }
            }
        }

        /// <summary>Список периодов и даты "с" и "по" - каждое в своей строке</summary>
        public bool VerticalLayout
        {
            get { return verticalLayout; }
            set
            {
                verticalLayout = value;
                panel.WrapContents = value;
                // Breaks after the preset list and after the "from" picker give three rows:
                // presets; "from"; "to" with the preset name.
                panel.SetFlowBreak(comboPeriods, value);
                panel.SetFlowBreak(dateFrom, value);
            }
        }

        /// <summary>Показывать подпись "Период:"</summary>
        public bool PeriodLabelVisible
        {
            get { return labelPeriod.Visible; }
            set { labelPeriod.Visible = value; }
        }

        /// <summary>Показывать список готовых периодов</summary>
        public bool CustomPeriodsVisible
        {
            get { return comboPeriods.Visible; }
            set { comboPeriods.Visible = value; }
        }

        /// <summary>Показывать название выбранного готового периода рядом с датами</summary>
        public bool ShowCurrentPeriod
        {
            get { return showCurrentPeriod; }
            set
            {
                showCurrentPeriod = value;
                labelCurrentPeriod.Visible = value;
            }
        }

        /// <summary>Период выбирается только из готовых: даты не редактируются</summary>
        public bool CurrentPeriodOnly
        {
            get { return currentPeriodOnly; }
            set
            {
                currentPeriodOnly = value;
                // Uses the same Enabled state as DateFromEnabled and DateToEnabled, so whichever
                // is set last wins.
                dateFrom.Enabled = dateTo.Enabled = !value;
            }
        }

        /// <summary>Задать готовый период</summary>
        public void SetPeriod(DatePeriod period)
        {
            var today = DateTime.Today;
            DateTime from;
            DateTime to;
            switch (period)
            {
                case DatePeriod.Today:
                    from = today;
                    to = today;
                    break;
                case DatePeriod.CurrentWeek:
                    // Counts the days back to Monday. DayOfWeek counts Sunday as 0, so (n + 6) % 7
                    // maps Monday to 0 and Sunday to 6. Example: Wednesday is 3, (3 + 6) % 7 = 2,
                    // so the week starts two days earlier.
                    from = today.AddDays(-(((int)today.DayOfWeek + 6) % 7));
                    to = from.AddDays(6);
                    break;
                case DatePeriod.CurrentMonth:
                    from = new DateTime(today.Year, today.Month, 1);
                    // The last day of the month is the first of the next month minus one day, so
                    // February gives the 28th or the 29th.
                    to = from.AddMonths(1).AddDays(-1);
                    break;
                default:
                    from = new DateTime(today.Year, 1, 1);
                    to = new DateTime(today.Year, 12, 31);
                    break;
            }
            settingPeriod = true;
            try
            {
                DateFrom = from;
                // With time shown, the end is 23:59 of the last day, which matches the minute
                // format. Without time, the DateTo getter itself widens the date to the end of
                // that day.
                DateTo = showTime ? to.AddDays(1).AddMinutes(-1) : to;
                // Setting the selection raises SelectedIndexChanged, which does nothing while the
                // flag is raised.
                comboPeriods.SelectedItem = period;
                labelCurrentPeriod.Text = PeriodNames[period];
            }
            finally
            {
                // Reset even if a setter throws; otherwise later manual edits would stop clearing
                // the preset.
                settingPeriod = false;
            }
        }

        /// <summary>Даты обязательны: снять отметку даты нельзя</summary>
        public void DenyNullInput()
        {
            // Checks both pickers and hides their check boxes, so the user can no longer clear
            // either date.
            foreach (var picker in new[] { dateFrom, dateTo })
            {
                picker.Checked = true;
                picker.ShowCheckBox = false;
            }
        }

        private static void SetDate(DateTimePicker picker, DateTime value)
        {
            // A value outside the picker's range, such as the DateTime.MinValue or MaxValue
            // returned by the getters, unchecks the picker and keeps its old value. Any in-range
            // value checks it, so reading a bound and assigning it back keeps an open bound open.
            var inRange = value >= picker.MinDate && value <= picker.MaxDate;
            picker.Checked = inRange;
            if (inRange)
            {
                picker.Value = value;
            }
        }

        private static DateTime Clamp(DateTime value)
        {
            // Example: DateTime.MinValue becomes DateTimePicker.MinimumDateTime, while values
            // inside the supported range pass unchanged.
            return value < DateTimePicker.MinimumDateTime ? DateTimePicker.MinimumDateTime
                : value > DateTimePicker.MaximumDateTime ? DateTimePicker.MaximumDateTime : value;
        }
    }
}
