/*
 * Wizard page for a flyer discount's settings: a visual code of up to five characters, a precheque
 * printing flag and a removal type. On each activation it refills the removal type list from the
 * shared adapter, loads any stored settings and validates. Edits to the code or the selection
 * revalidate and toggle the wizard's Next button, and BeforeNext copies the three values into the
 * flyer discount type.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Brarovo.Framework.Common;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common.Controls.WizardControl;

namespace Brarovo.Plugin.DiscountSystem.DiscountSettings
{
    public class DiscountFlyerPage : WizardPage
    {
        private readonly DiscountTypeWrp discountTypeWrp;
        private IContainer components;
        private LabelControl lblVisualCode;
        private BrarovoTextEdit brarovoTextVisualCode;
        private CheckEdit checkPrintPrecheque;
        private LabelControl lblRemovalTypes;
        private LabelControl labelValidateInfo;
        private ComboBoxEdit comboBoxRemovalTypes;

        public DiscountFlyerPage()
        {
            InitializeComponent();
        }

        public DiscountFlyerPage(DiscountTypeWrp discountTypeWrp)
            : this()
        {
            this.discountTypeWrp = discountTypeWrp;
        }

        public override bool BeforeNext()
        {
            ApplySettings();
            return base.BeforeNext();
        }

        public override void OnActivate(bool byNextButton)
        {
            // The list is rebuilt on every entry, so the selection is set again below.
            this.comboBoxRemovalTypes.Properties.Items.Clear();
            var remTypes = DiscountManagmentEngine.DiscountManager.GetRemovalTypeList(true);
            if (remTypes != null)
            {
                // Only write-off, non-manual removal types are offered; a null list leaves the
                // combo empty.
                this.comboBoxRemovalTypes.Properties.Items.AddRange(remTypes.Where(item => item.Writeoff && !item.Manual).ToArray());
            }
            // The page works only on a flyer discount type; any other type ends with an exception
            // here and in ApplySettings.
            var flyerDiscount = discountTypeWrp.DiscountType as FlyerDiscountTypeNative;
            if (flyerDiscount == null)
            {
                throw new InvalidOperationException(Properties.Resources.FlyerInvalidTypeErrorMessage);
            }
            // A set removal type is taken as the sign of saved settings; without it the code and
            // flag keep whatever the controls hold.
            if (flyerDiscount.RemovalType != null)
            {
                this.brarovoTextVisualCode.Text = flyerDiscount.VisualCode;
                this.checkPrintPrecheque.Checked = flyerDiscount.PrintPrecheque;
                this.comboBoxRemovalTypes.SelectedItem = flyerDiscount.RemovalType;
            }
            // When nothing is selected, the first offered type is chosen by default.
            if (this.comboBoxRemovalTypes.SelectedIndex < 0 && this.comboBoxRemovalTypes.Properties.Items.Count > 0)
            {
                this.comboBoxRemovalTypes.SelectedIndex = 0;
            }
            ValidateData();
        }

        private void ApplySettings()
        {
            var flyerDiscount = discountTypeWrp.DiscountType as FlyerDiscountTypeNative;
            if (flyerDiscount == null)
            {
                throw new InvalidOperationException(Properties.Resources.FlyerInvalidTypeErrorMessage);
            }
            flyerDiscount.VisualCode = this.brarovoTextVisualCode.Text;
            flyerDiscount.PrintPrecheque = this.checkPrintPrecheque.Checked;
            // With no selection the as-cast gives null.
            flyerDiscount.RemovalType = this.comboBoxRemovalTypes.SelectedItem as RemovalTypeNative;
        }

        /// <summary>
        /// Next starts disabled and is enabled only when the code is not blank and a type is
        /// selected; the first failed check leaves its message in the red label, and success clears
        /// it.
        /// </summary>
        private void ValidateData()
        {
            this.Wizard.buttonNext.Enabled = false;
            if (StringExtensions.IsNullOrWhiteSpace(this.brarovoTextVisualCode.Text))
            {
                this.labelValidateInfo.Text = Properties.Resources.FlyerVisualCodeIsEmptyErrorMessage;
                return;
            }
            if (this.comboBoxRemovalTypes.SelectedIndex < 0)
            {
                this.labelValidateInfo.Text = Properties.Resources.FlyersRemovalTypeIsEmptyErrorMessage;
                return;
            }
            this.Wizard.buttonNext.Enabled = true;
            this.labelValidateInfo.Text = "";
        }

        private void DoValidateData(object sender, EventArgs e)
        {
            ValidateData();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// The visual code editor takes string input limited to five characters, and DoValidateData
        /// is hooked to both the code edits and the combo selection.
        /// </summary>
        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DiscountFlyerPage));
            lblVisualCode = new LabelControl();
            brarovoTextVisualCode = new BrarovoTextEdit();
            checkPrintPrecheque = new CheckEdit();
            lblRemovalTypes = new LabelControl();
            labelValidateInfo = new LabelControl();
            comboBoxRemovalTypes = new ComboBoxEdit();
            ((ISupportInitialize)brarovoTextVisualCode.Properties).BeginInit();
            ((ISupportInitialize)checkPrintPrecheque.Properties).BeginInit();
            ((ISupportInitialize)comboBoxRemovalTypes.Properties).BeginInit();
            SuspendLayout();

            resources.ApplyResources(lblVisualCode, "lblVisualCode");
            lblVisualCode.Name = "lblVisualCode";

            brarovoTextVisualCode.AllowNegativNumber = true;
            brarovoTextVisualCode.AllowNullInput = DefaultBoolean.True;
            resources.ApplyResources(brarovoTextVisualCode, "brarovoTextVisualCode");
            brarovoTextVisualCode.DataType = DataType.String;
            brarovoTextVisualCode.MaxDecimalValue = 100000000M;
            brarovoTextVisualCode.MinDecimalValue = -100000000M;
            brarovoTextVisualCode.Name = "brarovoTextVisualCode";
            brarovoTextVisualCode.Properties.AllowNegativNumber = true;
            brarovoTextVisualCode.Properties.Appearance.BackColor = SystemColors.Window;
            brarovoTextVisualCode.Properties.Appearance.Options.UseBackColor = true;
            brarovoTextVisualCode.Properties.ClearValueOnProprtiesChange = false;
            brarovoTextVisualCode.Properties.DataType = DataType.String;
            brarovoTextVisualCode.Properties.ErrorCaption = resources.GetString("brarovoTextVisualCode.Properties.ErrorCaption");
            brarovoTextVisualCode.Properties.ErrorMessage = resources.GetString("brarovoTextVisualCode.Properties.ErrorMessage");
            brarovoTextVisualCode.Properties.MaxDecimalValue = 100000000M;
            brarovoTextVisualCode.Properties.MaxLength = 5;
            brarovoTextVisualCode.Properties.MinDecimalValue = -100000000M;
            brarovoTextVisualCode.Properties.SelectAllOnEnter = true;
            brarovoTextVisualCode.SelectAllOnEnter = true;
            brarovoTextVisualCode.EditValueChanged += DoValidateData;

            resources.ApplyResources(checkPrintPrecheque, "checkPrintPrecheque");
            checkPrintPrecheque.Name = "checkPrintPrecheque";
            checkPrintPrecheque.Properties.Caption = resources.GetString("checkPrintPrecheque.Properties.Caption");

            resources.ApplyResources(lblRemovalTypes, "lblRemovalTypes");
            lblRemovalTypes.Name = "lblRemovalTypes";

            resources.ApplyResources(labelValidateInfo, "labelValidateInfo");
            labelValidateInfo.Appearance.ForeColor = Color.Red;
            labelValidateInfo.Appearance.Options.UseForeColor = true;
            labelValidateInfo.Name = "labelValidateInfo";

            resources.ApplyResources(comboBoxRemovalTypes, "comboBoxRemovalTypes");
            comboBoxRemovalTypes.Name = "comboBoxRemovalTypes";
            comboBoxRemovalTypes.Properties.Buttons.AddRange(new[]
                {
                    new EditorButton((ButtonPredefines)resources.GetObject("comboBoxRemovalTypes.Properties.Buttons"))
                });
            comboBoxRemovalTypes.Properties.TextEditStyle = TextEditStyles.HideTextEditor;
            comboBoxRemovalTypes.SelectedIndexChanged += DoValidateData;

            Appearance.BackColor = Color.Transparent;
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(comboBoxRemovalTypes);
            Controls.Add(labelValidateInfo);
            Controls.Add(lblRemovalTypes);
            Controls.Add(checkPrintPrecheque);
            Controls.Add(brarovoTextVisualCode);
            Controls.Add(lblVisualCode);
            Name = "DiscountFlyerPage";
            ((ISupportInitialize)brarovoTextVisualCode.Properties).EndInit();
            ((ISupportInitialize)checkPrintPrecheque.Properties).EndInit();
            ((ISupportInitialize)comboBoxRemovalTypes.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
