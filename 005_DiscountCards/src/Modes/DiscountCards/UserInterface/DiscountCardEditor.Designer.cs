namespace Brarovo.UI.DiscountCards
{
    partial class DiscountCardEditor
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose( bool disposing )
        {
            if( disposing && ( components != null ) )
            {
                components.Dispose( );
            }
            base.Dispose( disposing );
        }

        #region Windows Form Designer generated code

        private void InitializeComponent( )
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscountCardEditor));
            this.buttonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.buttonOK = new DevExpress.XtraEditors.SimpleButton();
            this.labelType = new DevExpress.XtraEditors.LabelControl();
            this.labelName = new DevExpress.XtraEditors.LabelControl();
            this.labelNumber = new DevExpress.XtraEditors.LabelControl();
            this.comboType = new DevExpress.XtraEditors.ComboBoxEdit();
            this.errorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.buttonEditCardNum = new DevExpress.XtraEditors.ButtonEdit();
            this.labelCategory = new DevExpress.XtraEditors.LabelControl();
            this.comboBoxOwnerName = new DevExpress.XtraEditors.ComboBoxEdit();
            this.completionPriceCategory = new Brarovo.UI.Common.BrarovoCompletion();
            this.checkEditBindToCustomerBRD = new DevExpress.XtraEditors.CheckEdit();
            ((System.ComponentModel.ISupportInitialize)(this.comboType.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCardNum.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOwnerName.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.completionPriceCategory.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBindToCustomerBRD.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonCancel
            // 
            this.buttonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this.buttonCancel, "buttonCancel");
            this.buttonCancel.Name = "buttonCancel";
            // 
            // buttonOK
            // 
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Click += new System.EventHandler(this.buttonOK_Click);
            // 
            // labelType
            // 
            resources.ApplyResources(this.labelType, "labelType");
            this.labelType.Name = "labelType";
            // 
            // labelName
            // 
            resources.ApplyResources(this.labelName, "labelName");
            this.labelName.Name = "labelName";
            // 
            // labelNumber
            // 
            resources.ApplyResources(this.labelNumber, "labelNumber");
            this.labelNumber.Name = "labelNumber";
            // 
            // comboType
            // 
            resources.ApplyResources(this.comboType, "comboType");
            this.comboType.Name = "comboType";
            this.comboType.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboType.Properties.Buttons"))))});
            this.comboType.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.HideTextEditor;
            this.comboType.EditValueChanged += new System.EventHandler(this.comboType_EditValueChanged);
            // 
            // errorProvider
            // 
            this.errorProvider.ContainerControl = this;
            // 
            // buttonEditCardNum
            // 
            resources.ApplyResources(this.buttonEditCardNum, "buttonEditCardNum");
            this.buttonEditCardNum.Name = "buttonEditCardNum";
            this.buttonEditCardNum.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.buttonEditCardNum.Properties.Mask.MaskType = ((DevExpress.XtraEditors.Mask.MaskType)(resources.GetObject("buttonEditCardNum.Properties.Mask.MaskType")));
            this.buttonEditCardNum.Properties.MaxLength = 64;
            this.buttonEditCardNum.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.buttonEditCardNum_ButtonClick);
            this.buttonEditCardNum.EditValueChanged += new System.EventHandler(this.buttonEditCardNum_EditValueChanged);
            // 
            // labelCategory
            // 
            resources.ApplyResources(this.labelCategory, "labelCategory");
            this.labelCategory.Name = "labelCategory";
            // 
            // comboBoxOwnerName
            // 
            resources.ApplyResources(this.comboBoxOwnerName, "comboBoxOwnerName");
            this.comboBoxOwnerName.Name = "comboBoxOwnerName";
            this.comboBoxOwnerName.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxOwnerName.Properties.Buttons")))),
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("comboBoxOwnerName.Properties.Buttons1")))),
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.comboBoxOwnerName.ButtonClick += new DevExpress.XtraEditors.Controls.ButtonPressedEventHandler(this.comboBoxOwnerName_ButtonClick);
            this.comboBoxOwnerName.EditValueChanged += new System.EventHandler(this.comboBoxOwnerName_EditValueChanged);
            // 
            // completionPriceCategory
            // 
            this.completionPriceCategory.EnterMoveNextControl = true;
            resources.ApplyResources(this.completionPriceCategory, "completionPriceCategory");
            this.completionPriceCategory.Name = "completionPriceCategory";
            this.completionPriceCategory.Properties.AddIfNotExists = false;
            this.completionPriceCategory.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
            this.completionPriceCategory.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("completionPriceCategory.Properties.Buttons"))))});
            this.completionPriceCategory.Properties.CurrentObject = null;
            this.completionPriceCategory.Properties.DataModel = null;
            this.completionPriceCategory.Properties.DropDownRows = 13;
            this.completionPriceCategory.Properties.ExactNameDeletedITemsShow = true;
            this.completionPriceCategory.Properties.FirstColumnWidth = 20;
            this.completionPriceCategory.Properties.HotTrackItems = false;
            this.completionPriceCategory.Properties.ImmediatePopup = true;
            this.completionPriceCategory.Properties.NullText = resources.GetString("completionPriceCategory.Properties.NullText");
            this.completionPriceCategory.Properties.ShowAddButton = false;
            this.completionPriceCategory.Properties.ShowEditButton = false;
            this.completionPriceCategory.Properties.ShowFooter = false;
            this.completionPriceCategory.Properties.ShowHeader = false;
            this.completionPriceCategory.Properties.ShowPopupShadow = false;
            this.completionPriceCategory.Properties.SortData = true;
            this.completionPriceCategory.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.Standard;
            this.completionPriceCategory.Properties.ValidateOnEnterKey = true;
            this.completionPriceCategory.EditValueChanged += new System.EventHandler(this.completionPriceCategory_EditValueChanged);
            // 
            // checkEditBindToCustomerBRD
            // 
            resources.ApplyResources(this.checkEditBindToCustomerBRD, "checkEditBindToCustomerBRD");
            this.checkEditBindToCustomerBRD.Name = "checkEditBindToCustomerBRD";
            this.checkEditBindToCustomerBRD.Properties.Caption = resources.GetString("checkEditBindToCustomerBRD.Properties.Caption");
            this.checkEditBindToCustomerBRD.CheckedChanged += new System.EventHandler(this.checkEditBindToCustomerBRD_CheckedChanged);
            // 
            // DiscountCardEditor
            // 
            this.AcceptButton = this.buttonOK;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.buttonCancel;
            this.Controls.Add(this.checkEditBindToCustomerBRD);
            this.Controls.Add(this.comboBoxOwnerName);
            this.Controls.Add(this.completionPriceCategory);
            this.Controls.Add(this.labelCategory);
            this.Controls.Add(this.buttonEditCardNum);
            this.Controls.Add(this.labelType);
            this.Controls.Add(this.labelName);
            this.Controls.Add(this.labelNumber);
            this.Controls.Add(this.buttonCancel);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.comboType);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "DiscountCardEditor";
            this.ShowInTaskbar = false;
            ((System.ComponentModel.ISupportInitialize)(this.comboType.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.errorProvider)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.buttonEditCardNum.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.comboBoxOwnerName.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.completionPriceCategory.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkEditBindToCustomerBRD.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private DevExpress.XtraEditors.SimpleButton buttonCancel;
        private DevExpress.XtraEditors.SimpleButton buttonOK;
        private DevExpress.XtraEditors.LabelControl labelType;
        private DevExpress.XtraEditors.LabelControl labelName;
        private DevExpress.XtraEditors.LabelControl labelNumber;
        private DevExpress.XtraEditors.ComboBoxEdit comboType;
        private DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider errorProvider;
        private DevExpress.XtraEditors.ButtonEdit buttonEditCardNum;
        private DevExpress.XtraEditors.LabelControl labelCategory;
        private Brarovo.UI.Common.BrarovoCompletion completionPriceCategory;
        private DevExpress.XtraEditors.ComboBoxEdit comboBoxOwnerName;
        private DevExpress.XtraEditors.CheckEdit checkEditBindToCustomerBRD;
    }
}
