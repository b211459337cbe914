/*
 * Lets the user choose how cost correction runs (off, automatic or on a schedule) and, for a
 * schedule, edit it either through one of five preset shapes or as raw cron text. Two lists pair
 * each enum value with its radio button, and CorrectionType and ExpressionType read and write the
 * selection through them. The CronExpression getter validates the active section and then builds a
 * CronExpression from its editors. The setter parses a string, selects the matching section and
 * fills its editors. The constructor builds the lists before the sections and attaches the Changed
 * handlers last, so setup itself never raises Changed.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using JetBrains.Annotations;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.Cron;
using Brarovo.UI.Properties;
using Brarovo.Windows.Forms.Helper;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;

namespace Brarovo.UI
{
    /// <summary>
    /// Панель со всеми настройками автоматической корректировки затрат.
    /// </summary>
    public class CostCorrectionSettingsControl : XtraUserControl
    {
        /// <summary>
        /// Возвращает или устанавливает тип автоматической корректировки затрат.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public CostCorrectionType CorrectionType
        {
            get
            {
                // The three correction radio buttons share RadioGroupIndex 2, so at most one is
                // checked; the first checked one wins.
                foreach (var pair in costCorrectionTypeToRadioButtonMap)
                {
                    if (pair.Second.Checked)
                        return pair.First;
                }
                // Reached when no correction button is checked, so an unset control reads as Off.
                return CostCorrectionType.Off;
            }
            set
            {
                // Single throws for any value that is not one of the three mapped ones. Checking
                // the button fires radioButtonCorrectionType_CheckedChanged, which enables or
                // clears the schedule sections.
                var selected = costCorrectionTypeToRadioButtonMap.Single(pair => pair.First == value);
                selected.Second.Checked = true;
            }
        }

        /// <summary>
        /// Возвращает или устанавливает настройку расписания (только для режима <see cref="CostCorrectionType.Schedule"/>).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        private CronExpressionType ExpressionType
        {
            get
            {
                // Outside Schedule mode every expression radio is unchecked by
                // radioButtonCorrectionType_CheckedChanged, so there is nothing to read.
                if (CorrectionType != CostCorrectionType.Schedule)
                    throw new BrarovoException("Property is not valid for current CorrectionType");

                // Single throws unless exactly one expression button is checked; the
                // CheckedChanged handlers keep that true while in Schedule mode.
                return expressionTypeToRadioButtonMap.Single(
                    pair => pair.Second.Checked).First;
            }
            set
            {
                // Checking the button runs radioButtonExpressionType_CheckedChanged, which resets
                // every other section and switches CorrectionType to Schedule, so setting this
                // property also changes the correction mode.
                var selected = expressionTypeToRadioButtonMap.Single(pair => pair.First.Equals(value));
                selected.Second.Checked = true;
            }
        }

        /// <summary>
        /// Возвращает или устанавливает текущее расписание (только для режима <see cref="CostCorrectionType.Schedule"/>).
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        [Browsable(false)]
        public string CronExpression
        {
            get
            {
                if (CorrectionType != CostCorrectionType.Schedule)
                    throw new BrarovoException("Property is not valid for current CorrectionType");

                // Validating first means every branch below can assume a checked weekday, a
                // non-empty hour list or non-blank cron text.
                if (!ValidateUi(false))
                    throw new BrarovoException("Some values are not valid. Call ValidateUi(true) before getting CronExpression property.");

                // "?" means no specific value and "*" means every value, as in standard cron
                // fields; the unused day field gets "?".
                var any = new CronToken("?");
                var all = new CronToken("*");

                switch (ExpressionType)
                {
                    case CronExpressionType.Monthly:
                        // Hour comes from the combo, day of month from the spin (1..31), and day
                        // of week is "?". For example, day 15 and the 9:00 item give hour 9, day
                        // 15.
                        return new CronExpression(CronExpressionType.Monthly, SingleValueToken(comboMonthlyTime), SingleValueToken(spinEditMonthlyDay), any).ToString();

                    case CronExpressionType.Weekly:
                        // The checked values are the day keys added in InitWeekly, which the
                        // display handler treats as DayOfWeek (Sunday = 0). Adding 1 gives the
                        // 1-based cron numbering, so Sunday 0 becomes 1 and Saturday 6 becomes 7.
                        var daysOfWeek = checkedComboWeeklyDays.Properties.Items.GetCheckedValues().Cast<int>()
                            .Select(i => i + 1).ToArray(); // CronToken.DayOfWeek is 1 based
                        return new CronExpression(CronExpressionType.Weekly, SingleValueToken(comboWeeklyTime), any, new CronToken(daysOfWeek)).ToString();

                    case CronExpressionType.DailySingleTime:
                        // The day-of-month token starts at day 1 and steps by the spin value. A
                        // spin value of 3 means every third day, starting on day 1, at the chosen
                        // hour.
                        return new CronExpression(CronExpressionType.DailySingleTime, SingleValueToken(comboDailySingleTime), new CronToken(1, GetSpinEditValue(spinEditDailySingleIncrement)), any).ToString();

                    case CronExpressionType.DailyStartTimeAndInc:
                        var startHour = GetComboHour(comboDailyStartFrom);
                        var interval  = GetSpinEditValue(spinEditDailyIncrement);
                        // The hour token starts at startHour and steps by interval, on every day.
                        // For example, start 8 with interval 4 gives hours 8, 12, 16 and 20.
                        return new CronExpression(CronExpressionType.DailyStartTimeAndInc, new CronToken(startHour, interval), all, any).ToString();

                    case CronExpressionType.DailyTimeList:
                        // Duplicate rows collapse and the order is normalised, so rows 18, 9 and
                        // 18 become hours 9 and 18. Hour is never null because each GridRecord
                        // constructor sets it.
                        var hours = gridRecords.Select(record => record.Hour.Value).Distinct()
                            .OrderBy(hour => hour).ToArray();
                        return new CronExpression(CronExpressionType.DailyTimeList, new CronToken(hours), all, any).ToString();

                    default:
                        // Only the Unknown (raw cron) section reaches this branch, and the text is
                        // returned exactly as typed.
                        return textEditCronExpression.Text;
                }
            }
            set
            {
                var expression = CronExpressionParser.ParseExpression(value);
                // ExpressionType is set before the editors are filled, so the reset of the other
                // sections that this triggers cannot overwrite the parsed values.
                ExpressionType = expression.ExpressionType;

                // ReSharper disable once SwitchStatementMissingSomeCases
                switch (ExpressionType)
                {
                    case CronExpressionType.Monthly:
                        spinEditMonthlyDay.Value = expression.DayOfMonthToken.IntValue;
                        SetComboHour(comboMonthlyTime, expression.HourToken.IntValue);
                        break;
                    
                    case CronExpressionType.Weekly:
                        // The parser may yield a single day or a list, so both become an array.
                        // Item values are 0-based, hence the +1 before comparing.
                        var daysOfWeek = expression.DayOfWeekToken.IsList ? expression.DayOfWeekToken.ValueList : new[] { expression.DayOfWeekToken.IntValue };
                        foreach (CheckedListBoxItem item in checkedComboWeeklyDays.Properties.Items)
                            item.CheckState = daysOfWeek.Contains(((int)item.Value) + 1) ? CheckState.Checked : CheckState.Unchecked; // CronToken.DayOfWeek is 1 based
                        SetComboHour(comboWeeklyTime, expression.HourToken.IntValue);
                        break;
                    
                    case CronExpressionType.DailySingleTime:
                        // Only the step of the day-of-month token is shown; its start is not read
                        // back.
                        spinEditDailySingleIncrement.Value = expression.DayOfMonthToken.Increment;
                        SetComboHour(comboDailySingleTime, expression.HourToken.IntValue);
                        break;
                    
                    case CronExpressionType.DailyStartTimeAndInc:
                        // The start hour is read from the hour token's value and the step from its
                        // increment.
                        SetComboHour(comboDailyStartFrom, expression.HourToken.IntValue);
                        spinEditDailyIncrement.Value = expression.HourToken.Increment;
                        break;
                    
                    case CronExpressionType.DailyTimeList:
                        var hours = expression.HourToken.IsList ? expression.HourToken.ValueList : new[] { expression.HourToken.IntValue };
                        // The list is rebuilt from scratch. Each record keeps a reference to
                        // gridRecords so it can work out its own row number.
                        gridRecords.Clear();
                        foreach (var hour in hours)
                            gridRecords.Add(new GridRecord(gridRecords, hour));
                        // gridRecords is a plain List that raises no change notifications, so the
                        // grid has to be told to reload.
                        gridCustomHours.RefreshDataSource();
                        break;
                    
                    default:
                        // Unrecognised shapes keep the original string untouched in the raw cron
                        // editor.
                        textEditCronExpression.Text = value;
                        break;
                }
            }
        }

        /// <summary>
        /// Генерируется при любом изменении настроек.
        /// </summary>
        public event EventHandler Changed;

        /// <summary>
        /// Проверяет настройки; если они корректны, возвращает true.
        /// В случае неправильных настроек показывает сообщение, если это требуется, и возвращает false.
        /// </summary>
        /// <param name="showUiMessages">Показывать ли сообщения об ошибках.</param>
        /// <returns>true, если настройки корректны, иначе false.</returns>
        public bool ValidateUi(bool showUiMessages)
        {
            // Off and Auto carry no further settings, so they always pass.
            if (CorrectionType != CostCorrectionType.Schedule)
                return true;

            if (ExpressionType == CronExpressionType.Weekly)
                return ValidateWeekly(showUiMessages);

            if (ExpressionType == CronExpressionType.DailyTimeList)
                return ValidateDailyTimeList(showUiMessages);

            if (ExpressionType == CronExpressionType.Unknown)
                return ValidateCronExpression(showUiMessages);

            // Monthly, DailySingleTime and DailyStartTimeAndInc use spin limits and combos with a
            // preselected item, so their values cannot be missing.
            return true;
        }

        /// <summary>
        /// Lookups use Single on these lists, so each enum value must appear exactly once. The
        /// lists are filled only by InitRadioButtonMaps.
        /// </summary>
        private readonly IList<Pair<CostCorrectionType, CheckEdit>> costCorrectionTypeToRadioButtonMap = new List<Pair<CostCorrectionType, CheckEdit>>();
        private readonly IList<Pair<CronExpressionType, CheckEdit>> expressionTypeToRadioButtonMap     = new List<Pair<CronExpressionType, CheckEdit>>();
        /// <summary>
        /// Backing list for the custom-hours grid. Row numbers come from each record's position in
        /// it.
        /// </summary>
        private readonly IList<GridRecord>                          gridRecords                        = new List<GridRecord>();

        /// <summary>
        /// Конструктор.
        /// </summary>
        public CostCorrectionSettingsControl()
        {
            // InitializeComponent already wires the CheckedChanged handlers, so the Init steps
            // below run with them active.
            InitializeComponent();

            //A trick to make the designer work. It is never invoked in the generated exe file.
            // ReSharper disable once ConditionIsAlwaysTrueOrFalse
            if (VsHelper.IsDesigntime)
                return;

            // The lists must exist before anything reads CorrectionType or ExpressionType,
            // including the handlers fired by the Init steps.
            InitRadioButtonMaps();
            InitMonthly();
            InitWeekly();
            InitDailySingleTime();
            InitDailyStartTimeAndInc();
            InitDailyTimeList();
            // Attached last so that radio and editor changes made during construction do not raise
            // Changed.
            InitChangedEventHandlers();
        }

        /// <summary>
        /// Signature matches EventHandler so it can be attached directly to control events. The
        /// incoming sender and args are ignored; subscribers always receive this control as sender.
        /// </summary>
        private void RaiseChangedEvent(object sender, EventArgs e)
        {
            if (Changed != null)
                Changed(this, new EventArgs());
        }

        private void InitChangedEventHandlers()
        {
            new[] {
                radioButtonOff, radioButtonAuto, radioButtonSchedule, radioButtonMonthly, radioButtonWeekly,
                radioButtonDailySingleTime, radioButtonDailyStartTimeAndInc, radioButtonDailyTimeList, radioButtonCron
            }.ToList().ForEach(radioButton => radioButton.CheckedChanged += RaiseChangedEvent);

            new TextEdit[] { spinEditMonthlyDay, comboMonthlyTime, checkedComboWeeklyDays, comboWeeklyTime,
                spinEditDailySingleIncrement, comboDailySingleTime, comboDailyStartFrom, spinEditDailyIncrement, textEditCronExpression
            }.ToList().ForEach(control => control.EditValueChanged += RaiseChangedEvent);

            // Edits inside the hour grid arrive through the view's cell event rather than through
            // an editor's EditValueChanged.
            gridView1.CellValueChanged += RaiseChangedEvent;
        }

        private void InitRadioButtonMaps()
        {
            costCorrectionTypeToRadioButtonMap.Add(new Pair<CostCorrectionType, CheckEdit>(CostCorrectionType.Off, radioButtonOff));
            costCorrectionTypeToRadioButtonMap.Add(new Pair<CostCorrectionType, CheckEdit>(CostCorrectionType.Auto, radioButtonAuto));
            costCorrectionTypeToRadioButtonMap.Add(new Pair<CostCorrectionType, CheckEdit>(CostCorrectionType.Schedule, radioButtonSchedule));

            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.Monthly, radioButtonMonthly));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.Weekly, radioButtonWeekly));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.DailySingleTime, radioButtonDailySingleTime));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.DailyStartTimeAndInc, radioButtonDailyStartTimeAndInc));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.DailyTimeList, radioButtonDailyTimeList));
            expressionTypeToRadioButtonMap.Add(new Pair<CronExpressionType, CheckEdit>(CronExpressionType.Unknown, radioButtonCron));

            // Checking the raw-cron button fires radioButtonExpressionType_CheckedChanged, which
            // clears the other sections and sets CorrectionType to Schedule. A freshly built
            // control therefore starts in Schedule mode with the raw-cron section selected.
            ExpressionType = CronExpressionType.Unknown;
        }

        private void InitMonthly()
        {
            FillComboWithHours(comboMonthlyTime);
        }

        private void InitWeekly()
        {
            // Each key becomes the item value and each text becomes its caption; every day starts
            // unchecked.
            foreach (var pair in DateTimeUtils.GetDaysNames())
            {
                var item = new CheckedListBoxItem(pair.Key, pair.Value, CheckState.Unchecked);
                checkedComboWeeklyDays.Properties.Items.Add(item);
            }

            FillComboWithHours(comboWeeklyTime);
        }

        private void InitDailySingleTime()
        {
            FillComboWithHours(comboDailySingleTime);
            // The handler normally runs only on a change, so it is called once here to set the
            // label text for the initial value.
            spinEditDailySingleIncrement_EditValueChanged(null, null);
        }

        private void InitDailyStartTimeAndInc()
        {
            FillComboWithHours(comboDailyStartFrom);
            // Sets the "every" and "hour" labels for the initial spin value, as in
            // InitDailySingleTime.
            spinEditDailyIncrement_EditValueChanged(null, null);
        }

        private void InitDailyTimeList()
        {
            gridCustomHours.DataSource = gridRecords;
            // The grid editor uses the same cached Hour instances as the combos, so a record's
            // Hour matches a list item by reference.
            repositoryItemHour.Items.AddRange(Hour.All);
        }

        private void FillComboWithHours(ComboBoxEdit comboBox)
        {
            comboBox.Properties.Items.AddRange(Hour.All);
            // Preselecting the first item (hour 0) keeps EditValue from being null, which
            // GetComboHour would fail to cast.
            comboBox.EditValue = comboBox.Properties.Items[0];
        }

        private bool ValidateWeekly(bool showUiMessages)
        {
            // GetCheckedValues returns a non-generic sequence, so it is cast to object just to
            // test for emptiness.
            if (!checkedComboWeeklyDays.Properties.Items.GetCheckedValues().Cast<object>().Any())
            {
                if (showUiMessages)
                {
                    GuiUtil.ShowErrorMessage(this, Resources.CostCorrectionSelectAtLeastOneDayOfWeekError);
                    checkedComboWeeklyDays.Focus();
                    // Opens the day list so the user can fix the error right away.
                    checkedComboWeeklyDays.ShowPopup();
                }
                return false;
            }
            return true;
        }

        private bool ValidateDailyTimeList(bool showUiMessages)
        {
            if (!gridRecords.Any())
            {
                if (showUiMessages)
                {
                    GuiUtil.ShowErrorMessage(this, Resources.CostCorrectionSelectTimeMissedError);
                    // Adds an empty row at hour 0 and opens its editor, so the user lands where a
                    // time must be entered. This also raises Changed.
                    buttonAddCustomHour_Click(null, null);
                }
                return false;
            }
            return true;
        }

        private bool ValidateCronExpression(bool showUiMessages)
        {
            if (string.IsNullOrWhiteSpace(textEditCronExpression.Text))
            {
                if (showUiMessages)
                {
                    GuiUtil.ShowErrorMessage(this, Resources.CostCorrectionCronExpressionMissedError);
                    textEditCronExpression.Focus();
                }
                return false;
            }
            return true;
        }

        private int GetComboHour(ComboBoxEdit comboBox)
        {
            // The cast throws if EditValue is not an Hour. HideTextEditor limits input to the list
            // items, which are all Hour objects.
            return ((Hour) comboBox.EditValue).Value;
        }

        private void SetComboHour(ComboBoxEdit comboBox, int hour)
        {
            // Hour.Get indexes a 24-item array, so values outside 0..23 throw.
            comboBox.EditValue = Hour.Get(hour);
        }

        private CronToken SingleValueToken(ComboBoxEdit comboBox)
        {
            return new CronToken(GetComboHour(comboBox));
        }

        private CronToken SingleValueToken(SpinEdit spinEdit)
        {
            return new CronToken(GetSpinEditValue(spinEdit));
        }

        private int GetSpinEditValue(SpinEdit spinEdit)
        {
            // The spins have IsFloatValue off, so the decimal already holds a whole number and the
            // conversion does not round.
            return Convert.ToInt32(spinEdit.Value);
        }

        private GridView MainView
        {
            // The designer assigns gridView1 as MainView, so the cast holds.
            get { return (GridView) gridCustomHours.MainView; }
        }

        /// <summary>
        /// Enables only the section whose radio button is given, and returns every other section to
        /// its default (minimum spin value, first combo item, no checked days, empty grid, empty
        /// text), so stale values from a deselected section are neither shown nor used.
        /// </summary>
        private void SetupRadiobuttonExpressionTypeSection(CheckEdit control)
        {
            var radioButtonMonthlyChecked = radioButtonMonthly == control;
            spinEditMonthlyDay.Enabled =
                labelMonthlyDay.Enabled =
                labelControl2.Enabled =
                comboMonthlyTime.Enabled = radioButtonMonthlyChecked;
            if (!radioButtonMonthlyChecked)
            {
                spinEditMonthlyDay.Value = spinEditMonthlyDay.Properties.MinValue;
                comboMonthlyTime.SelectedIndex = 0;
            }

            var radioButtonWeeklyChecked = radioButtonWeekly == control;
            checkedComboWeeklyDays.Enabled =
                labelControl3.Enabled =
                comboWeeklyTime.Enabled = radioButtonWeeklyChecked;
            if (!radioButtonWeeklyChecked)
            {
                checkedComboWeeklyDays.SetEditValue(null);
                comboWeeklyTime.SelectedIndex = 0;
            }

            var radioButtonDailySingleTimeChecked = radioButtonDailySingleTime == control;
            spinEditDailySingleIncrement.Enabled =
                labelDailySingleIncrement.Enabled =
                labelControl5.Enabled =
                comboDailySingleTime.Enabled = radioButtonDailySingleTimeChecked;
            if (!radioButtonDailySingleTimeChecked)
            {
                spinEditDailySingleIncrement.Value = spinEditDailySingleIncrement.Properties.MinValue;
                comboDailySingleTime.SelectedIndex = 0;
            }

            var radioButtonDailyStartTimeAndIncChecked = radioButtonDailyStartTimeAndInc == control;
            labelControl6.Enabled =
                comboDailyStartFrom.Enabled =
                labelDailyEvery.Enabled =
                spinEditDailyIncrement.Enabled =
                labelDailyIncrement.Enabled = radioButtonDailyStartTimeAndIncChecked;
            if (!radioButtonDailyStartTimeAndIncChecked)
            {
                comboDailyStartFrom.SelectedIndex = 0;
                spinEditDailyIncrement.Value = spinEditDailyIncrement.Properties.MinValue;
            }

            var radioButtonDailyTimeListChecked = radioButtonDailyTimeList == control;
            gridCustomHours.Enabled =
                buttonAddCustomHour.Enabled =
                buttonDeleteCustomHour.Enabled = radioButtonDailyTimeListChecked;
            if (!radioButtonDailyTimeListChecked)
            {
                // Clearing the list alone does not update the grid, so the view is refreshed.
                gridRecords.Clear();
                gridView1.RefreshData();
            }

            var radioButtonCronChecked = radioButtonCron == control;
            textEditCronExpression.Enabled = radioButtonCronChecked;
            if (!radioButtonCronChecked)
                textEditCronExpression.EditValue = null;
        }

        private void buttonAddCustomHour_Click(object sender, EventArgs e)
        {
            // The new row starts at hour 0. Adding to the list fires no grid cell event, so
            // Changed is raised by hand.
            gridRecords.Add(new GridRecord(gridRecords));
            gridCustomHours.RefreshDataSource();
            RaiseChangedEvent(null, null);
            // Focuses the newly added last row, then opens its time editor with the drop-down
            // shown. The cast holds because columnTime's editor is repositoryItemHour, a combo
            // box.
            MainView.FocusedRowHandle = MainView.GetRowHandle(gridRecords.Count - 1);
            MainView.FocusedColumn = columnTime;
            MainView.ShowEditor();
            ((ComboBoxEdit)MainView.ActiveEditor).ShowPopup();
        }

        private void buttonDeleteCustomHour_Click(object sender, EventArgs e)
        {
            // The focused row is null when the grid is empty, and then nothing happens.
            var record = MainView.GetFocusedRow<GridRecord>(); // получить выбранную строку
            if (record != null)
            {
                gridRecords.Remove(record);
                gridCustomHours.RefreshDataSource();
                RaiseChangedEvent(null, null);
            }
        }

        private void spinEditDailySingleIncrement_EditValueChanged(object sender, EventArgs e)
        {
            // Chooses the form of the word "day" that agrees with the spin count, for example 1
            // versus 5.
            labelDailySingleIncrement.Text =
                LanguageUtils.SelectWordFormAccordingToCount(GetSpinEditValue(spinEditDailySingleIncrement), Resources.DayWordForms);
        }

        private void checkedComboWeeklyDays_CustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Replaces the default text with the shortest day names in the current UI culture,
            // joined by commas, for example "Mo, We" for Monday and Wednesday.
            e.DisplayText =
                checkedComboWeeklyDays.Properties.Items.GetCheckedValues().Cast<DayOfWeek>().Select(
                    dayOfWeek => CultureInfo.CurrentUICulture.DateTimeFormat.GetShortestDayName(dayOfWeek)).Join(", ");
        }

        private void spinEditDailyIncrement_EditValueChanged(object sender, EventArgs e)
        {
            // One count drives both labels, so "every" and "hour" agree in number, for example
            // every 1 hour versus every 5 hours.
            var value = GetSpinEditValue(spinEditDailyIncrement);
            labelDailyIncrement.Text = LanguageUtils.SelectWordFormAccordingToCount(value, Resources.HourWordForms);
            labelDailyEvery.Text = LanguageUtils.SelectWordFormAccordingToCount(value, Resources.EveryWordForms);
        }

        private void radioButtonExpressionType_CheckedChanged(object sender, EventArgs e)
        {
            var radioButton = (CheckEdit) sender;
            // The handler also runs when a button is unchecked; only the newly checked button is
            // acted on.
            if (!radioButton.Checked)
                return;

            // The expression buttons sit in two table panels. Buttons sharing the sender's parent
            // are left to the shared radio group, and those in the other panel are unchecked here.
            foreach (var pair in expressionTypeToRadioButtonMap)
            {
                if (!ReferenceEquals(pair.Second.Parent, radioButton.Parent))
                    pair.Second.Checked = false;
            }

            SetupRadiobuttonExpressionTypeSection(radioButton);
            // Choosing any schedule shape implies Schedule mode.
            CorrectionType = CostCorrectionType.Schedule;
        }

        private void radioButtonCorrectionType_CheckedChanged(object sender, EventArgs e)
        {
            // Only the newly checked correction button is handled; its unchecked sibling fires too
            // and returns here.
            if (!((CheckEdit) sender).Checked)
                return;

            if (CorrectionType == CostCorrectionType.Schedule)
            {
                // Entering Schedule with no shape chosen falls back to Monthly, which keeps the
                // ExpressionType getter's Single from throwing.
                if (!expressionTypeToRadioButtonMap.Any(pair => pair.Second.Checked))
                    ExpressionType = CronExpressionType.Monthly;
            }
            else
            {
                // Leaving Schedule unchecks every shape. Unchecked buttons return early in their
                // handler, so the section values are left as they are.
                foreach (var pair in expressionTypeToRadioButtonMap)
                {
                    pair.Second.Checked = false;
                }
            }

            // The schedule panels are editable only in Schedule mode.
            tableLayoutTop.Enabled = CorrectionType == CostCorrectionType.Schedule;
            tableLayoutBottom.Enabled = CorrectionType == CostCorrectionType.Schedule;
        }

        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TableLayoutPanel tableLayoutTop;
        private DevExpress.XtraEditors.CheckEdit radioButtonMonthly;
        private DevExpress.XtraEditors.CheckEdit radioButtonWeekly;
        private DevExpress.XtraEditors.SpinEdit spinEditMonthlyDay;
        private DevExpress.XtraEditors.LabelControl labelMonthlyDay;
        private DevExpress.XtraEditors.LabelControl labelControl2;
        private DevExpress.XtraEditors.ComboBoxEdit comboMonthlyTime;
        private DevExpress.XtraEditors.ComboBoxEdit comboWeeklyTime;
        private DevExpress.XtraEditors.LabelControl labelControl3;
        private DevExpress.XtraEditors.CheckedComboBoxEdit checkedComboWeeklyDays;
        private DevExpress.XtraEditors.SpinEdit spinEditDailySingleIncrement;
        private DevExpress.XtraEditors.CheckEdit radioButtonDailySingleTime;
        private DevExpress.XtraEditors.LabelControl labelDailySingleIncrement;
        private DevExpress.XtraEditors.LabelControl labelControl5;
        private DevExpress.XtraEditors.ComboBoxEdit comboDailySingleTime;
        private System.Windows.Forms.TableLayoutPanel tableLayoutBottom;
        private DevExpress.XtraEditors.CheckEdit radioButtonDailyStartTimeAndInc;
        private DevExpress.XtraEditors.LabelControl labelControl6;
        private DevExpress.XtraEditors.ComboBoxEdit comboDailyStartFrom;
        private DevExpress.XtraEditors.LabelControl labelDailyEvery;
        private DevExpress.XtraEditors.SpinEdit spinEditDailyIncrement;
        private DevExpress.XtraEditors.LabelControl labelDailyIncrement;
        private DevExpress.XtraEditors.CheckEdit radioButtonDailyTimeList;
        private DevExpress.XtraGrid.GridControl gridCustomHours;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
        private DevExpress.XtraEditors.CheckEdit radioButtonOff;
        private DevExpress.XtraEditors.CheckEdit radioButtonAuto;
        private DevExpress.XtraEditors.CheckEdit radioButtonSchedule;
        private DevExpress.XtraGrid.Columns.GridColumn columnTime;
        private DevExpress.XtraEditors.Repository.RepositoryItemComboBox repositoryItemHour;
        private DevExpress.XtraEditors.SimpleButton buttonDeleteCustomHour;
        private DevExpress.XtraEditors.SimpleButton buttonAddCustomHour;
        private DevExpress.XtraEditors.CheckEdit radioButtonCron;
        private DevExpress.XtraEditors.TextEdit textEditCronExpression;
        private DevExpress.XtraGrid.Columns.GridColumn columnIndex;
        private System.Windows.Forms.TableLayoutPanel tableLayoutMain;

        protected override void Dispose(bool disposing)
        {
            // components is never assigned in this class, so normally only the base disposal runs.
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and lays out all child controls. The five shape buttons plus raw cron share
        /// RadioGroupIndex 1, and Off, Auto and Schedule share RadioGroupIndex 2; the two groups
        /// are handled by the two CheckedChanged handlers wired here. Spin limits are 1..31 for
        /// both day spins and 1..23 for the hourly step.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(CostCorrectionSettingsControl));
            this.tableLayoutTop = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonWeekly = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonMonthly = new DevExpress.XtraEditors.CheckEdit();
            this.spinEditMonthlyDay = new DevExpress.XtraEditors.SpinEdit();
            this.labelMonthlyDay = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.comboMonthlyTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.comboWeeklyTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl3 = new DevExpress.XtraEditors.LabelControl();
            this.checkedComboWeeklyDays = new DevExpress.XtraEditors.CheckedComboBoxEdit();
            this.radioButtonDailySingleTime = new DevExpress.XtraEditors.CheckEdit();
            this.labelDailySingleIncrement = new DevExpress.XtraEditors.LabelControl();
            this.labelControl5 = new DevExpress.XtraEditors.LabelControl();
            this.comboDailySingleTime = new DevExpress.XtraEditors.ComboBoxEdit();
            this.spinEditDailySingleIncrement = new DevExpress.XtraEditors.SpinEdit();
            this.tableLayoutBottom = new System.Windows.Forms.TableLayoutPanel();
            this.radioButtonCron = new DevExpress.XtraEditors.CheckEdit();
            this.buttonDeleteCustomHour = new DevExpress.XtraEditors.SimpleButton();
            this.gridCustomHours = new DevExpress.XtraGrid.GridControl();
            this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnIndex = new DevExpress.XtraGrid.Columns.GridColumn();
            this.columnTime = new DevExpress.XtraGrid.Columns.GridColumn();
            this.repositoryItemHour = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.radioButtonDailyTimeList = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonDailyStartTimeAndInc = new DevExpress.XtraEditors.CheckEdit();
            this.labelControl6 = new DevExpress.XtraEditors.LabelControl();
            this.comboDailyStartFrom = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelDailyEvery = new DevExpress.XtraEditors.LabelControl();
            this.spinEditDailyIncrement = new DevExpress.XtraEditors.SpinEdit();
            this.labelDailyIncrement = new DevExpress.XtraEditors.LabelControl();
            this.buttonAddCustomHour = new DevExpress.XtraEditors.SimpleButton();
            this.textEditCronExpression = new DevExpress.XtraEditors.TextEdit();
            this.radioButtonOff = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonAuto = new DevExpress.XtraEditors.CheckEdit();
            this.radioButtonSchedule = new DevExpress.XtraEditors.CheckEdit();
            this.tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutTop.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonWeekly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonMonthly.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonthlyDay.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMonthlyTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboWeeklyTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboWeeklyDays.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailySingleTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDailySingleTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDailySingleIncrement.Properties)).BeginInit();
            this.tableLayoutBottom.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonCron.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHour)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailyTimeList.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailyStartTimeAndInc.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDailyStartFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDailyIncrement.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCronExpression.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonOff.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAuto.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonSchedule.Properties)).BeginInit();
            this.tableLayoutMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tableLayoutTop
            // 
            resources.ApplyResources(this.tableLayoutTop, "tableLayoutTop");
            this.tableLayoutTop.Controls.Add(this.radioButtonWeekly, 0, 1);
            this.tableLayoutTop.Controls.Add(this.radioButtonMonthly, 0, 0);
            this.tableLayoutTop.Controls.Add(this.spinEditMonthlyDay, 1, 0);
            this.tableLayoutTop.Controls.Add(this.labelMonthlyDay, 2, 0);
            this.tableLayoutTop.Controls.Add(this.labelControl2, 3, 0);
            this.tableLayoutTop.Controls.Add(this.comboMonthlyTime, 4, 0);
            this.tableLayoutTop.Controls.Add(this.comboWeeklyTime, 4, 1);
            this.tableLayoutTop.Controls.Add(this.labelControl3, 3, 1);
            this.tableLayoutTop.Controls.Add(this.checkedComboWeeklyDays, 1, 1);
            this.tableLayoutTop.Controls.Add(this.radioButtonDailySingleTime, 0, 2);
            this.tableLayoutTop.Controls.Add(this.labelDailySingleIncrement, 2, 2);
            this.tableLayoutTop.Controls.Add(this.labelControl5, 3, 2);
            this.tableLayoutTop.Controls.Add(this.comboDailySingleTime, 4, 2);
            this.tableLayoutTop.Controls.Add(this.spinEditDailySingleIncrement, 1, 2);
            this.tableLayoutTop.Name = "tableLayoutTop";
            // 
            // radioButtonWeekly
            // 
            resources.ApplyResources(this.radioButtonWeekly, "radioButtonWeekly");
            this.radioButtonWeekly.Name = "radioButtonWeekly";
            this.radioButtonWeekly.Properties.AutoWidth = true;
            this.radioButtonWeekly.Properties.Caption = resources.GetString("radioButtonWeekly.Properties.Caption");
            this.radioButtonWeekly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonWeekly.Properties.RadioGroupIndex = 1;
            this.radioButtonWeekly.TabStop = false;
            this.radioButtonWeekly.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // radioButtonMonthly
            // 
            resources.ApplyResources(this.radioButtonMonthly, "radioButtonMonthly");
            this.radioButtonMonthly.Name = "radioButtonMonthly";
            this.radioButtonMonthly.Properties.AutoWidth = true;
            this.radioButtonMonthly.Properties.Caption = resources.GetString("radioButtonMonthly.Properties.Caption");
            this.radioButtonMonthly.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonMonthly.Properties.RadioGroupIndex = 1;
            this.radioButtonMonthly.TabStop = false;
            this.radioButtonMonthly.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // spinEditMonthlyDay
            // 
            resources.ApplyResources(this.spinEditMonthlyDay, "spinEditMonthlyDay");
            this.spinEditMonthlyDay.Name = "spinEditMonthlyDay";
            this.spinEditMonthlyDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditMonthlyDay.Properties.IsFloatValue = false;
            this.spinEditMonthlyDay.Properties.Mask.EditMask = resources.GetString("spinEditMonthlyDay.Properties.Mask.EditMask");
            this.spinEditMonthlyDay.Properties.MaxValue = new decimal(new int[] { 31, 0, 0, 0 });
            this.spinEditMonthlyDay.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // labelMonthlyDay
            // 
            resources.ApplyResources(this.labelMonthlyDay, "labelMonthlyDay");
            this.labelMonthlyDay.Name = "labelMonthlyDay";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // comboMonthlyTime
            // 
            resources.ApplyResources(this.comboMonthlyTime, "comboMonthlyTime");
            this.comboMonthlyTime.Name = "comboMonthlyTime";
            this.comboMonthlyTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboMonthlyTime.Properties.Buttons"))))});
            this.comboMonthlyTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // comboWeeklyTime
            // 
            resources.ApplyResources(this.comboWeeklyTime, "comboWeeklyTime");
            this.comboWeeklyTime.Name = "comboWeeklyTime";
            this.comboWeeklyTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboWeeklyTime.Properties.Buttons"))))});
            this.comboWeeklyTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // labelControl3
            // 
            resources.ApplyResources(this.labelControl3, "labelControl3");
            this.labelControl3.Name = "labelControl3";
            // 
            // checkedComboWeeklyDays
            // 
            resources.ApplyResources(this.checkedComboWeeklyDays, "checkedComboWeeklyDays");
            this.tableLayoutTop.SetColumnSpan(this.checkedComboWeeklyDays, 2);
            this.checkedComboWeeklyDays.Name = "checkedComboWeeklyDays";
            this.checkedComboWeeklyDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("checkedComboWeeklyDays.Properties.Buttons"))))});
            this.checkedComboWeeklyDays.Properties.DropDownRows = 8;
            this.checkedComboWeeklyDays.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(this.checkedComboWeeklyDays_CustomDisplayText);
            // 
            // radioButtonDailySingleTime
            // 
            resources.ApplyResources(this.radioButtonDailySingleTime, "radioButtonDailySingleTime");
            this.radioButtonDailySingleTime.Name = "radioButtonDailySingleTime";
            this.radioButtonDailySingleTime.Properties.AutoWidth = true;
            this.radioButtonDailySingleTime.Properties.Caption = resources.GetString("radioButtonDailySingleTime.Properties.Caption");
            this.radioButtonDailySingleTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonDailySingleTime.Properties.RadioGroupIndex = 1;
            this.radioButtonDailySingleTime.TabStop = false;
            this.radioButtonDailySingleTime.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // labelDailySingleIncrement
            // 
            resources.ApplyResources(this.labelDailySingleIncrement, "labelDailySingleIncrement");
            this.labelDailySingleIncrement.Name = "labelDailySingleIncrement";
            // 
            // labelControl5
            // 
            resources.ApplyResources(this.labelControl5, "labelControl5");
            this.labelControl5.Name = "labelControl5";
            // 
            // comboDailySingleTime
            // 
            resources.ApplyResources(this.comboDailySingleTime, "comboDailySingleTime");
            this.comboDailySingleTime.Name = "comboDailySingleTime";
            this.comboDailySingleTime.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboDailySingleTime.Properties.Buttons"))))});
            this.comboDailySingleTime.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // spinEditDailySingleIncrement
            // 
            resources.ApplyResources(this.spinEditDailySingleIncrement, "spinEditDailySingleIncrement");
            this.spinEditDailySingleIncrement.Name = "spinEditDailySingleIncrement";
            this.spinEditDailySingleIncrement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditDailySingleIncrement.Properties.IsFloatValue = false;
            this.spinEditDailySingleIncrement.Properties.Mask.EditMask = resources.GetString("spinEditDailySingleIncrement.Properties.Mask.EditMask");
            this.spinEditDailySingleIncrement.Properties.MaxValue = new decimal(new int[] { 31, 0, 0, 0 });
            this.spinEditDailySingleIncrement.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinEditDailySingleIncrement.EditValueChanged += new System.EventHandler(this.spinEditDailySingleIncrement_EditValueChanged);
            // 
            // tableLayoutBottom
            // 
            resources.ApplyResources(this.tableLayoutBottom, "tableLayoutBottom");
            this.tableLayoutBottom.Controls.Add(this.radioButtonCron, 0, 4);
            this.tableLayoutBottom.Controls.Add(this.buttonDeleteCustomHour, 3, 2);
            this.tableLayoutBottom.Controls.Add(this.gridCustomHours, 1, 1);
            this.tableLayoutBottom.Controls.Add(this.radioButtonDailyTimeList, 0, 1);
            this.tableLayoutBottom.Controls.Add(this.radioButtonDailyStartTimeAndInc, 0, 0);
            this.tableLayoutBottom.Controls.Add(this.labelControl6, 1, 0);
            this.tableLayoutBottom.Controls.Add(this.comboDailyStartFrom, 2, 0);
            this.tableLayoutBottom.Controls.Add(this.labelDailyEvery, 3, 0);
            this.tableLayoutBottom.Controls.Add(this.spinEditDailyIncrement, 4, 0);
            this.tableLayoutBottom.Controls.Add(this.labelDailyIncrement, 5, 0);
            this.tableLayoutBottom.Controls.Add(this.buttonAddCustomHour, 3, 1);
            this.tableLayoutBottom.Controls.Add(this.textEditCronExpression, 1, 4);
            this.tableLayoutBottom.Name = "tableLayoutBottom";
            // 
            // radioButtonCron
            // 
            resources.ApplyResources(this.radioButtonCron, "radioButtonCron");
            this.radioButtonCron.Name = "radioButtonCron";
            this.radioButtonCron.Properties.AutoWidth = true;
            this.radioButtonCron.Properties.Caption = resources.GetString("radioButtonCron.Properties.Caption");
            this.radioButtonCron.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonCron.Properties.RadioGroupIndex = 1;
            this.radioButtonCron.TabStop = false;
            this.radioButtonCron.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // buttonDeleteCustomHour
            // 
            this.tableLayoutBottom.SetColumnSpan(this.buttonDeleteCustomHour, 3);
            resources.ApplyResources(this.buttonDeleteCustomHour, "buttonDeleteCustomHour");
            this.buttonDeleteCustomHour.Name = "buttonDeleteCustomHour";
            this.buttonDeleteCustomHour.Click += new System.EventHandler(this.buttonDeleteCustomHour_Click);
            // 
            // gridCustomHours
            // 
            resources.ApplyResources(this.gridCustomHours, "gridCustomHours");
            this.tableLayoutBottom.SetColumnSpan(this.gridCustomHours, 2);
            this.gridCustomHours.MainView = this.gridView1;
            this.gridCustomHours.Name = "gridCustomHours";
            this.gridCustomHours.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
                this.repositoryItemHour});
            this.tableLayoutBottom.SetRowSpan(this.gridCustomHours, 2);
            this.gridCustomHours.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
                this.gridView1});
            // 
            // gridView1
            // 
            this.gridView1.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
                this.columnIndex,
                this.columnTime});
            this.gridView1.GridControl = this.gridCustomHours;
            this.gridView1.Name = "gridView1";
            this.gridView1.OptionsView.ShowColumnHeaders = false;
            this.gridView1.OptionsView.ShowGroupPanel = false;
            // 
            // columnIndex
            // 
            resources.ApplyResources(this.columnIndex, "columnIndex");
            this.columnIndex.FieldName = "Index";
            this.columnIndex.MaxWidth = 30;
            this.columnIndex.MinWidth = 30;
            this.columnIndex.Name = "columnIndex";
            this.columnIndex.OptionsColumn.AllowEdit = false;
            this.columnIndex.UnboundType = DevExpress.Data.UnboundColumnType.Integer;
            // 
            // columnTime
            // 
            resources.ApplyResources(this.columnTime, "columnTime");
            this.columnTime.ColumnEdit = this.repositoryItemHour;
            this.columnTime.FieldName = "Hour";
            this.columnTime.Name = "columnTime";
            // 
            // repositoryItemHour
            // 
            resources.ApplyResources(this.repositoryItemHour, "repositoryItemHour");
            this.repositoryItemHour.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemHour.Buttons"))))});
            this.repositoryItemHour.Name = "repositoryItemHour";
            this.repositoryItemHour.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // radioButtonDailyTimeList
            // 
            resources.ApplyResources(this.radioButtonDailyTimeList, "radioButtonDailyTimeList");
            this.radioButtonDailyTimeList.Name = "radioButtonDailyTimeList";
            this.radioButtonDailyTimeList.Properties.AutoWidth = true;
            this.radioButtonDailyTimeList.Properties.Caption = resources.GetString("radioButtonDailyTimeList.Properties.Caption");
            this.radioButtonDailyTimeList.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonDailyTimeList.Properties.RadioGroupIndex = 1;
            this.radioButtonDailyTimeList.TabStop = false;
            this.radioButtonDailyTimeList.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // radioButtonDailyStartTimeAndInc
            // 
            resources.ApplyResources(this.radioButtonDailyStartTimeAndInc, "radioButtonDailyStartTimeAndInc");
            this.radioButtonDailyStartTimeAndInc.Name = "radioButtonDailyStartTimeAndInc";
            this.radioButtonDailyStartTimeAndInc.Properties.AutoWidth = true;
            this.radioButtonDailyStartTimeAndInc.Properties.Caption = resources.GetString("radioButtonDailyStartTimeAndInc.Properties.Caption");
            this.radioButtonDailyStartTimeAndInc.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonDailyStartTimeAndInc.Properties.RadioGroupIndex = 1;
            this.radioButtonDailyStartTimeAndInc.TabStop = false;
            this.radioButtonDailyStartTimeAndInc.CheckedChanged += new System.EventHandler(this.radioButtonExpressionType_CheckedChanged);
            // 
            // labelControl6
            // 
            resources.ApplyResources(this.labelControl6, "labelControl6");
            this.labelControl6.Name = "labelControl6";
            // 
            // comboDailyStartFrom
            // 
            resources.ApplyResources(this.comboDailyStartFrom, "comboDailyStartFrom");
            this.comboDailyStartFrom.Name = "comboDailyStartFrom";
            this.comboDailyStartFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboDailyStartFrom.Properties.Buttons"))))});
            this.comboDailyStartFrom.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            // 
            // labelDailyEvery
            // 
            resources.ApplyResources(this.labelDailyEvery, "labelDailyEvery");
            this.labelDailyEvery.Name = "labelDailyEvery";
            // 
            // spinEditDailyIncrement
            // 
            resources.ApplyResources(this.spinEditDailyIncrement, "spinEditDailyIncrement");
            this.spinEditDailyIncrement.Name = "spinEditDailyIncrement";
            this.spinEditDailyIncrement.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
                new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditDailyIncrement.Properties.IsFloatValue = false;
            this.spinEditDailyIncrement.Properties.Mask.EditMask = resources.GetString("spinEditDailyIncrement.Properties.Mask.EditMask");
            this.spinEditDailyIncrement.Properties.MaxValue = new decimal(new int[] { 23, 0, 0, 0 });
            this.spinEditDailyIncrement.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.spinEditDailyIncrement.EditValueChanged += new System.EventHandler(this.spinEditDailyIncrement_EditValueChanged);
            // 
            // labelDailyIncrement
            // 
            resources.ApplyResources(this.labelDailyIncrement, "labelDailyIncrement");
            this.labelDailyIncrement.Name = "labelDailyIncrement";
            // 
            // buttonAddCustomHour
            // 
            this.tableLayoutBottom.SetColumnSpan(this.buttonAddCustomHour, 3);
            resources.ApplyResources(this.buttonAddCustomHour, "buttonAddCustomHour");
            this.buttonAddCustomHour.Name = "buttonAddCustomHour";
            this.buttonAddCustomHour.Click += new System.EventHandler(this.buttonAddCustomHour_Click);
            // 
            // textEditCronExpression
            // 
            this.tableLayoutBottom.SetColumnSpan(this.textEditCronExpression, 4);
            resources.ApplyResources(this.textEditCronExpression, "textEditCronExpression");
            this.textEditCronExpression.Name = "textEditCronExpression";
            // 
            // radioButtonOff
            // 
            this.tableLayoutMain.SetColumnSpan(this.radioButtonOff, 2);
            resources.ApplyResources(this.radioButtonOff, "radioButtonOff");
            this.radioButtonOff.Name = "radioButtonOff";
            this.radioButtonOff.Properties.AutoWidth = true;
            this.radioButtonOff.Properties.Caption = resources.GetString("radioButtonOff.Properties.Caption");
            this.radioButtonOff.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonOff.Properties.RadioGroupIndex = 2;
            this.radioButtonOff.TabStop = false;
            this.radioButtonOff.CheckedChanged += new System.EventHandler(this.radioButtonCorrectionType_CheckedChanged);
            // 
            // radioButtonAuto
            // 
            this.tableLayoutMain.SetColumnSpan(this.radioButtonAuto, 2);
            resources.ApplyResources(this.radioButtonAuto, "radioButtonAuto");
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.Properties.AutoWidth = true;
            this.radioButtonAuto.Properties.Caption = resources.GetString("radioButtonAuto.Properties.Caption");
            this.radioButtonAuto.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonAuto.Properties.RadioGroupIndex = 2;
            this.radioButtonAuto.TabStop = false;
            this.radioButtonAuto.CheckedChanged += new System.EventHandler(this.radioButtonCorrectionType_CheckedChanged);
            // 
            // radioButtonSchedule
            // 
            this.tableLayoutMain.SetColumnSpan(this.radioButtonSchedule, 2);
            resources.ApplyResources(this.radioButtonSchedule, "radioButtonSchedule");
            this.radioButtonSchedule.Name = "radioButtonSchedule";
            this.radioButtonSchedule.Properties.AutoWidth = true;
            this.radioButtonSchedule.Properties.Caption = resources.GetString("radioButtonSchedule.Properties.Caption");
            this.radioButtonSchedule.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.radioButtonSchedule.Properties.RadioGroupIndex = 2;
            this.radioButtonSchedule.TabStop = false;
            this.radioButtonSchedule.CheckedChanged += new System.EventHandler(this.radioButtonCorrectionType_CheckedChanged);
            // 
            // tableLayoutMain
            // 
            resources.ApplyResources(this.tableLayoutMain, "tableLayoutMain");
            this.tableLayoutMain.Controls.Add(this.radioButtonOff, 0, 0);
            this.tableLayoutMain.Controls.Add(this.tableLayoutBottom, 1, 5);
            this.tableLayoutMain.Controls.Add(this.radioButtonSchedule, 0, 2);
            this.tableLayoutMain.Controls.Add(this.tableLayoutTop, 1, 3);
            this.tableLayoutMain.Controls.Add(this.radioButtonAuto, 0, 1);
            this.tableLayoutMain.Name = "tableLayoutMain";
            // 
            // CostCorrectionSettingsControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutMain);
            this.Name = "CostCorrectionSettingsControl";
            this.tableLayoutTop.ResumeLayout(false);
            this.tableLayoutTop.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonWeekly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonMonthly.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditMonthlyDay.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboMonthlyTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboWeeklyTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkedComboWeeklyDays.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailySingleTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDailySingleTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDailySingleIncrement.Properties)).EndInit();
            this.tableLayoutBottom.ResumeLayout(false);
            this.tableLayoutBottom.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonCron.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridCustomHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemHour)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailyTimeList.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonDailyStartTimeAndInc.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboDailyStartFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditDailyIncrement.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.textEditCronExpression.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonOff.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonAuto.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.radioButtonSchedule.Properties)).EndInit();
            this.tableLayoutMain.ResumeLayout(false);
            this.tableLayoutMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Immutable hour-of-day value shown in the hour combos and the grid. One shared instance
        /// per hour lets EditValue match list items by reference.
        /// </summary>
        private sealed class Hour
        {
            private static readonly Hour[] all;
            public static ICollection All { get { return all; } }
            public static Hour Get(int hour) { return all[hour]; }
            /// <summary>
            /// Built once, with indices 0..23 each holding the Hour of that value, so Get(h) is a
            /// plain array lookup.
            /// </summary>
            static Hour() { all = new Hour[24]; for (int i = 0; i < 24; i++) { all[i] = new Hour(i); } }

            private Hour(int value)
            {
                Value = value;
            }

            public int Value { get; private set; }
            /// <summary>
            /// Puts the hour on today's date only to format it with the current culture's short
            /// time pattern. Hour 14 shows as 14:00 under a 24-hour culture and 2:00 PM under a
            /// 12-hour one.
            /// </summary>
            public override string ToString() { var today = DateTime.Today; return new DateTime(today.Year, DateTime.Today.Month, DateTime.Today.Day, Value, 0, 0).ToString("t"); }
        }

        /// <summary>
        /// One row of the custom-hours grid. The "Index" and "Hour" properties are bound by field
        /// name to columnIndex and columnTime.
        /// </summary>
        private sealed class GridRecord
        {
            public GridRecord(IList<GridRecord> ownerCollection, int hour = 0)
            {
                this.ownerCollection = ownerCollection;
                // The hour defaults to 0, which the add button relies on. Any value outside 0..23
                // throws in Hour.Get.
                this.Hour = Hour.Get(hour);
            }

            [UsedImplicitly]
            public int Index
            {
                // A 1-based row number found by a linear search of the owning list, so row 3 shows
                // 3. A record no longer in the list would give 0.
                get { return ownerCollection.IndexOf(this) + 1; }
            }

            [UsedImplicitly]
            public Hour Hour
            {
                get; set;
            }

            private readonly IList<GridRecord> ownerCollection;
        }
    }
}
