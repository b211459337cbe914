namespace Brarovo.UI
{
    partial class SystemSettings
    {
        /// <summary>
        /// Обязательная переменная конструктора.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Освободить все используемые ресурсы.
        /// </summary>
        /// <param name="disposing">истинно, если управляемый ресурс должен быть удален; иначе ложно.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Код, автоматически созданный конструктором компонентов

        /// <summary> 
        /// Требуемый метод для поддержки конструктора — не изменяйте 
        /// содержимое этого метода с помощью редактора кода.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemSettings));
            this.propertyGridSettings = new System.Windows.Forms.PropertyGrid();
            this.groupPeriodLength = new System.Windows.Forms.GroupBox();
            this.lblPeriodLengthDays = new DevExpress.XtraEditors.LabelControl();
            this.lblPeriodLengthDaysSave = new DevExpress.XtraEditors.LabelControl();
            this.spinPeriodLengthDays = new DevExpress.XtraEditors.SpinEdit();
            this.groupMaxLogDays = new System.Windows.Forms.GroupBox();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelControl2 = new DevExpress.XtraEditors.LabelControl();
            this.spinPeriodLogsDay = new DevExpress.XtraEditors.SpinEdit();
            this.groupCostCorrection = new System.Windows.Forms.GroupBox();
            this.costCorrectionSettingsControl = new Brarovo.UI.CostCorrectionSettingsControl();
            this.buttonsPanelControl = new Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl();
            this.groupBoxBackOfficeMaintenance = new System.Windows.Forms.GroupBox();
            this.btnClearCache = new DevExpress.XtraEditors.SimpleButton();
            this.btnClearLayouts = new DevExpress.XtraEditors.SimpleButton();
            this.groupPeriodLength.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriodLengthDays.Properties)).BeginInit();
            this.groupMaxLogDays.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriodLogsDay.Properties)).BeginInit();
            this.groupCostCorrection.SuspendLayout();
            this.groupBoxBackOfficeMaintenance.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyGridSettings
            // 
            resources.ApplyResources(this.propertyGridSettings, "propertyGridSettings");
            this.propertyGridSettings.Name = "propertyGridSettings";
            this.propertyGridSettings.PropertySort = System.Windows.Forms.PropertySort.Categorized;
            this.propertyGridSettings.ToolbarVisible = false;
            // 
            // groupPeriodLength
            // 
            resources.ApplyResources(this.groupPeriodLength, "groupPeriodLength");
            this.groupPeriodLength.Controls.Add(this.lblPeriodLengthDays);
            this.groupPeriodLength.Controls.Add(this.lblPeriodLengthDaysSave);
            this.groupPeriodLength.Controls.Add(this.spinPeriodLengthDays);
            this.groupPeriodLength.Name = "groupPeriodLength";
            this.groupPeriodLength.TabStop = false;
            // 
            // lblPeriodLengthDays
            // 
            resources.ApplyResources(this.lblPeriodLengthDays, "lblPeriodLengthDays");
            this.lblPeriodLengthDays.Name = "lblPeriodLengthDays";
            // 
            // lblPeriodLengthDaysSave
            // 
            resources.ApplyResources(this.lblPeriodLengthDaysSave, "lblPeriodLengthDaysSave");
            this.lblPeriodLengthDaysSave.Name = "lblPeriodLengthDaysSave";
            // 
            // spinPeriodLengthDays
            // 
            resources.ApplyResources(this.spinPeriodLengthDays, "spinPeriodLengthDays");
            this.spinPeriodLengthDays.Name = "spinPeriodLengthDays";
            this.spinPeriodLengthDays.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spinPeriodLengthDays.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinPeriodLengthDays.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinPeriodLengthDays.Properties.Mask.EditMask = resources.GetString("spinPeriodLengthDays.Properties.Mask.EditMask");
            this.spinPeriodLengthDays.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinPeriodLengthDays.Properties.Mask.IgnoreMaskBlank")));
            this.spinPeriodLengthDays.Properties.MaxLength = 3;
            this.spinPeriodLengthDays.Properties.MaxValue = new decimal(new int[] {
            366,
            0,
            0,
            0});
            this.spinPeriodLengthDays.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.spinPeriodLengthDays.Properties.ValidateOnEnterKey = true;
            this.spinPeriodLengthDays.EditValueChanged += new System.EventHandler(this.OnDirtyChanged);
            this.spinPeriodLengthDays.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.spinPeriodLengthDays_EditValueChanging);
            // 
            // groupMaxLogDays
            // 
            resources.ApplyResources(this.groupMaxLogDays, "groupMaxLogDays");
            this.groupMaxLogDays.Controls.Add(this.labelControl1);
            this.groupMaxLogDays.Controls.Add(this.labelControl2);
            this.groupMaxLogDays.Controls.Add(this.spinPeriodLogsDay);
            this.groupMaxLogDays.Name = "groupMaxLogDays";
            this.groupMaxLogDays.TabStop = false;
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelControl2
            // 
            resources.ApplyResources(this.labelControl2, "labelControl2");
            this.labelControl2.Name = "labelControl2";
            // 
            // spinPeriodLogsDay
            // 
            resources.ApplyResources(this.spinPeriodLogsDay, "spinPeriodLogsDay");
            this.spinPeriodLogsDay.Name = "spinPeriodLogsDay";
            this.spinPeriodLogsDay.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.spinPeriodLogsDay.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinPeriodLogsDay.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.spinPeriodLogsDay.Properties.Mask.EditMask = resources.GetString("spinPeriodLogsDay.Properties.Mask.EditMask");
            this.spinPeriodLogsDay.Properties.Mask.IgnoreMaskBlank = ((bool)(resources.GetObject("spinPeriodLogsDay.Properties.Mask.IgnoreMaskBlank")));
            this.spinPeriodLogsDay.Properties.MaxLength = 3;
            this.spinPeriodLogsDay.Properties.MaxValue = new decimal(new int[] {
            720,
            0,
            0,
            0});
            this.spinPeriodLogsDay.Properties.MinValue = new decimal(new int[] {
            60,
            0,
            0,
            0});
            this.spinPeriodLogsDay.Properties.ValidateOnEnterKey = true;
            this.spinPeriodLogsDay.EditValueChanged += new System.EventHandler(this.OnDirtyChanged);
            // 
            // groupCostCorrection
            // 
            resources.ApplyResources(this.groupCostCorrection, "groupCostCorrection");
            this.groupCostCorrection.Controls.Add(this.costCorrectionSettingsControl);
            this.groupCostCorrection.Name = "groupCostCorrection";
            this.groupCostCorrection.TabStop = false;
            // 
            // costCorrectionSettingsControl
            // 
            resources.ApplyResources(this.costCorrectionSettingsControl, "costCorrectionSettingsControl");
            this.costCorrectionSettingsControl.Name = "costCorrectionSettingsControl";
            this.costCorrectionSettingsControl.Changed += new System.EventHandler(this.OnCostCorrectionSettingsChanged);
            // 
            // buttonsPanelControl
            // 
            resources.ApplyResources(this.buttonsPanelControl, "buttonsPanelControl");
            this.buttonsPanelControl.ButtonApply.Enabled = true;
            this.buttonsPanelControl.ButtonApply.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Apply;
            this.buttonsPanelControl.ButtonApply.Visible = false;
            this.buttonsPanelControl.ButtonCancel.Enabled = true;
            this.buttonsPanelControl.ButtonCancel.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Cancel;
            this.buttonsPanelControl.ButtonCancel.Visible = false;
            this.buttonsPanelControl.ButtonClose.Enabled = true;
            this.buttonsPanelControl.ButtonClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Close;
            this.buttonsPanelControl.ButtonClose.Visible = false;
            this.buttonsPanelControl.ButtonExitWithoutSave.Enabled = true;
            this.buttonsPanelControl.ButtonExitWithoutSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.ExitWithoutSave;
            this.buttonsPanelControl.ButtonExitWithoutSave.Visible = true;
            this.buttonsPanelControl.ButtonOk.Enabled = true;
            this.buttonsPanelControl.ButtonOk.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.OK;
            this.buttonsPanelControl.ButtonOk.Visible = false;
            this.buttonsPanelControl.ButtonRefresh.Enabled = true;
            this.buttonsPanelControl.ButtonRefresh.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Refresh;
            this.buttonsPanelControl.ButtonRefresh.Visible = false;
            this.buttonsPanelControl.ButtonSave.Enabled = true;
            this.buttonsPanelControl.ButtonSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Save;
            this.buttonsPanelControl.ButtonSave.Visible = true;
            this.buttonsPanelControl.ButtonSaveAndClose.Enabled = true;
            this.buttonsPanelControl.ButtonSaveAndClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.SaveAndClose;
            this.buttonsPanelControl.ButtonSaveAndClose.Visible = true;
            this.buttonsPanelControl.Name = "buttonsPanelControl";
            this.buttonsPanelControl.ClickExitWithoutSave += new System.EventHandler(this.buttonsPanelControl_ClickExitWithoutSave);
            this.buttonsPanelControl.ClickSave += new System.EventHandler(this.buttonsPanelControl1_ClickSave);
            this.buttonsPanelControl.ClickSaveAndClose += new System.EventHandler(this.buttonsPanelControl_ClickSaveAndClose);
            // 
            // groupBoxBackOfficeMaintenance
            // 
            resources.ApplyResources(this.groupBoxBackOfficeMaintenance, "groupBoxBackOfficeMaintenance");
            this.groupBoxBackOfficeMaintenance.Controls.Add(this.btnClearCache);
            this.groupBoxBackOfficeMaintenance.Controls.Add(this.btnClearLayouts);
            this.groupBoxBackOfficeMaintenance.Name = "groupBoxBackOfficeMaintenance";
            this.groupBoxBackOfficeMaintenance.TabStop = false;
            // 
            // btnClearCache
            // 
            resources.ApplyResources(this.btnClearCache, "btnClearCache");
            this.btnClearCache.Name = "btnClearCache";
            this.btnClearCache.Click += new System.EventHandler(this.btnClearCache_Click);
            // 
            // btnClearLayouts
            // 
            resources.ApplyResources(this.btnClearLayouts, "btnClearLayouts");
            this.btnClearLayouts.Name = "btnClearLayouts";
            this.btnClearLayouts.Click += new System.EventHandler(this.btnClearLayouts_Click);
            // 
            // SystemSettings
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupBoxBackOfficeMaintenance);
            this.Controls.Add(this.buttonsPanelControl);
            this.Controls.Add(this.groupCostCorrection);
            this.Controls.Add(this.groupMaxLogDays);
            this.Controls.Add(this.propertyGridSettings);
            this.Controls.Add(this.groupPeriodLength);
            this.Name = "SystemSettings";
            this.groupPeriodLength.ResumeLayout(false);
            this.groupPeriodLength.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriodLengthDays.Properties)).EndInit();
            this.groupMaxLogDays.ResumeLayout(false);
            this.groupMaxLogDays.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.spinPeriodLogsDay.Properties)).EndInit();
            this.groupCostCorrection.ResumeLayout(false);
            this.groupBoxBackOfficeMaintenance.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PropertyGrid propertyGridSettings;
        private System.Windows.Forms.GroupBox groupPeriodLength;
        public DevExpress.XtraEditors.LabelControl lblPeriodLengthDays;
        public DevExpress.XtraEditors.LabelControl lblPeriodLengthDaysSave;
        public DevExpress.XtraEditors.SpinEdit spinPeriodLengthDays;
        private System.Windows.Forms.GroupBox groupMaxLogDays;
        public DevExpress.XtraEditors.LabelControl labelControl1;
        public DevExpress.XtraEditors.LabelControl labelControl2;
        public DevExpress.XtraEditors.SpinEdit spinPeriodLogsDay;
        private System.Windows.Forms.GroupBox groupCostCorrection;
        private CostCorrectionSettingsControl costCorrectionSettingsControl;
        private Common.Controls.Buttons.ButtonsPanelControl buttonsPanelControl;
        private System.Windows.Forms.GroupBox groupBoxBackOfficeMaintenance;
        private DevExpress.XtraEditors.SimpleButton btnClearCache;
        private DevExpress.XtraEditors.SimpleButton btnClearLayouts;

    }
}
