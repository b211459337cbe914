using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Views.Grid;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Controls.Buttons;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;

namespace Brarovo.UI.Franchise {
	partial class FranchiseConnectionGroupDialog {
		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose( bool disposing ) {
			if ( disposing && ( components != null ) ) {
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent() {
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( FranchiseConnectionGroupDialog ) );
			Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory brarovoGridDefaultMenuItemsFactory1 = new Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory();
			this.tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
			this.lblName = new DevExpress.XtraEditors.LabelControl();
			this.txtName = new Brarovo.Framework.UI.Common.BrarovoTextEdit();
			this.lblDepartments = new DevExpress.XtraEditors.LabelControl();
			this.chkDepartments = new Brarovo.UI.Common.CheckedCorporationObjectControl();
			this.chkIsOuter = new DevExpress.XtraEditors.CheckEdit();
			this.lblSupplier = new DevExpress.XtraEditors.LabelControl();
			this.gridSuppliers = new DevExpress.XtraGrid.GridControl();
			this.gvSuppliers = new DevExpress.XtraGrid.Views.Grid.GridView();
			this.colSupplierName = new DevExpress.XtraGrid.Columns.GridColumn();
			this.colSupplierRepresentsConnectionGroup = new DevExpress.XtraGrid.Columns.GridColumn();
			this.repositoryItemCheckEditRepresentsConnectionGroup = new DevExpress.XtraEditors.Repository.RepositoryItemCheckEdit();
			this.buttonsPanel = new Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl();
			this.tableLayoutPanel.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDepartments)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsOuter.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSuppliers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSuppliers)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRepresentsConnectionGroup)).BeginInit();
			this.SuspendLayout();
			// 
			// tableLayoutPanel
			// 
			resources.ApplyResources( this.tableLayoutPanel, "tableLayoutPanel" );
			this.tableLayoutPanel.Controls.Add( this.lblName, 0, 0 );
			this.tableLayoutPanel.Controls.Add( this.txtName, 1, 0 );
			this.tableLayoutPanel.Controls.Add( this.lblDepartments, 0, 4 );
			this.tableLayoutPanel.Controls.Add( this.chkDepartments, 1, 4 );
			this.tableLayoutPanel.Controls.Add( this.chkIsOuter, 0, 5 );
			this.tableLayoutPanel.Controls.Add( this.lblSupplier, 0, 6 );
			this.tableLayoutPanel.Controls.Add( this.gridSuppliers, 1, 6 );
			this.tableLayoutPanel.Name = "tableLayoutPanel";
			// 
			// lblName
			// 
			resources.ApplyResources( this.lblName, "lblName" );
			this.lblName.Name = "lblName";
			// 
			// txtName
			// 
			resources.ApplyResources( this.txtName, "txtName" );
			this.txtName.Name = "txtName";
			// 
			// lblDepartments
			// 
			resources.ApplyResources( this.lblDepartments, "lblDepartments" );
			this.lblDepartments.Name = "lblDepartments";
			// 
			// chkDepartments
			// 
			resources.ApplyResources( this.chkDepartments, "chkDepartments" );
			this.chkDepartments.ColumnsRemovingAvailable = true;
			this.chkDepartments.Cursor = System.Windows.Forms.Cursors.Default;
			this.chkDepartments.DataViewState = Brarovo.UI.Common.BrarovoDataViewState.Edit;
			this.chkDepartments.ImageDirection = Brarovo.UI.Common.BrarovoDataViewImageDirection.Bottom;
			this.chkDepartments.MenuItemsFactory = brarovoGridDefaultMenuItemsFactory1;
			this.chkDepartments.Name = "chkDepartments";
			this.chkDepartments.NeedContextMenuBuild = true;
			this.chkDepartments.OnlyWorkingDepartments = false;
			this.chkDepartments.RestoreLayout = true;
			this.chkDepartments.ShowAddMenuItem = false;
			this.chkDepartments.ShowClipboardMenu = false;
			this.chkDepartments.ShowContextMenu = false;
			this.chkDepartments.ShowDeleteMenuItem = false;
			this.chkDepartments.ShowEditMenuItem = false;
			this.chkDepartments.UseMultyColumnSortHelper = false;
			// 
			// chkIsOuter
			// 
			this.tableLayoutPanel.SetColumnSpan( this.chkIsOuter, 2 );
			resources.ApplyResources( this.chkIsOuter, "chkIsOuter" );
			this.chkIsOuter.Name = "chkIsOuter";
			this.chkIsOuter.Properties.Caption = resources.GetString( "chkIsOuter.Properties.Caption" );
			// 
			// lblSupplier
			// 
			resources.ApplyResources( this.lblSupplier, "lblSupplier" );
			this.lblSupplier.Name = "lblSupplier";
			// 
			// gridSuppliers
			// 
			this.gridSuppliers.Cursor = System.Windows.Forms.Cursors.Default;
			resources.ApplyResources( this.gridSuppliers, "gridSuppliers" );
			this.gridSuppliers.MainView = this.gvSuppliers;
			this.gridSuppliers.Name = "gridSuppliers";
			this.gridSuppliers.RepositoryItems.AddRange( new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemCheckEditRepresentsConnectionGroup} );
			this.gridSuppliers.ViewCollection.AddRange( new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvSuppliers} );
			// 
			// gvSuppliers
			// 
			this.gvSuppliers.Columns.AddRange( new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colSupplierName,
            this.colSupplierRepresentsConnectionGroup} );
			this.gvSuppliers.GridControl = this.gridSuppliers;
			this.gvSuppliers.Name = "gvSuppliers";
			this.gvSuppliers.OptionsBehavior.Editable = false;
			this.gvSuppliers.OptionsBehavior.ReadOnly = true;
			this.gvSuppliers.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this.gvSuppliers.OptionsView.ShowGroupPanel = false;
			this.gvSuppliers.SortInfo.AddRange( new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.colSupplierName, DevExpress.Data.ColumnSortOrder.Ascending)} );
			// 
			// colSupplierName
			// 
			resources.ApplyResources( this.colSupplierName, "colSupplierName" );
			this.colSupplierName.FieldName = "NameLocal";
			this.colSupplierName.Name = "colSupplierName";
			this.colSupplierName.OptionsFilter.AllowFilter = false;
			this.colSupplierName.SortMode = DevExpress.XtraGrid.ColumnSortMode.DisplayText;
			// 
			// colSupplierRepresentsConnectionGroup
			// 
			resources.ApplyResources( this.colSupplierRepresentsConnectionGroup, "colSupplierRepresentsConnectionGroup" );
			this.colSupplierRepresentsConnectionGroup.ColumnEdit = this.repositoryItemCheckEditRepresentsConnectionGroup;
			this.colSupplierRepresentsConnectionGroup.FieldName = "RepresentsFranchiseConnectionGroup";
			this.colSupplierRepresentsConnectionGroup.Name = "colSupplierRepresentsConnectionGroup";
			this.colSupplierRepresentsConnectionGroup.OptionsFilter.AllowFilter = false;
			// 
			// repositoryItemCheckEditRepresentsConnectionGroup
			// 
			resources.ApplyResources( this.repositoryItemCheckEditRepresentsConnectionGroup, "repositoryItemCheckEditRepresentsConnectionGroup" );
			this.repositoryItemCheckEditRepresentsConnectionGroup.Name = "repositoryItemCheckEditRepresentsConnectionGroup";
			this.repositoryItemCheckEditRepresentsConnectionGroup.ReadOnly = true;
			// 
			// buttonsPanel
			//             
			resources.ApplyResources( this.buttonsPanel, "buttonsPanel" );
			this.buttonsPanel.ButtonApply.Enabled = true;
			this.buttonsPanel.ButtonApply.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Apply;
			this.buttonsPanel.ButtonApply.Visible = false;
			this.buttonsPanel.ButtonCancel.Enabled = true;
			this.buttonsPanel.ButtonCancel.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Cancel;
			this.buttonsPanel.ButtonCancel.Visible = true;
			this.buttonsPanel.ButtonClose.Enabled = true;
			this.buttonsPanel.ButtonClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Close;
			this.buttonsPanel.ButtonClose.Visible = false;
			this.buttonsPanel.ButtonExitWithoutSave.Enabled = true;
			this.buttonsPanel.ButtonExitWithoutSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.ExitWithoutSave;
			this.buttonsPanel.ButtonExitWithoutSave.Visible = false;
			this.buttonsPanel.ButtonOk.Enabled = true;
			this.buttonsPanel.ButtonOk.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Ok;
			this.buttonsPanel.ButtonOk.Visible = true;
			this.buttonsPanel.ButtonRefresh.Enabled = true;
			this.buttonsPanel.ButtonRefresh.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Refresh;
			this.buttonsPanel.ButtonRefresh.Visible = false;
			this.buttonsPanel.ButtonSave.Enabled = true;
			this.buttonsPanel.ButtonSave.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.Save;
			this.buttonsPanel.ButtonSave.Visible = false;
			this.buttonsPanel.ButtonSaveAndClose.Enabled = true;
			this.buttonsPanel.ButtonSaveAndClose.Type = Brarovo.UI.Common.Controls.Buttons.ButtonsPanelControl.ButtonType.SaveAndClose;
			this.buttonsPanel.ButtonSaveAndClose.Visible = false;
			this.buttonsPanel.Name = "buttonsPanel";
			this.buttonsPanel.ClickOk += new System.EventHandler( this.buttonsPanel_ClickOk );
			this.buttonsPanel.ClickCancel += new System.EventHandler( this.buttonsPanel_ClickCancel );
			// 
			// FranchiseConnectionGroupDialog
			// 
			resources.ApplyResources( this, "$this" );
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add( this.buttonsPanel );
			this.Controls.Add( this.tableLayoutPanel );
			this.KeyPreview = true;
			this.MaximizeBox = false;
			this.Name = "FranchiseConnectionGroupDialog";
			this.ShowIcon = false;
			this.KeyDown += new System.Windows.Forms.KeyEventHandler( this.FranchiseForm_KeyDown );
			this.tableLayoutPanel.ResumeLayout( false );
			this.tableLayoutPanel.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.txtName.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkDepartments)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.chkIsOuter.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gridSuppliers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.gvSuppliers)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.repositoryItemCheckEditRepresentsConnectionGroup)).EndInit();
			this.ResumeLayout( false );

		}

		#endregion

		private TableLayoutPanel tableLayoutPanel;
		private ButtonsPanelControl buttonsPanel;
		private LabelControl lblName;
		private Framework.UI.Common.BrarovoTextEdit txtName;
		private LabelControl lblDepartments;
		private CheckedCorporationObjectControl chkDepartments;
		private CheckEdit chkIsOuter;
		private LabelControl lblSupplier;
		private GridControl gridSuppliers;
		private GridView gvSuppliers;
		private DevExpress.XtraGrid.Columns.GridColumn colSupplierName;
		private DevExpress.XtraGrid.Columns.GridColumn colSupplierRepresentsConnectionGroup;
		private RepositoryItemCheckEdit repositoryItemCheckEditRepresentsConnectionGroup;
	}
}
