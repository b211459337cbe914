/*
 * Dialog for editing a discount's name and its text in the cheque. Both text boxes bind through
 * bindingSource to a DiscountEditModel and push each keystroke into it, and the error provider
 * reads the model's errors through the same source. Save validates the model, then either creates
 * a new discount through the shared adapter, when the model holds none, or updates the existing
 * one, and closes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;

using JetBrains.Annotations;

using Brarovo.Common;
using Brarovo.Plugin.DiscountSystem.Properties;
using Brarovo.UI.Validation;
using Brarovo.Windows.Forms.Helper;

using DXErrorProvider = DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider;

namespace Brarovo.Plugin.DiscountSystem.BraratroCardSettings
{
    public class DiscountEditForm : Form
    {
        private readonly DiscountEditModel model;
        private IContainer components;
        private TextEdit textEdit1;
        private Label nameLabel;
        private Label nameInCheckLabel;
        private TextEdit textEdit2;
        private SimpleButton cancelSimpleButton;
        private SimpleButton saveSimpleButton;
        private BindingSource bindingSource;
        private DXErrorProvider dxErrorProvider;
        private TableLayoutPanel tableLayoutPanel;

        public DiscountEditForm([NotNull] DiscountEditModel model)
        {
            InitializeComponent();
            // In the designer the model is not attached, so model stays null there.
            if (VsHelper.IsDesigntime)
                return;
            this.model = model;
            bindingSource.DataSource = model;
        }

        private void saveSimpleButton_Click(object sender, EventArgs e)
        {
            var result = model.ValidateData();
            if (result.ErrorType == ErrorType.Critical)
            {
                GuiUtil.ShowErrorMessage(this, result.ErrorText);
                // The Save button's OK result would otherwise close the dialog, so a critical
                // error keeps it open.
                DialogResult = DialogResult.None;
                return;
            }
            // The created discount is stored back in the model, so a later save with the same
            // model updates it instead of creating another.
            if (model.DiscountType == null)
                model.DiscountType = DiscountManagmentEngine.DiscountManager.CreateNewMidaRex1Discount(model.DiscountName, model.TextInCheque);
            else
                DiscountManagmentEngine.DiscountManager.UpdateSystemDiscount(
                    model.DiscountType,
                    model.DiscountName,
                    model.TextInCheque
                );
            Close();
        }

        private void DiscountEditForm_Load(object sender, EventArgs e)
        {
            // The caption shows the name as it was when the form loaded, not later edits.
            Text = String.Format(UI.Common.Properties.Resources.DiscountEditFormCaptionTemplate, model.DiscountName);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
                components.Dispose();
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            var resources = new ComponentResourceManager(typeof(DiscountEditForm));
            textEdit1 = new TextEdit();
            nameLabel = new Label();
            nameInCheckLabel = new Label();
            textEdit2 = new TextEdit();
            cancelSimpleButton = new SimpleButton();
            saveSimpleButton = new SimpleButton();
            dxErrorProvider = new DXErrorProvider(components);
            tableLayoutPanel = new TableLayoutPanel();
            bindingSource = new BindingSource(components);
            ((ISupportInitialize)textEdit1.Properties).BeginInit();
            ((ISupportInitialize)textEdit2.Properties).BeginInit();
            ((ISupportInitialize)dxErrorProvider).BeginInit();
            tableLayoutPanel.SuspendLayout();
            ((ISupportInitialize)bindingSource).BeginInit();
            SuspendLayout();

            tableLayoutPanel.SetColumnSpan(textEdit1, 3);
            textEdit1.DataBindings.Add(new Binding("Text", bindingSource, "DiscountName", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(textEdit1, "textEdit1");
            textEdit1.Name = "textEdit1";

            resources.ApplyResources(nameLabel, "nameLabel");
            nameLabel.Name = "nameLabel";

            resources.ApplyResources(nameInCheckLabel, "nameInCheckLabel");
            nameInCheckLabel.Name = "nameInCheckLabel";

            tableLayoutPanel.SetColumnSpan(textEdit2, 3);
            textEdit2.DataBindings.Add(new Binding("Text", bindingSource, "TextInCheque", true, DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(textEdit2, "textEdit2");
            textEdit2.Name = "textEdit2";

            resources.ApplyResources(cancelSimpleButton, "cancelSimpleButton");
            cancelSimpleButton.DialogResult = DialogResult.Cancel;
            cancelSimpleButton.Name = "cancelSimpleButton";

            resources.ApplyResources(saveSimpleButton, "saveSimpleButton");
            saveSimpleButton.DialogResult = DialogResult.OK;
            saveSimpleButton.Name = "saveSimpleButton";
            saveSimpleButton.Click += saveSimpleButton_Click;

            dxErrorProvider.ContainerControl = this;
            dxErrorProvider.DataSource = bindingSource;

            resources.ApplyResources(tableLayoutPanel, "tableLayoutPanel");
            tableLayoutPanel.Controls.Add(nameLabel, 0, 0);
            tableLayoutPanel.Controls.Add(cancelSimpleButton, 3, 2);
            tableLayoutPanel.Controls.Add(saveSimpleButton, 2, 2);
            tableLayoutPanel.Controls.Add(textEdit1, 1, 0);
            tableLayoutPanel.Controls.Add(nameInCheckLabel, 0, 1);
            tableLayoutPanel.Controls.Add(textEdit2, 1, 1);
            tableLayoutPanel.Name = "tableLayoutPanel";

            bindingSource.DataSource = typeof(DiscountEditModel);

            AcceptButton = saveSimpleButton;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            CancelButton = cancelSimpleButton;
            Controls.Add(tableLayoutPanel);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            Name = "DiscountEditForm";
            Load += DiscountEditForm_Load;
            ((ISupportInitialize)textEdit1.Properties).EndInit();
            ((ISupportInitialize)textEdit2.Properties).EndInit();
            ((ISupportInitialize)dxErrorProvider).EndInit();
            tableLayoutPanel.ResumeLayout(false);
            tableLayoutPanel.PerformLayout();
            ((ISupportInitialize)bindingSource).EndInit();
            ResumeLayout(false);
        }
    }
}
