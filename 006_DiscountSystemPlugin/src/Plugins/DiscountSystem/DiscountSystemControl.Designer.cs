namespace Brarovo.Plugin.DiscountSystem
{
    partial class DiscountSystemControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscountSystemControl));
            Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory1 = new Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory2 = new Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            this.splitDiscountSystem = new DevExpress.XtraEditors.SplitContainerControl();
            this.gridDiscountSystem = new Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGrid();
            this.gridDiscountSystemView = new Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridView();
            this.gridDiscountType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.groupCtrlConstrantTable = new DevExpress.XtraEditors.GroupControl();
            this.gridCtrlDiscountPaymentConstraint = new Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGrid();
            this.menuDiscountPaymentConstraint = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.menuItemConstraintsSetAll = new System.Windows.Forms.ToolStripMenuItem();
            this.menuItemConstraintsClearAll = new System.Windows.Forms.ToolStripMenuItem();
            this.gridViewlDiscountPaymentConstraint = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.columnlDiscountPaymentConstrainDiscount = new DevExpress.XtraGrid.Columns.GridColumn();
            this.buttonRefresh = new Brarovo.Framework.UI.Common.ActiveButton();
            this.buttonEdit = new DevExpress.XtraEditors.SimpleButton();
            this.buttonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.checkShowDeleted = new DevExpress.XtraEditors.CheckEdit();
            this.panelHeader = new DevExpress.XtraEditors.PanelControl();
            this.gridDiscountName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridShortName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridActivated = new DevExpress.XtraGrid.Columns.GridColumn();
            this.gridDeleted = new DevExpress.XtraGrid.Columns.GridColumn();
            DevExpress.XtraEditors.SimpleButton buttonAdd = new DevExpress.XtraEditors.SimpleButton();
            ((System.ComponentModel.ISupportInitialize)(this.splitDiscountSystem)).BeginInit();
            this.splitDiscountSystem.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiscountSystem)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiscountSystemView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCtrlConstrantTable)).BeginInit();
            this.groupCtrlConstrantTable.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridCtrlDiscountPaymentConstraint)).BeginInit();
            this.menuDiscountPaymentConstraint.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridViewlDiscountPaymentConstraint)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowDeleted.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).BeginInit();
            this.panelHeader.SuspendLayout();
            this.SuspendLayout();
            // 
            // gridDiscountName
            // 
            resources.ApplyResources(this.gridDiscountName, "gridDiscountName");
            this.gridDiscountName.FieldName = "Name";
            this.gridDiscountName.Name = "gridDiscountName";
            this.gridDiscountName.OptionsColumn.AllowEdit = false;
            this.gridDiscountName.OptionsColumn.AllowFocus = false;
            this.gridDiscountName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridDiscountName.OptionsColumn.FixedWidth = true;
            this.gridDiscountName.OptionsColumn.ReadOnly = true;
            this.gridDiscountName.OptionsFilter.AllowAutoFilter = false;
            this.gridDiscountName.OptionsFilter.AllowFilter = false;
            this.gridDiscountName.OptionsFilter.ImmediateUpdateAutoFilter = false;
            // 
            // splitDiscountSystem
            // 
            resources.ApplyResources(this.splitDiscountSystem, "splitDiscountSystem");
            this.splitDiscountSystem.Horizontal = false;
            this.splitDiscountSystem.Name = "splitDiscountSystem";
            this.splitDiscountSystem.Panel1.Controls.Add(this.gridDiscountSystem);
            resources.ApplyResources(this.splitDiscountSystem.Panel1, "splitDiscountSystem.Panel1");
            this.splitDiscountSystem.Panel2.Controls.Add(this.groupCtrlConstrantTable);
            resources.ApplyResources(this.splitDiscountSystem.Panel2, "splitDiscountSystem.Panel2");
            this.splitDiscountSystem.SplitterPosition = 250;
            // 
            // gridDiscountSystem
            // 
            this.gridDiscountSystem.ColumnsRemovingAvailable = false;
            resources.ApplyResources(this.gridDiscountSystem, "gridDiscountSystem");
            this.gridDiscountSystem.EmbeddedNavigator.Name = "";
            this.gridDiscountSystem.MainView = this.gridDiscountSystemView;
            this.gridDiscountSystem.MenuItemsFactory = defaultMenuItemsFactory1;
            this.gridDiscountSystem.Name = "gridDiscountSystem";
            this.gridDiscountSystem.RestoreLayout = true;
            this.gridDiscountSystem.ShowAddMenuItem = false;
            this.gridDiscountSystem.ShowClipboardMenu = false;
            this.gridDiscountSystem.ShowContextMenu = false;
            this.gridDiscountSystem.ShowDeleteMenuItem = false;
            this.gridDiscountSystem.ShowEditMenuItem = false;
            this.gridDiscountSystem.UseMultyColumnSortHelper = false;
            this.gridDiscountSystem.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridDiscountSystemView});
            // 
            // gridDiscountSystemView
            // 
            this.gridDiscountSystemView.AllowCopy = false;
            this.gridDiscountSystemView.AllowCut = false;
            this.gridDiscountSystemView.AllowPaste = false;
            this.gridDiscountSystemView.Appearance.FocusedCell.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridDiscountSystemView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridDiscountSystemView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridDiscountSystemView.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridDiscountSystemView.Appearance.FocusedCell.Options.UseTextOptions = true;
            this.gridDiscountSystemView.Appearance.FocusedCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.gridDiscountSystemView.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridDiscountSystemView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridDiscountSystemView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridDiscountSystemView.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridDiscountSystemView.Appearance.FocusedRow.Options.UseTextOptions = true;
            this.gridDiscountSystemView.Appearance.FocusedRow.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.gridDiscountSystemView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridDiscountSystemView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridDiscountSystemView.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridDiscountSystemView.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridDiscountSystemView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gridDiscountSystemView.Appearance.HorzLine.ForeColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gridDiscountSystemView.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridDiscountSystemView.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridDiscountSystemView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gridDiscountSystemView.Appearance.OddRow.Options.UseBackColor = true;
            this.gridDiscountSystemView.Appearance.Row.Options.UseTextOptions = true;
            this.gridDiscountSystemView.Appearance.Row.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.gridDiscountSystemView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridDiscountSystemView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridDiscountSystemView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridDiscountSystemView.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridDiscountSystemView.Appearance.SelectedRow.Options.UseTextOptions = true;
            this.gridDiscountSystemView.Appearance.SelectedRow.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.gridDiscountSystemView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gridDiscountName,
            this.gridShortName,
            this.gridDiscountType,
            this.gridActivated,
            this.gridDeleted});
            this.gridDiscountSystemView.GridControl = this.gridDiscountSystem;
            this.gridDiscountSystemView.Name = "gridDiscountSystemView";
            this.gridDiscountSystemView.OptionsBehavior.Editable = false;
            this.gridDiscountSystemView.OptionsCustomization.AllowFilter = false;
            this.gridDiscountSystemView.OptionsCustomization.AllowGroup = false;
            this.gridDiscountSystemView.OptionsDetail.AllowZoomDetail = false;
            this.gridDiscountSystemView.OptionsDetail.EnableMasterViewMode = false;
            this.gridDiscountSystemView.OptionsDetail.ShowDetailTabs = false;
            this.gridDiscountSystemView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.gridDiscountSystemView.OptionsFilter.AllowMRUFilterList = false;
            this.gridDiscountSystemView.OptionsMenu.EnableColumnMenu = false;
            this.gridDiscountSystemView.OptionsMenu.EnableFooterMenu = false;
            this.gridDiscountSystemView.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridDiscountSystemView.OptionsNavigation.AutoFocusNewRow = true;
            this.gridDiscountSystemView.OptionsNavigation.EnterMoveNextColumn = true;
            this.gridDiscountSystemView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gridDiscountSystemView.OptionsView.ColumnAutoWidth = false;
            this.gridDiscountSystemView.OptionsView.EnableAppearanceOddRow = true;
            this.gridDiscountSystemView.OptionsView.ShowDetailButtons = false;
            this.gridDiscountSystemView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
            this.gridDiscountSystemView.OptionsView.ShowGroupPanel = false;
            this.gridDiscountSystemView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.gridDiscountName, DevExpress.Data.ColumnSortOrder.Ascending)});
            this.gridDiscountSystemView.FocusedDataRecordChanged += new System.EventHandler<Brarovo.Windows.Forms.Controls.BrarovoGrid.FocusedDataRecordChangedEventArgs>(this.gridDiscountSystemView_FocusedDataRecordChanged);
            this.gridDiscountSystemView.DoubleClick += new System.EventHandler(this.gridColumnView_DoubleClick);
            this.gridDiscountSystemView.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridDiscountSystemView_KeyDown);
            this.gridDiscountSystemView.ShowGridMenu += new DevExpress.XtraGrid.Views.Grid.GridMenuEventHandler(this.gridDiscountSystemView_ShowGridMenu);
            // 
            // gridShortName
            // 
            resources.ApplyResources(this.gridShortName, "gridShortName");
            this.gridShortName.FieldName = "ShortName";
            this.gridShortName.Name = "gridShortName";
            this.gridShortName.OptionsColumn.AllowEdit = false;
            this.gridShortName.OptionsColumn.AllowFocus = false;
            this.gridShortName.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridShortName.OptionsColumn.ReadOnly = true;
            // 
            // gridDiscountType
            // 
            resources.ApplyResources(this.gridDiscountType, "gridDiscountType");
            this.gridDiscountType.FieldName = "TypeName";
            this.gridDiscountType.Name = "gridDiscountType";
            // 
            // gridActivated
            // 
            resources.ApplyResources(this.gridActivated, "gridActivated");
            this.gridActivated.FieldName = "Activated";
            this.gridActivated.Name = "gridActivated";
            this.gridActivated.OptionsColumn.AllowEdit = false;
            this.gridActivated.OptionsColumn.AllowFocus = false;
            this.gridActivated.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridActivated.OptionsColumn.ReadOnly = true;
            // 
            // gridDeleted
            // 
            resources.ApplyResources(this.gridDeleted, "gridDeleted");
            this.gridDeleted.FieldName = "Deleted";
            this.gridDeleted.Name = "gridDeleted";
            this.gridDeleted.OptionsColumn.AllowEdit = false;
            this.gridDeleted.OptionsColumn.AllowFocus = false;
            this.gridDeleted.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            this.gridDeleted.OptionsColumn.ReadOnly = true;
            this.gridDeleted.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // groupCtrlConstrantTable
            // 
            resources.ApplyResources(this.groupCtrlConstrantTable, "groupCtrlConstrantTable");
            this.groupCtrlConstrantTable.Controls.Add(this.gridCtrlDiscountPaymentConstraint);
            this.groupCtrlConstrantTable.Name = "groupCtrlConstrantTable";
            // 
            // gridCtrlDiscountPaymentConstraint
            // 
            this.gridCtrlDiscountPaymentConstraint.ColumnsRemovingAvailable = false;
            this.gridCtrlDiscountPaymentConstraint.ContextMenuStrip = this.menuDiscountPaymentConstraint;
            resources.ApplyResources(this.gridCtrlDiscountPaymentConstraint, "gridCtrlDiscountPaymentConstraint");
            this.gridCtrlDiscountPaymentConstraint.EmbeddedNavigator.Name = "";
            this.gridCtrlDiscountPaymentConstraint.MainView = this.gridViewlDiscountPaymentConstraint;
            this.gridCtrlDiscountPaymentConstraint.MenuItemsFactory = defaultMenuItemsFactory2;
            this.gridCtrlDiscountPaymentConstraint.Name = "gridCtrlDiscountPaymentConstraint";
            this.gridCtrlDiscountPaymentConstraint.RestoreLayout = true;
            this.gridCtrlDiscountPaymentConstraint.ShowAddMenuItem = false;
            this.gridCtrlDiscountPaymentConstraint.ShowClipboardMenu = false;
            this.gridCtrlDiscountPaymentConstraint.ShowContextMenu = true;
            this.gridCtrlDiscountPaymentConstraint.ShowDeleteMenuItem = false;
            this.gridCtrlDiscountPaymentConstraint.ShowEditMenuItem = false;
            this.gridCtrlDiscountPaymentConstraint.UseMultyColumnSortHelper = false;
            this.gridCtrlDiscountPaymentConstraint.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridViewlDiscountPaymentConstraint});
            // 
            // menuDiscountPaymentConstraint
            // 
            this.menuDiscountPaymentConstraint.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemConstraintsSetAll,
            this.menuItemConstraintsClearAll});
            this.menuDiscountPaymentConstraint.Name = "contextMenuStrip1";
            resources.ApplyResources(this.menuDiscountPaymentConstraint, "menuDiscountPaymentConstraint");
            // 
            // menuItemConstraintsSetAll
            // 
            this.menuItemConstraintsSetAll.Name = "menuItemConstraintsSetAll";
            resources.ApplyResources(this.menuItemConstraintsSetAll, "menuItemConstraintsSetAll");
            this.menuItemConstraintsSetAll.Click += new System.EventHandler(this.menuItemConstraintsSetAll_Click);
            // 
            // menuItemConstraintsClearAll
            // 
            this.menuItemConstraintsClearAll.Name = "menuItemConstraintsClearAll";
            resources.ApplyResources(this.menuItemConstraintsClearAll, "menuItemConstraintsClearAll");
            this.menuItemConstraintsClearAll.Click += new System.EventHandler(this.menuItemConstraintsClearAll_Click);
            // 
            // gridViewlDiscountPaymentConstraint
            // 
            this.gridViewlDiscountPaymentConstraint.Appearance.FocusedCell.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewlDiscountPaymentConstraint.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
            this.gridViewlDiscountPaymentConstraint.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewlDiscountPaymentConstraint.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewlDiscountPaymentConstraint.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewlDiscountPaymentConstraint.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewlDiscountPaymentConstraint.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gridViewlDiscountPaymentConstraint.Appearance.HorzLine.ForeColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gridViewlDiscountPaymentConstraint.Appearance.HorzLine.Options.UseBackColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.HorzLine.Options.UseForeColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(245, 245, 245);
            this.gridViewlDiscountPaymentConstraint.Appearance.OddRow.Options.UseBackColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightSteelBlue;
            this.gridViewlDiscountPaymentConstraint.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
            this.gridViewlDiscountPaymentConstraint.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gridViewlDiscountPaymentConstraint.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gridViewlDiscountPaymentConstraint.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.columnlDiscountPaymentConstrainDiscount});
            this.gridViewlDiscountPaymentConstraint.GridControl = this.gridCtrlDiscountPaymentConstraint;
            this.gridViewlDiscountPaymentConstraint.Name = "gridViewlDiscountPaymentConstraint";
            this.gridViewlDiscountPaymentConstraint.OptionsMenu.EnableColumnMenu = false;
            this.gridViewlDiscountPaymentConstraint.OptionsMenu.EnableFooterMenu = false;
            this.gridViewlDiscountPaymentConstraint.OptionsMenu.EnableGroupPanelMenu = false;
            this.gridViewlDiscountPaymentConstraint.OptionsView.ColumnAutoWidth = false;
            this.gridViewlDiscountPaymentConstraint.OptionsView.EnableAppearanceOddRow = true;
            this.gridViewlDiscountPaymentConstraint.OptionsView.ShowGroupPanel = false;
            this.gridViewlDiscountPaymentConstraint.OptionsView.ShowIndicator = false;
            this.gridViewlDiscountPaymentConstraint.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.gridViewlDiscountPaymentConstraint_ShowingEditor);
            this.gridViewlDiscountPaymentConstraint.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gridViewlDiscountPaymentConstrain_CustomUnboundColumnData);
            // 
            // columnlDiscountPaymentConstrainDiscount
            // 
            resources.ApplyResources(this.columnlDiscountPaymentConstrainDiscount, "columnlDiscountPaymentConstrainDiscount");
            this.columnlDiscountPaymentConstrainDiscount.FieldName = "DiscountName";
            this.columnlDiscountPaymentConstrainDiscount.Name = "columnlDiscountPaymentConstrainDiscount";
            this.columnlDiscountPaymentConstrainDiscount.OptionsColumn.AllowEdit = false;
            this.columnlDiscountPaymentConstrainDiscount.OptionsColumn.AllowFocus = false;
            this.columnlDiscountPaymentConstrainDiscount.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.columnlDiscountPaymentConstrainDiscount.OptionsColumn.AllowIncrementalSearch = false;
            this.columnlDiscountPaymentConstrainDiscount.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.columnlDiscountPaymentConstrainDiscount.OptionsColumn.AllowMove = false;
            this.columnlDiscountPaymentConstrainDiscount.OptionsColumn.ReadOnly = true;
            this.columnlDiscountPaymentConstrainDiscount.OptionsColumn.ShowInCustomizationForm = false;
            // 
            // buttonAdd
            // 
            resources.ApplyResources(buttonAdd, "buttonAdd");
            buttonAdd.Name = "buttonAdd";
            buttonAdd.Click += new System.EventHandler(this.buttonAdd_Click);
            // 
            // buttonRefresh
            // 
            resources.ApplyResources(this.buttonRefresh, "buttonRefresh");
            this.buttonRefresh.Name = "buttonRefresh";
            this.buttonRefresh.SubscribedControls = null;
            this.buttonRefresh.Type = Brarovo.Framework.UI.Common.ActiveButtonType.Refresh;
            this.buttonRefresh.Click += new System.EventHandler(this.buttonRefresh_Click);
            // 
            // buttonEdit
            // 
            resources.ApplyResources(this.buttonEdit, "buttonEdit");
            this.buttonEdit.Name = "buttonEdit";
            this.buttonEdit.Click += new System.EventHandler(this.buttonEdit_Click);
            // 
            // buttonDelete
            // 
            resources.ApplyResources(this.buttonDelete, "buttonDelete");
            this.buttonDelete.Name = "buttonDelete";
            this.buttonDelete.Click += new System.EventHandler(this.buttonDelete_Click);
            // 
            // checkShowDeleted
            // 
            resources.ApplyResources(this.checkShowDeleted, "checkShowDeleted");
            this.checkShowDeleted.Name = "checkShowDeleted";
            this.checkShowDeleted.Properties.Caption = resources.GetString("checkShowDeleted.Properties.Caption");
            this.checkShowDeleted.CheckedChanged += new System.EventHandler(this.checkShowDeleted_CheckedChanged);
            // 
            // panelHeader
            // 
            resources.ApplyResources(this.panelHeader, "panelHeader");
            this.panelHeader.Controls.Add(buttonAdd);
            this.panelHeader.Controls.Add(this.buttonRefresh);
            this.panelHeader.Controls.Add(this.checkShowDeleted);
            this.panelHeader.Controls.Add(this.buttonEdit);
            this.panelHeader.Controls.Add(this.buttonDelete);
            this.panelHeader.Name = "panelHeader";
            // 
            // DiscountSystemControl
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.Controls.Add(this.splitDiscountSystem);
            this.Controls.Add(this.panelHeader);
            this.Name = "DiscountSystemControl";
            ((System.ComponentModel.ISupportInitialize)(this.splitDiscountSystem)).EndInit();
            this.splitDiscountSystem.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridDiscountSystem)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridDiscountSystemView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.groupCtrlConstrantTable)).EndInit();
            this.groupCtrlConstrantTable.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridCtrlDiscountPaymentConstraint)).EndInit();
            this.menuDiscountPaymentConstraint.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.gridViewlDiscountPaymentConstraint)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.checkShowDeleted.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.panelHeader)).EndInit();
            this.panelHeader.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGrid gridDiscountSystem;
        private Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridView gridDiscountSystemView;
        private Brarovo.Framework.UI.Common.ActiveButton buttonRefresh;
        private DevExpress.XtraEditors.SimpleButton buttonEdit;
        private DevExpress.XtraEditors.SimpleButton buttonDelete;
        private DevExpress.XtraEditors.CheckEdit checkShowDeleted;
        private DevExpress.XtraGrid.Columns.GridColumn gridDiscountType;
        private DevExpress.XtraEditors.PanelControl panelHeader;
        private DevExpress.XtraEditors.SplitContainerControl splitDiscountSystem;
        private Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGrid gridCtrlDiscountPaymentConstraint;
        private DevExpress.XtraGrid.Views.Grid.GridView gridViewlDiscountPaymentConstraint;
        private DevExpress.XtraGrid.Columns.GridColumn columnlDiscountPaymentConstrainDiscount;
        private DevExpress.XtraEditors.GroupControl groupCtrlConstrantTable;
        private System.Windows.Forms.ContextMenuStrip menuDiscountPaymentConstraint;
        private System.Windows.Forms.ToolStripMenuItem menuItemConstraintsSetAll;
        private System.Windows.Forms.ToolStripMenuItem menuItemConstraintsClearAll;
        private DevExpress.XtraGrid.Columns.GridColumn gridDiscountName;
        private DevExpress.XtraGrid.Columns.GridColumn gridShortName;
        private DevExpress.XtraGrid.Columns.GridColumn gridActivated;
        private DevExpress.XtraGrid.Columns.GridColumn gridDeleted;
    }
}
