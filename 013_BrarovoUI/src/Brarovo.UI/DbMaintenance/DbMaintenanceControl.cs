/*
 * Edits the server's database maintenance schedule as weekday checkboxes plus a start hour, and
 * loads the current settings when constructed. Each checkbox carries one scheduler weekday flag in
 * its Tag, and SelectedDays combines or splits those flags. Any edit enables Save unless the
 * loading flag is set, and a successful save disables it again, so the button shows whether there
 * are unsent changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common.Controls.Buttons;
using DevExpress.XtraEditors;
using SchedulerWeekDays = DevExpress.XtraScheduler.WeekDays;

namespace Brarovo.UI.DbMaintenance
{
	/// <summary>
	/// Расписание обслуживания базы данных сервера: дни недели и час начала. Нет отмеченных дней - обслуживание
	/// по расписанию выключено. Сохранение отправляет расписание на сервер.
	/// </summary>
	public class DbMaintenanceControl : XtraUserControl
	{
		private readonly List<CheckEdit> dayEdits = new List<CheckEdit>();

		private readonly SpinEdit spinStartHour = new SpinEdit { Location = new Point( 130, 72 ), Size = new Size( 60, 20 ) };

		private readonly ButtonsPanelControl buttonsPanel = new ButtonsPanelControl { Dock = DockStyle.Bottom };

		/// <summary>
		/// True only while LoadData fills the editors, so the change events that filling fires do
		/// not enable Save.
		/// </summary>
		private bool loading;

		public DbMaintenanceControl()
		{
			var group = new GroupControl { Text = "Расписание обслуживания базы данных", Location = new Point( 8, 8 ), Size = new Size( 560, 140 ) };
			group.Controls.Add( new LabelControl { Text = "Дни недели:", Location = new Point( 12, 36 ) } );
			var x = 130;
			foreach ( var day in DateTimeUtils.GetDaysNames() )
			{
				// Each day gets the flag 1 shifted left by its key; for example, key 3 gives flag
				// 8. The boxes are 56 pixels wide and placed 60 apart.
				var edit = new CheckEdit { Location = new Point( x, 33 ), Size = new Size( 56, 19 ), Tag = (SchedulerWeekDays)( 1 << (int)day.Key ) };
				// The caption is the first three letters of the day name, or the whole name if it
				// is shorter.
				edit.Properties.Caption = day.Value.Substring( 0, Math.Min( 3, day.Value.Length ) );
				edit.CheckedChanged += OnChanged;
				dayEdits.Add( edit );
				group.Controls.Add( edit );
				x += 60;
			}
			group.Controls.Add( new LabelControl { Text = "Час начала:", Location = new Point( 12, 75 ) } );
			spinStartHour.Properties.MinValue = 0;
			spinStartHour.Properties.MaxValue = 23;
			spinStartHour.Properties.IsFloatValue = false;
			spinStartHour.EditValueChanged += OnChanged;
			group.Controls.Add( spinStartHour );
			group.Controls.Add( new LabelControl { Text = "Без отмеченных дней обслуживание по расписанию выключено.", Location = new Point( 12, 108 ) } );

			// Only save and exit-without-save are handled below; the other panel buttons are
			// hidden.
			buttonsPanel.ButtonApply.Visible = buttonsPanel.ButtonCancel.Visible = buttonsPanel.ButtonClose.Visible = false;
			buttonsPanel.ButtonOk.Visible = buttonsPanel.ButtonRefresh.Visible = buttonsPanel.ButtonSaveAndClose.Visible = false;
			buttonsPanel.ClickSave += ( sender, args ) => SaveData();
			buttonsPanel.ClickExitWithoutSave += ( sender, args ) => TabManager.INSTANCE.DeleteCurrentTab();

			Controls.Add( group );
			Controls.Add( buttonsPanel );
			Size = new Size( 600, 220 );
			LoadData();
		}

		/// <summary>Отмеченные дни недели</summary>
		internal SchedulerWeekDays SelectedDays
		{
			// ORs the flags of the checked boxes; with none checked the result is the zero value,
			// which means scheduled maintenance is off.
			get { return dayEdits.Where( edit => edit.Checked ).Aggregate( default( SchedulerWeekDays ), ( days, edit ) => days | (SchedulerWeekDays)edit.Tag ); }
			// A box is checked when its flag is present in the value, so zero clears every box.
			set { dayEdits.ForEach( edit => edit.Checked = ( value & (SchedulerWeekDays)edit.Tag ) != 0 ); }
		}

		/// <summary>
		/// Показать расписание, которое сейчас на сервере
		/// </summary>
		private void LoadData()
		{
			var settings = EntityManager.INSTANCE.GetSingleton<DbMaintenanceSettings>();
			loading = true;
			try
			{
				// Without stored settings the editors show no days and hour 0.
				SelectedDays = settings == null ? default( SchedulerWeekDays ) : settings.Days.ToSchedulerWeekDays();
				spinStartHour.Value = settings == null ? 0 : settings.StartHour;
			}
			finally
			{
				loading = false;
			}
			buttonsPanel.ButtonSave.Enabled = false;
		}

		/// <summary>
		/// Отправить расписание на сервер; false - вызов не выполнен
		/// </summary>
		internal bool SaveData()
		{
			// The scheduler flags are converted to the data model's WeekDays values, and the
			// spin's decimal value is converted to an int hour in the range 0-23.
			var days = new HashSet<WeekDays>( SelectedDays.FromSchedulerWeekDays() );
			var call = ServiceClientFactory.BrarovoSetupService.SetDbMaintenanceSettings( days, Convert.ToInt32( spinStartHour.Value ) );
			if ( !new AsyncCallHelper( this ).Call( call ) )
			{
				return false;
			}
			// Save is disabled only after a successful call, so after a failure the user can press
			// it again.
			buttonsPanel.ButtonSave.Enabled = false;
			return true;
		}

		private void OnChanged( object sender, EventArgs e )
		{
			if ( !loading )
			{
				buttonsPanel.ButtonSave.Enabled = true;
			}
		}
	}
}
