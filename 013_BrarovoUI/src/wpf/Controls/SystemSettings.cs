/*
 * Shows and saves system settings in a tab page: period length, a settings grid built from server
 * metadata, the log retention in days, and the cost correction schedule. The tab page class
 * creates the control and passes loading to it. LoadData pairs each metadata item from the setup
 * service with its current value in CafeSetup and binds the pairs to a property grid through a
 * holder whose DirtyChanged event turns on the save buttons. Edit events are ignored until loading
 * finishes. SaveData writes the cafe setup and the log age property, then the cost correction
 * settings if they changed and replication is off.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using Brarovo.Common;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Controls.Buttons;
using Brarovo.UI.Common.Repository;
using Brarovo.UI.Properties;
using Brarovo.Windows.Forms.Helper;

namespace Brarovo.UI
{
    public class SystemSettingsTab: BaseTabPage
    {
        private static readonly string id = "systemSettings";

        public SystemSettingsTab( string baseName ) :
            base(baseName, 710)
        {
        }

        public override UserControl CreateControl()
        {
            return new SystemSettings();
        }

        public override string GetTabPageName()
        {
            return tabBaseName;
        }

        public override string GetTabPageId()
        {
            return id;
        }

        public override bool LoadData( UserControl control )
        {
            // The cast expects the control that CreateControl built; any other control type throws
            // InvalidCastException.
            return ( ( SystemSettings )control ).LoadData();
        }
    }

    public partial class SystemSettings : XtraUserControl
    {
        private const int MaxPeriodLengthDays = 999999;
        /// <summary>
        /// Keys are metadata items and values are the current settings, or null when CafeSetup has
        /// no entry under that item's Name. SaveData rebuilds CafeSetup.Settings from this
        /// dictionary.
        /// </summary>
        private readonly Dictionary<SettingsItem, object> settings = new Dictionary<SettingsItem, object>();
        /// <summary>
        /// Read once when the control is built and may be null, which LoadCostCorrectionSettings
        /// handles.
        /// </summary>
        private readonly CostCorrectionSettings costCorrectionSettings = EntityManager.INSTANCE.GetSingleton<CostCorrectionSettings>();
        private SettingsHolder settingsHolder;
        /// <summary>
        /// Becomes true when the cost correction control reports a change or no stored settings
        /// exist. SaveCostCorrectionSettings sends nothing while it is false.
        /// </summary>
        private bool costCorrectionSettingsChanged;
        /// <summary>
        /// Stays true while LoadData fills the controls, so setting values in code neither turns on
        /// the save buttons nor runs the period range check.
        /// </summary>
        private bool suppressEvents = true;

        public SystemSettings()
        {
            InitializeComponent();
            // SaveData uses the same replication test to skip cost correction validation and
            // saving.
            groupCostCorrection.Enabled = groupPeriodLength.Enabled = !CompanySetup.IsReplicatingRms;
        }

        internal bool LoadData()
        {
            spinPeriodLengthDays.Value = CafeSetup.INSTANCE.PeriodLengthDays.Value;

            var call = new AsyncCallHelper<List<SettingsItem>>(this);
            var methodCall = ServiceClientFactory.BrarovoSetupService.GetSettingsMetaData();
            // If the metadata call fails, the dictionary and the grid keep their earlier contents
            // and loading goes on.
            if (call.Call(methodCall))
            {
                var dict = CafeSetup.INSTANCE.Settings;
                settings.Clear();
                foreach (var item in call.Value)
                {
                    object value = null;
                    if (dict.ContainsKey(item.Name))
                        value = dict[item.Name];
                    settings.Add(item, value);
                }

                settingsHolder = new SettingsHolder(settings);
                settingsHolder.DirtyChanged += OnDirtyChanged;
                propertyGridSettings.SelectedObject = settingsHolder;
            }

            string maxLogFileAgeDayString;
            // Returning false here leaves suppressEvents true, so later edits never turn on the
            // save buttons. int.Parse below throws if the stored value is not an integer.
            if ( !GetServerProperty( "max-log-file-age-days", out maxLogFileAgeDayString ) )
                return false;
            spinPeriodLogsDay.Value = int.Parse( maxLogFileAgeDayString );

            buttonsPanelControl.ButtonSave.Enabled = buttonsPanelControl.ButtonSaveAndClose.Enabled = false;
            var result = LoadCostCorrectionSettings();
            suppressEvents = false;
            return result;
        }

        private bool LoadCostCorrectionSettings()
        {
            // The stored settings map to the UI like this: null gives None and sets the changed
            // flag, so the first save creates them. DistributeCostCorrections false gives
            // Disabled. True with an empty cron gives None, and true with a cron gives Cron plus
            // the expression.
            if( costCorrectionSettings == null )
            {
                costCorrectionSettingsControl.CorrectionType = CostCorrectionType.None;
                costCorrectionSettingsChanged = true;
            }
            else if( !costCorrectionSettings.DistributeCostCorrections )
            {
                costCorrectionSettingsControl.CorrectionType = CostCorrectionType.Disabled;
            }
            else if( costCorrectionSettings.CostCorrectionCron == String.Empty )
            {
                costCorrectionSettingsControl.CorrectionType = CostCorrectionType.None;
            }
            else
            {
                costCorrectionSettingsControl.CorrectionType = CostCorrectionType.Cron;
                costCorrectionSettingsControl.CronExpression = costCorrectionSettings.CostCorrectionCron;
            }
            return true;
        }

        private bool GetServerProperty( string propertyName, out string propertyValue )
        {
            return ServerPropertiesRepository.Instance.TryGetServerPropertyWithReCache( propertyName, out propertyValue, false, this );
        }

        private bool SaveData()
        {
            if( !CompanySetup.IsReplicatingRms && !costCorrectionSettingsControl.ValidateUi(true) )
            {
                return false;
            }
            
            // Changes go onto the object from CreateCopy, which is passed to UpdateCafeSetup,
            // instead of onto CafeSetup.INSTANCE.
            var cafe = ( CafeSetup )CafeSetup.INSTANCE.CreateCopy();
            var dict = new Dictionary<string, object>();
            // If two metadata items share a Name, Add throws ArgumentException.
            foreach ( var pair in settings )
                dict.Add( pair.Key.Name, pair.Value );
            cafe.Settings.Clear();
            cafe.Settings.AddRange( dict );
            cafe.PeriodLengthDays = Convert.ToInt32( spinPeriodLengthDays.Value );
            EntityUpdateUtil.UpdateCafeSetup( cafe );

            var call = new AsyncCallHelper();
            var methodCall = ServiceClientFactory.BrarovoSetupService.
                SetServerProperty( "max-log-file-age-days", Convert.ToString( spinPeriodLogsDay.Value ), true, true );
            call.Call( methodCall );

            if( !CompanySetup.IsReplicatingRms )
            {
                SaveCostCorrectionSettings();
            }

            return true;
        }

        private void SaveCostCorrectionSettings()
        {
            if( !costCorrectionSettingsChanged )
            {
                return;
            }

            var call = new AsyncCallHelper();
            // This reverses the mapping used on load: Disabled sends (false, empty), None sends
            // (true, empty) and Cron sends (true, expression).
            var distributeCostCorrections = costCorrectionSettingsControl.CorrectionType != CostCorrectionType.Disabled;
            var costCorrectionCron = costCorrectionSettingsControl.CorrectionType != CostCorrectionType.Cron ?
                String.Empty : costCorrectionSettingsControl.CronExpression;
            var methodCall = ServiceClientFactory.BrarovoSetupService.SetCostCorrectionSettings( distributeCostCorrections, costCorrectionCron );
            call.Call( methodCall );
        }

        void OnDirtyChanged( object sender, EventArgs e )
        {
            if( suppressEvents )
                return;
            // The buttons are only turned on here and turned off again by LoadData.
            buttonsPanelControl.ButtonSave.Enabled = buttonsPanelControl.ButtonSaveAndClose.Enabled = true;
        }

        private void OnCostCorrectionSettingsChanged( object sender, EventArgs e )
        {
            OnDirtyChanged( sender, e );
            // The flag is set even when suppressEvents stops the button update.
            costCorrectionSettingsChanged = true;
        }

        private void spinPeriodLengthDays_EditValueChanging( object sender, ChangingEventArgs e )
        {
            if( suppressEvents )
                return;

            int newValue;
            // Example: "30" is accepted, while "0", "1000000" and non-numeric text cancel the edit
            // and the old value stays.
            if( !( int.TryParse( e.NewValue.ToString(), out newValue ) && newValue >= 1 && newValue <= MaxPeriodLengthDays ) )
                e.Cancel = true;
        }

        #region Handlers

        private void buttonsPanelControl1_ClickSave( object sender, EventArgs e )
        {
            SaveData();
        }

        private void buttonsPanelControl_ClickSaveAndClose( object sender, EventArgs e )
        {
            // The tab closes only when SaveData returns true, so a failed cost correction
            // validation keeps it open.
            if( SaveData() )
                TabManager.INSTANCE.DeleteCurrentTab();
        }

        private void buttonsPanelControl_ClickExitWithoutSave( object sender, EventArgs e )
        {
            // Closes the tab without saving and without asking.
            TabManager.INSTANCE.DeleteCurrentTab();
        }

        private void btnClearCache_Click( object sender, EventArgs e )
        {
            new EntitiesCacheCleaner().Clear();
        }

        private void btnClearLayouts_Click( object sender, EventArgs e )
        {
            var dirWithLayouts = RMSLayoutSaveHelper.GetSaveDir();
            // Only an explicit Yes deletes the directory; No or Cancel returns without changes.
            if( GuiUtil.ShowYesNоCancelMessageBox( this, string.Format( Resources.SystemSettingsClearLayoutsWarning,
                dirWithLayouts ) ) != DialogResult.Yes )
                return;
            RMSLayoutSaveHelper.DeleteSaveDir( dirWithLayouts );
            GuiUtil.ShowInfoMessage( this, Resources.SystemSettingsClearLayoutsSuccess );
        }

        #endregion
    }
}
