/*
 * Tests the system settings tab and the database maintenance screen against an in-process
 * back-office server. Private controls and methods are reached by reflection through the Field and
 * Call helpers at the end. The settings tests save a period length and a cost-correction schedule,
 * then load them into a newly created control to show they round-trip. The cron tests check that
 * each schedule kind the builder writes reads back unchanged, and that expressions it cannot write
 * parse as Unknown. They also check that weekly day lists drop invalid and repeated days.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.Rpc;
using Brarovo.UI;
using Brarovo.UI.Cron;
using Brarovo.UI.DbMaintenance;
using Xunit;
using SchedulerWeekDays = DevExpress.XtraScheduler.WeekDays;

namespace Brarovo.Tests
{
    /// <summary>
    /// Настройки системы и обслуживание базы данных (013): настройки сервера, корректировка затрат по расписанию
    /// (построитель и разбор cron), расписание обслуживания по дням недели
    /// </summary>
    public class SystemSettingsTests
    {
        /// <summary>
        /// Public and non-public instance members, used by both reflection helpers and for the
        /// SelectedDays property.
        /// </summary>
        private const BindingFlags Instance = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        [Fact]
        public void SettingsPeriodAndCostCorrectionSchedule_AreSaved_AndLoadedBackIntoANewTab()
        {
            // This class has no constructor that connects, so each test that reaches the server
            // connects a new one itself.
            ServerConnection.Connect(new BackOfficeServer.Server());
            var tab = new SystemSettingsTab("Настройки системы");
            var settings = (SystemSettings)tab.CreateControl();
            // LoadData fills the new control from the server and must succeed before anything is
            // edited.
            Assert.True(tab.LoadData(settings));
            var schedule = Field<CostCorrectionSettingsControl>(settings, "costCorrectionSettingsControl");
            settings.spinPeriodLengthDays.Value = 45;
            schedule.CorrectionType = CostCorrectionType.Schedule;
            // Quartz-style cron: 03:00 on weekdays 2 and 4, with day of month left open.
            schedule.CronExpression = "0 0 3 ? * 2,4";
            // SaveData is invoked by reflection, and its bool result tells whether the save
            // succeeded.
            Assert.True((bool)Call(settings, "SaveData"));

            // A second control from the same tab proves the values come back from storage rather
            // than from the edited control.
            var reopened = (SystemSettings)tab.CreateControl();
            Assert.True(tab.LoadData(reopened));
            var reloaded = Field<CostCorrectionSettingsControl>(reopened, "costCorrectionSettingsControl");
            Assert.Equal(45, reopened.spinPeriodLengthDays.Value);
            Assert.Equal(CostCorrectionType.Schedule, reloaded.CorrectionType);
            Assert.Equal("0 0 3 ? * 2,4", reloaded.CronExpression);
            // The saved period length also reaches the CafeSetup singleton.
            Assert.Equal(45, CafeSetup.INSTANCE.PeriodLengthDays);
        }

        [Fact]
        public void StoredScheduleWithoutCron_MeansAutomaticCorrection()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            // A stored schedule setting with an empty cron string must load as Auto correction.
            ServiceClientFactory.BrarovoSetupService.SetCostCorrectionSettings(true, string.Empty).CallSync();

            var tab = new SystemSettingsTab("Настройки системы");
            var settings = (SystemSettings)tab.CreateControl();

            Assert.True(tab.LoadData(settings));
            Assert.Equal(CostCorrectionType.Auto, Field<CostCorrectionSettingsControl>(settings, "costCorrectionSettingsControl").CorrectionType);
        }

        [Fact]
        public void CostCorrectionBuilder_WritesEachScheduleKind_AndReadsItBack()
        {
            var control = new CostCorrectionSettingsControl { CorrectionType = CostCorrectionType.Schedule };
            // One expression per builder kind: 05:00 on day 10, 03:00 on weekdays 2 and 4, and
            // 06:00 every third day from day 1. Then every fourth hour from hour 2, hours 7, 13
            // and 22, and daily at 03:30. Each must read back exactly.
            foreach (var cron in new[] { "0 0 5 10 * ?", "0 0 3 ? * 2,4", "0 0 6 1/3 * ?", "0 0 2/4 * * ?", "0 0 7,13,22 * * ?", "0 30 3 * * ?" })
            {
                control.CronExpression = cron;
                Assert.Equal(cron, control.CronExpression);
            }

            control.CronExpression = "0 0 3 ? * 2";
            // Clearing the weekly day selection leaves a weekly schedule with no days, which
            // validation must refuse.
            Field<DevExpress.XtraEditors.CheckedComboBoxEdit>(control, "checkedComboWeeklyDays").SetEditValue(null);
            Assert.False(control.ValidateUi(false));
        }

        [Fact]
        public void CronParser_LeavesWhatTheBuilderDoesNotWriteAsCustomText_AndDropsRepeatedDays()
        {
            // Hour 25 is out of range, and an hour range like 4-7 is a form the builder does not
            // write, so both parse as Unknown.
            var kinds = new Dictionary<string, CronExpressionType>
            {
                { "0 0 25 * * ?", CronExpressionType.Unknown },
                { "0 0 4-7 * * ?", CronExpressionType.Unknown }
            };
            foreach (var kind in kinds)
            {
                Assert.Equal(kind.Value, CronExpressionParser.ParseExpression(kind.Key).ExpressionType);
            }

            // Day 9 falls outside 1 to 7 and is dropped, and the repeated 2 is kept once, leaving
            // [2, 4].
            var weekly = CronExpressionParser.ParseExpression("0 0 3 ? * 9,2,2,4");
            Assert.Equal(new[] { 2, 4 }, weekly.DayOfWeekToken.ValueList);
            // Rebuilding from the parsed tokens gives the expression without the dropped days.
            Assert.Equal("0 0 3 ? * 2,4", new CronExpression(weekly.ExpressionType, weekly.HourToken, weekly.DayOfMonthToken, weekly.DayOfWeekToken).ToString());
        }

        [Fact]
        public void DbMaintenanceSchedule_IsSaved_AndShownInANewTab()
        {
            ServerConnection.Connect(new BackOfficeServer.Server());
            var control = (DbMaintenanceControl)new DbMaintenanceTab("Обслуживание").CreateControl();
            // SelectedDays is read and written by reflection, so the property's visibility does
            // not matter here.
            var days = typeof(DbMaintenanceControl).GetProperty("SelectedDays", Instance);
            // Scheduler flags for Tuesday and Friday must be saved as the stored WeekDays list.
            days.SetValue(control, SchedulerWeekDays.Tuesday | SchedulerWeekDays.Friday);
            Field<DevExpress.XtraEditors.SpinEdit>(control, "spinStartHour").Value = 4;

            Assert.True((bool)Call(control, "SaveData"));

            var stored = EntityManager.INSTANCE.GetSingleton<DbMaintenanceSettings>();
            // Stored days are sorted by day of week before comparing, so their stored order does
            // not affect the test.
            Assert.Equal(new[] { WeekDays.TUESDAY, WeekDays.FRIDAY }, stored.Days.OrderBy(d => d.ToDayOfWeek()));
            Assert.Equal(4, stored.StartHour);
            // A control built directly, without the tab, must already show the stored days and
            // start hour.
            var reopened = new DbMaintenanceControl();
            Assert.Equal(SchedulerWeekDays.Tuesday | SchedulerWeekDays.Friday, days.GetValue(reopened));
            Assert.Equal(4, Field<DevExpress.XtraEditors.SpinEdit>(reopened, "spinStartHour").Value);
        }

        internal static T Field<T>(object target, string name)
        {
            // Looks the field up on the target's runtime type only, then casts it to T.
            return (T)target.GetType().GetField(name, Instance).GetValue(target);
        }

        internal static object Call(object target, string name, params object[] args)
        {
            // Finds the method by name alone, so a name with overloads makes GetMethod throw
            // AmbiguousMatchException.
            return target.GetType().GetMethod(name, Instance).Invoke(target, args);
        }
    }
}
