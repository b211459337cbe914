using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.Utils;

namespace Brarovo.Plugin.DiscountSystem
{
    partial class DiscountSettingsPage
    {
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscountSettingsPage));
            this.labelValidateInfo = new DevExpress.XtraEditors.LabelControl();
            this.checkEditIsManual = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIsCard = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIsAutomatic = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditIsCombinable = new DevExpress.XtraEditors.CheckEdit();
            this.checkEditCanApplyByCardNumber = new DevExpress.XtraEditors.CheckEdit();
            this.discountPlacesPanel = new Brarovo.Plugin.DiscountSystem.DiscountPlacesPanel();
            this.spinEditNumOfPrintedDigits = new DevExpress.XtraEditors.SpinEdit();
            this.checkEditCanBeAppliedSelectively = new DevExpress.XtraEditors.CheckEdit();
            System.Windows.Forms.Label label2 = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsManual.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsCard.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsAutomatic.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsCombinable.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCanApplyByCardNumber.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumOfPrintedDigits.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCanBeAppliedSelectively.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // labelValidateInfo
            // 
            resources.ApplyResources(this.labelValidateInfo, "labelValidateInfo");
            this.labelValidateInfo.Appearance.ForeColor = ((System.Drawing.Color)(resources.GetObject("labelValidateInfo.Appearance.ForeColor")));
            this.labelValidateInfo.Name = "labelValidateInfo";
            // 
            // checkEditIsManual
            // 
            resources.ApplyResources(this.checkEditIsManual, "checkEditIsManual");
            this.checkEditIsManual.Name = "checkEditIsManual";
            this.checkEditIsManual.Properties.Caption = resources.GetString("checkEditIsManual.Properties.Caption");
            this.checkEditIsManual.CheckedChanged += new System.EventHandler(this.checkEditIsManual_CheckedChanged);
            // 
            // checkEditIsCard
            // 
            resources.ApplyResources(this.checkEditIsCard, "checkEditIsCard");
            this.checkEditIsCard.Name = "checkEditIsCard";
            this.checkEditIsCard.Properties.Caption = resources.GetString("checkEditIsCard.Properties.Caption");
            this.checkEditIsCard.CheckedChanged += new System.EventHandler(this.checkEditIsCard_CheckedChanged);
            this.checkEditIsCard.EnabledChanged += new System.EventHandler(this.checkEditIsCard_EnabledChanged);
            // 
            // checkEditIsAutomatic
            // 
            resources.ApplyResources(this.checkEditIsAutomatic, "checkEditIsAutomatic");
            this.checkEditIsAutomatic.Name = "checkEditIsAutomatic";
            this.checkEditIsAutomatic.Properties.Caption = resources.GetString("checkEditIsAutomatic.Properties.Caption");
            // 
            // checkEditIsCombinable
            // 
            resources.ApplyResources(this.checkEditIsCombinable, "checkEditIsCombinable");
            this.checkEditIsCombinable.Name = "checkEditIsCombinable";
            this.checkEditIsCombinable.Properties.Caption = resources.GetString("checkEditIsCombinable.Properties.Caption");
            // 
            // checkEditCanApplyByCardNumber
            // 
            resources.ApplyResources(this.checkEditCanApplyByCardNumber, "checkEditCanApplyByCardNumber");
            this.checkEditCanApplyByCardNumber.Name = "checkEditCanApplyByCardNumber";
            this.checkEditCanApplyByCardNumber.Properties.Caption = resources.GetString("checkEditCanApplyByCardNumber.Properties.Caption");
            // 
            // discountPlacesPanel
            // 
            resources.ApplyResources(this.discountPlacesPanel, "discountPlacesPanel");
            this.discountPlacesPanel.Name = "discountPlacesPanel";
            // 
            // spinEditNumOfPrintedDigits
            // 
            resources.ApplyResources(this.spinEditNumOfPrintedDigits, "spinEditNumOfPrintedDigits");
            this.spinEditNumOfPrintedDigits.Name = "spinEditNumOfPrintedDigits";
            this.spinEditNumOfPrintedDigits.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.spinEditNumOfPrintedDigits.Properties.DisplayFormat.FormatString = "n0";
            this.spinEditNumOfPrintedDigits.Properties.DisplayFormat.FormatType = FormatType.Numeric;
            this.spinEditNumOfPrintedDigits.Properties.EditFormat.FormatString = "n1";
            this.spinEditNumOfPrintedDigits.Properties.EditFormat.FormatType = FormatType.Numeric;
            this.spinEditNumOfPrintedDigits.Properties.Mask.EditMask = resources.GetString("spinEditNumOfPrintedDigits.Properties.Mask.EditMask");
            this.spinEditNumOfPrintedDigits.Properties.MaxValue = new decimal(new int[] {
            37,
            0,
            0,
            0});
            this.spinEditNumOfPrintedDigits.Properties.NullText = resources.GetString("spinEditNumOfPrintedDigits.Properties.NullText");
            // 
            // label2
            // 
            resources.ApplyResources(label2, "labelCountOfPrintedDigits");
            label2.Name = "labelCountOfPrintedDigits";
            // 
            // checkEditCanBeAppliedSelectively
            // 
            resources.ApplyResources(this.checkEditCanBeAppliedSelectively, "checkEditCanBeAppliedSelectively");
            this.checkEditCanBeAppliedSelectively.Name = "checkEditCanBeAppliedSelectively";
            this.checkEditCanBeAppliedSelectively.Properties.Caption = resources.GetString("checkEdit1.Properties.Caption");
            // 
            // DiscountSettingsPage
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("DiscountSettingsPage.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.checkEditCanBeAppliedSelectively);
            this.Controls.Add(this.spinEditNumOfPrintedDigits);
            this.Controls.Add(label2);
            this.Controls.Add(this.checkEditCanApplyByCardNumber);
            this.Controls.Add(this.checkEditIsCombinable);
            this.Controls.Add(this.checkEditIsAutomatic);
            this.Controls.Add(this.checkEditIsCard);
            this.Controls.Add(this.checkEditIsManual);
            this.Controls.Add(this.labelValidateInfo);
            this.Controls.Add(this.discountPlacesPanel);
            this.Name = "DiscountSettingsPage";
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsManual.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsCard.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsAutomatic.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditIsCombinable.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCanApplyByCardNumber.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.spinEditNumOfPrintedDigits.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditCanBeAppliedSelectively.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private DevExpress.XtraEditors.LabelControl labelValidateInfo;
        private CheckEdit checkEditIsManual;
        private CheckEdit checkEditIsCard;
        private CheckEdit checkEditIsAutomatic;
        private CheckEdit checkEditIsCombinable;
        private DiscountPlacesPanel discountPlacesPanel;
        private CheckEdit checkEditCanApplyByCardNumber;
        private SpinEdit spinEditNumOfPrintedDigits;
        private DevExpress.XtraEditors.CheckEdit checkEditCanBeAppliedSelectively;
    }
}
