/*
 * Edits a weekly schedule of time intervals in a grid. The records list is the model, and Fill
 * rebuilds the grid rows from it; the filling flag mutes grid events while this happens. LoadData,
 * Add and Delete change records and then call Fill, so a row index is always the record index.
 * User edits go back cell by cell: OnCellValidating checks time text with TryParse, then
 * OnCellValueChanged writes the value into the matching record. GetError first commits any pending
 * edit, then checks each interval's times and days and checks for overlaps.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Framework.Common;

namespace Brarovo.UI.Common.Controls
{
    /// <summary>
    /// Расписание: таблица интервалов времени (с - до, до 24:00) с отметками дней недели
    /// </summary>
    public class PeriodsScheduleCtrl : UserControl
    {
        /// <summary>
        /// Sets the Monday-first order of the day checkbox columns and of SelectedDays. Index in
        /// this array plus FirstDayColumn gives the grid column.
        /// </summary>
        internal static readonly DayOfWeek[] WeekOrder =
        {
            DayOfWeek.Monday, DayOfWeek.Tuesday, DayOfWeek.Wednesday, DayOfWeek.Thursday, DayOfWeek.Friday, DayOfWeek.Saturday, DayOfWeek.Sunday
        };

        /// <summary>
        /// The start and end columns are 0 and 1, so day columns begin at 2; for example, column 4
        /// is WeekOrder[2], Wednesday.
        /// </summary>
        private const int FirstDayColumn = 2;

        private readonly List<PeriodsScheduleRecord> records = new List<PeriodsScheduleRecord>();

        private readonly DataGridView grid;

        /// <summary>
        /// True while Fill rebuilds the rows, so the validating and value-changed handlers ignore
        /// the values Fill writes.
        /// </summary>
        private bool filling;

        public PeriodsScheduleCtrl()
        {
            grid = new DataGridView
            {
                Dock = DockStyle.Fill,
                AllowUserToAddRows = false,
                AllowUserToDeleteRows = false,
                AllowUserToResizeRows = false,
                RowHeadersVisible = false,
                SelectionMode = DataGridViewSelectionMode.CellSelect,
                MultiSelect = false,
                AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill,
                BackgroundColor = System.Drawing.SystemColors.Window
            };
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "С", FillWeight = 140 });
            grid.Columns.Add(new DataGridViewTextBoxColumn { HeaderText = "До", FillWeight = 140 });
            // The names are indexed by the DayOfWeek value, where Sunday is 0, so each header
            // matches its column despite the Monday-first order.
            var names = CultureInfo.GetCultureInfo("ru-RU").DateTimeFormat.AbbreviatedDayNames;
            foreach (var day in WeekOrder)
            {
                grid.Columns.Add(new DataGridViewCheckBoxColumn { HeaderText = names[(int)day], FillWeight = 60 });
            }
            grid.CellValidating += OnCellValidating;
            grid.CellValueChanged += OnCellValueChanged;
            // A checkbox click otherwise stays a dirty edit until the cell loses focus. Committing
            // at once raises CellValueChanged, so the record updates immediately.
            grid.CurrentCellDirtyStateChanged += (sender, args) =>
            {
                if (grid.CurrentCell is DataGridViewCheckBoxCell)
                {
                    grid.CommitEdit(DataGridViewDataErrorContexts.Commit);
                }
            };
            Controls.Add(grid);
        }

        /// <summary>
        /// Пустое расписание - ошибка (<see cref="CheckConsistencyAndShowErrorMessage"/>)
        /// </summary>
        public bool TreatNoRecordsAsError { get; set; }

        /// <summary>
        /// Интервалы расписания
        /// </summary>
        public IList<PeriodsScheduleRecord> Records
        {
            // This is a read-only wrapper over the live list. Callers can't add or remove records,
            // but the records themselves are mutable and later edits show through.
            get { return records.AsReadOnly(); }
        }

        /// <summary>
        /// Показать интервалы; конец суток - 24:00 (TimeSpan.FromDays(1))
        /// </summary>
        public void LoadData(IEnumerable<Pair<Interval<TimeSpan>, List<DayOfWeek>>> intervals)
        {
            records.Clear();
            // Each pair's interval gives start and end, and its day list is copied into the
            // record's own set.
            records.AddRange(intervals.Select(i => new PeriodsScheduleRecord(i.First.From, i.First.To, i.Second)));
            Fill();
        }

        /// <summary>
        /// Добавить интервал: весь день, каждый день
        /// </summary>
        public void Add()
        {
            records.Add(new PeriodsScheduleRecord(TimeSpan.Zero, TimeSpan.FromDays(1), WeekOrder));
            Fill();
            // The new record is last, and Fill keeps record order, so the last row is the new
            // interval.
            grid.CurrentCell = grid.Rows[records.Count - 1].Cells[0];
        }

        /// <summary>
        /// Удалить интервал в фокусе
        /// </summary>
        public void Delete()
        {
            // Does nothing when there is no current row. The index check keeps the removal within
            // records.
            if (grid.CurrentRow == null || grid.CurrentRow.Index >= records.Count)
            {
                return;
            }
            records.RemoveAt(grid.CurrentRow.Index);
            Fill();
        }

        /// <summary>
        /// Проверить расписание: у интервала начало раньше конца и выбран хотя бы один день, интервалы одного дня не
        /// пересекаются, пустое расписание - ошибка, если так задано. Ошибка показывается окном с заголовком caption.
        /// </summary>
        public bool CheckConsistencyAndShowErrorMessage(string caption)
        {
            var error = GetError();
            if (error == null)
            {
                return true;
            }
            MessageBox.Show(this, error, caption, MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        /// <summary>
        /// Ошибка расписания или null
        /// </summary>
        public string GetError()
        {
            // Commits a cell that is still being edited so its value reaches the record before the
            // checks run.
            if (grid.IsCurrentCellInEditMode)
            {
                grid.EndEdit();
            }
            if (records.Count == 0)
            {
                return TreatNoRecordsAsError ? "Не задано ни одного интервала расписания." : null;
            }
            // Checks run in record order and stop at the first error. Numbers in the messages are
            // 1-based row numbers.
            for (var i = 0; i < records.Count; i++)
            {
                var record = records[i];
                if (record.StartTime >= record.EndTime)
                {
                    return string.Format("Интервал {0}: начало должно быть раньше конца.", i + 1);
                }
                if (!record.SelectedDays.Any())
                {
                    return string.Format("Интервал {0}: не выбран ни один день недели.", i + 1);
                }
                // Each pair is compared once, the later record against each earlier one, so the
                // message names the earlier interval first.
                for (var j = 0; j < i; j++)
                {
                    var other = records[j];
                    // Intervals touching at the ends don't overlap: 8:00–12:00 and 12:00–14:00
                    // pass, because 12:00 < 12:00 is false. Overlapping times are an error only
                    // when the intervals share at least one day.
                    if (record.StartTime < other.EndTime && other.StartTime < record.EndTime && record.SelectedDays.Intersect(other.SelectedDays).Any())
                    {
                        return string.Format("Интервалы {0} и {1} пересекаются.", j + 1, i + 1);
                    }
                }
            }
            return null;
        }

        private void Fill()
        {
            filling = true;
            // Clearing and re-adding every row resets the current cell.
            grid.Rows.Clear();
            foreach (var record in records)
            {
                var cells = new List<object> { Format(record.StartTime), Format(record.EndTime) };
                cells.AddRange(WeekOrder.Select(day => (object)record.IsSelected(day)));
                grid.Rows.Add(cells.ToArray());
            }
            filling = false;
        }

        private static string Format(TimeSpan time)
        {
            // Uses TotalHours rather than Hours so one day prints as 24:00 instead of 00:00: 24.0
            // total hours and 0 minutes give "24:00".
            return string.Format("{0:00}:{1:00}", (int)time.TotalHours, time.Minutes);
        }

        /// <summary>
        /// Время "ч:мм" от 0:00 до 24:00
        /// </summary>
        private static bool TryParse(string text, out TimeSpan time)
        {
            time = TimeSpan.Zero;
            // Text without a colon is read as whole hours, so "9" gives 9:00. Text with more than
            // one colon fails the next check.
            var parts = (text ?? string.Empty).Trim().Split(':');
            int hours, minutes = 0;
            if (parts.Length > 2 || !int.TryParse(parts[0], out hours) || (parts.Length == 2 && !int.TryParse(parts[1], out minutes)))
            {
                return false;
            }
            // The upper bound is exactly 24:00: "24:30", "25" and negative hours such as "-1" are
            // rejected.
            if (hours < 0 || minutes < 0 || minutes > 59 || hours > 24 || (hours == 24 && minutes > 0))
            {
                return false;
            }
            time = new TimeSpan(hours, minutes, 0);
            return true;
        }

        private void OnCellValidating(object sender, DataGridViewCellValidatingEventArgs e)
        {
            TimeSpan time;
            // Only the two time columns are checked. Cancelling keeps the cell in edit mode until
            // its text parses.
            if (!filling && e.ColumnIndex < FirstDayColumn && !TryParse(Convert.ToString(e.FormattedValue), out time))
            {
                grid.Rows[e.RowIndex].ErrorText = "Время вводится как ч:мм, от 0:00 до 24:00";
                e.Cancel = true;
            }
        }

        private void OnCellValueChanged(object sender, DataGridViewCellEventArgs e)
        {
            if (filling || e.RowIndex < 0 || e.RowIndex >= records.Count)
            {
                return;
            }
            var record = records[e.RowIndex];
            var cell = grid.Rows[e.RowIndex].Cells[e.ColumnIndex];
            // Any committed change clears the row error set during validation.
            grid.Rows[e.RowIndex].ErrorText = string.Empty;
            if (e.ColumnIndex >= FirstDayColumn)
            {
                // Compares the cell value with true, so a null or unchecked value both deselect
                // the day.
                record.Select(WeekOrder[e.ColumnIndex - FirstDayColumn], true.Equals(cell.Value));
                return;
            }
            TimeSpan time;
            // If parsing fails, the record keeps its previous time.
            if (TryParse(Convert.ToString(cell.Value), out time))
            {
                if (e.ColumnIndex == 0)
                {
                    record.StartTime = time;
                }
                else
                {
                    record.EndTime = time;
                }
            }
        }
    }
}
