namespace Brarovo.Plugin.DiscountSystem
{
    partial class DiscountSecurityPage
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscountSecurityPage));
            this.checkedListRights = new DevExpress.XtraEditors.CheckedListBoxControl();
            this.checkEditSecondTime = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditConfirm = new DevExpress.XtraEditors.CheckEdit();
            this.comboBoxConfirm = new DevExpress.XtraEditors.ComboBoxEdit();
            this.labelControl1 = new DevExpress.XtraEditors.LabelControl();
            this.labelValidateInfo = new DevExpress.XtraEditors.LabelControl();
            ((System.ComponentModel.ISupportInitialize)(this.checkedListRights)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSecondTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConfirm.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxConfirm.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // checkedListRights
            // 
            resources.ApplyResources(this.checkedListRights, "checkedListRights");
            this.checkedListRights.Items.AddRange(new DevExpress.XtraEditors.Controls.CheckedListBoxItem[] {
            new DevExpress.XtraEditors.Controls.CheckedListBoxItem(((object)("Администратор")), System.Windows.Forms.CheckState.Checked)});
            this.checkedListRights.Name = "checkedListRights";
            // 
            // checkEditSecondTime
            // 
            resources.ApplyResources(this.checkEditSecondTime, "checkEditSecondTime");
            this.checkEditSecondTime.Name = "checkEditSecondTime";
            this.checkEditSecondTime.Properties.Caption = ((string)(resources.GetObject("checkEditSecondTime.Properties.Caption")));
            // 
            // checkEditConfirm
            // 
            resources.ApplyResources(this.checkEditConfirm, "checkEditConfirm");
            this.checkEditConfirm.Name = "checkEditConfirm";
            this.checkEditConfirm.Properties.Caption = ((string)(resources.GetObject("checkEditConfirm.Properties.Caption")));
            this.checkEditConfirm.CheckedChanged += new System.EventHandler(this.checkEditConfirm_CheckedChanged);
            // 
            // comboBoxConfirm
            // 
            this.comboBoxConfirm.AllowDrop = true;
            resources.ApplyResources(this.comboBoxConfirm, "comboBoxConfirm");
            this.comboBoxConfirm.Name = "comboBoxConfirm";
            this.comboBoxConfirm.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxConfirm.Properties.Buttons"))))});
            this.comboBoxConfirm.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.comboBoxConfirm.SelectedIndexChanged += new System.EventHandler(this.comboBoxConfirm_SelectedIndexChanged);
            // 
            // labelControl1
            // 
            resources.ApplyResources(this.labelControl1, "labelControl1");
            this.labelControl1.Name = "labelControl1";
            // 
            // labelValidateInfo
            // 
            this.labelValidateInfo.Appearance.ForeColor = System.Drawing.Color.Red;
            this.labelValidateInfo.Appearance.Options.UseForeColor = true;
            resources.ApplyResources(this.labelValidateInfo, "labelValidateInfo");
            this.labelValidateInfo.Name = "labelValidateInfo";
            // 
            // DiscountSecurityPage
            // 
            this.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelValidateInfo);
            this.Controls.Add(this.labelControl1);
            this.Controls.Add(this.checkedListRights);
            this.Controls.Add(this.checkEditSecondTime);
            this.Controls.Add(this.checkEditConfirm);
            this.Controls.Add(this.comboBoxConfirm);
            this.Name = "DiscountSecurityPage";
            this.Load += new System.EventHandler(this.DiscountSecurityPage_Load);
            ((System.ComponentModel.ISupportInitialize)(this.checkedListRights)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditSecondTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditConfirm.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxConfirm.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private DevExpress.XtraEditors.CheckedListBoxControl checkedListRights;
        private DevExpress.XtraEditors.CheckEdit checkEditSecondTime;
        private DevExpress.XtraEditors.CheckEdit checkEditConfirm;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxConfirm;
        private DevExpress.XtraEditors.LabelControl labelControl1;
        private DevExpress.XtraEditors.LabelControl labelValidateInfo;

    }
}
