/*
 * Wizard page that lets the user decide whether a discount type is activated. Entering through
 * Next sets up the checkbox from the wrapper: it is checked and enabled when activation is
 * allowed, and otherwise unchecked and disabled, with the reasons listed in a memo. Leaving
 * through Next writes the checkbox state to the wrapped discount type's Activated flag. The
 * wrapper given to the constructor links these two steps.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using Brarovo.UI.Common.Controls.WizardControl;

namespace Brarovo.Plugin.DiscountSystem
{
    public class DiscountActivationPage : WizardPage
    {
        private readonly DiscountTypeWrp discountTypeWrp;
        private IContainer components;
        private CheckEdit checkActivate;
        private MemoEdit memoReasons;
        private LabelControl labelReasons;
       
        public DiscountActivationPage()
        {
            InitializeComponent();
        }

        public DiscountActivationPage(DiscountTypeWrp discountTypeWrp)
            : this()
        {
            this.discountTypeWrp = discountTypeWrp;
        }

        public override bool BeforeNext()
        {
            // The flag is written before the base check runs, so it is set even when
            // base.BeforeNext returns false.
            ApplySettings();
            return base.BeforeNext();
        }

        public override void OnActivate(bool byNextButton)
        {
            // Only entries through Next reset the controls, so going back to this page keeps
            // whatever the user last chose.
            if (byNextButton && discountTypeWrp.DiscountType != null)
            {
                if (discountTypeWrp.CanBeActivated)
                {
                    checkActivate.Checked = true;
                    this.checkActivate.Enabled = true;
                    this.memoReasons.Visible = false;
                    this.labelReasons.Visible = false;
                } 
                else
                {
                    checkActivate.Checked = false;
                    this.checkActivate.Enabled = false;
                    this.memoReasons.Visible = true;
                    this.labelReasons.Visible = true;
                    var reasons = new List<string>();
                    // Each reason is followed by an empty line, so two reasons give four memo
                    // lines, in the keys' enumeration order.
                    foreach (var reasonKey in discountTypeWrp.DeactiveReasons.Keys)
                    {
                        reasons.Add(discountTypeWrp.DeactiveReasons[reasonKey]);
                        reasons.Add("");
                    }
                    memoReasons.Lines = reasons.ToArray();
                }
            }
        }

        private void ApplySettings()
        {
            // After an entry where activation was not allowed, the disabled box stays unchecked,
            // so this writes false.
            discountTypeWrp.DiscountType.Activated = checkActivate.Checked;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            var resources = new ComponentResourceManager(typeof(DiscountActivationPage));
            checkActivate = new CheckEdit();
            memoReasons = new MemoEdit();
            labelReasons = new LabelControl();
            ((ISupportInitialize)checkActivate.Properties).BeginInit();
            ((ISupportInitialize)memoReasons.Properties).BeginInit();
            SuspendLayout();

            resources.ApplyResources(checkActivate, "checkActivate");
            checkActivate.Name = "checkActivate";
            checkActivate.Properties.Caption = resources.GetString("checkActivate.Properties.Caption");

            resources.ApplyResources(memoReasons, "memoReasons");
            memoReasons.Name = "memoReasons";

            resources.ApplyResources(labelReasons, "labelReasons");
            labelReasons.Name = "labelReasons";

            Appearance.BackColor = Color.Transparent;
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(labelReasons);
            Controls.Add(memoReasons);
            Controls.Add(checkActivate);
            Name = "DiscountActivationPage";
            ((ISupportInitialize)checkActivate.Properties).EndInit();
            ((ISupportInitialize)memoReasons.Properties).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
