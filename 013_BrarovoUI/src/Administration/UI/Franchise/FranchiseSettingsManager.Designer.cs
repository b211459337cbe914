namespace Brarovo.UI.Franchise {
    partial class FranchiseSettingsManager {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FranchiseSettingsManager));
            Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory2 = new Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory();
            this.gridFranchises = new Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGrid();
            this.gvFranchises = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colDepartments = new DevExpress.XtraGrid.Columns.GridColumn();
            this.colOuter = new DevExpress.XtraGrid.Columns.GridColumn();
            this.btnCreate = new DevExpress.XtraEditors.SimpleButton();
            this.btnDeleteOrRestore = new DevExpress.XtraEditors.SimpleButton();
            this.btnRefresh = new Brarovo.Framework.UI.Common.ActiveButton();
            this.xtraTabControl = new DevExpress.XtraTab.XtraTabControl();
            this.xtraTabPageConnectionGroups = new DevExpress.XtraTab.XtraTabPage();
            this.btnOperations = new DevExpress.XtraEditors.SimpleButton();
            this.xtraTabPagePingMessages = new DevExpress.XtraTab.XtraTabPage();
            this.lblPingMessagesLegend = new DevExpress.XtraEditors.LabelControl();
            this.btnRefreshPingMessages = new DevExpress.XtraEditors.SimpleButton();
            this.periodControlPingMessages = new Brarovo.UI.Common.PeriodControl();
            this.treeListPingMessages = new DevExpress.XtraTreeList.TreeList();
            this.colDate = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemDateEditPingMessageDate = new DevExpress.XtraEditors.Repository.RepositoryItemDateEdit();
            this.colSourceConnectionGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colTargetConnectionGroup = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.colText = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.popupMenuOperations = new DevExpress.XtraBars.PopupMenu();
            this.barButtonItemPingFranchise = new DevExpress.XtraBars.BarButtonItem();
            this.barManager = new DevExpress.XtraBars.BarManager();
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.gridFranchises)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFranchises)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).BeginInit();
            this.xtraTabControl.SuspendLayout();
            this.xtraTabPageConnectionGroups.SuspendLayout();
            this.xtraTabPagePingMessages.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListPingMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditPingMessageDate)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditPingMessageDate.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuOperations)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // gridFranchises
            // 
            resources.ApplyResources(this.gridFranchises, "gridFranchises");
            this.gridFranchises.ColumnsRemovingAvailable = true;
            this.gridFranchises.Cursor = System.Windows.Forms.Cursors.Default;
            this.gridFranchises.MainView = this.gvFranchises;
            this.gridFranchises.MenuItemsFactory = defaultMenuItemsFactory2;
            this.gridFranchises.Name = "gridFranchises";
            this.gridFranchises.RestoreLayout = true;
            this.gridFranchises.ShowAddMenuItem = false;
            this.gridFranchises.ShowClipboardMenu = false;
            this.gridFranchises.ShowContextMenu = false;
            this.gridFranchises.ShowDeleteMenuItem = false;
            this.gridFranchises.ShowEditMenuItem = false;
            this.gridFranchises.UseMultyColumnSortHelper = false;
            this.gridFranchises.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gvFranchises});
            this.gridFranchises.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.gridFranchises_MouseDoubleClick);
            // 
            // gvFranchises
            // 
            this.gvFranchises.Appearance.FocusedCell.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.FocusedCell.BackColor")));
            this.gvFranchises.Appearance.FocusedCell.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.FocusedCell.ForeColor")));
            this.gvFranchises.Appearance.FocusedCell.Options.UseBackColor = true;
            this.gvFranchises.Appearance.FocusedCell.Options.UseForeColor = true;
            this.gvFranchises.Appearance.FocusedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.FocusedRow.BackColor")));
            this.gvFranchises.Appearance.FocusedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.FocusedRow.ForeColor")));
            this.gvFranchises.Appearance.FocusedRow.Options.UseBackColor = true;
            this.gvFranchises.Appearance.FocusedRow.Options.UseForeColor = true;
            this.gvFranchises.Appearance.HideSelectionRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.HideSelectionRow.BackColor")));
            this.gvFranchises.Appearance.HideSelectionRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.HideSelectionRow.ForeColor")));
            this.gvFranchises.Appearance.HideSelectionRow.Options.UseBackColor = true;
            this.gvFranchises.Appearance.HideSelectionRow.Options.UseForeColor = true;
            this.gvFranchises.Appearance.HorzLine.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.HorzLine.BackColor")));
            this.gvFranchises.Appearance.HorzLine.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.HorzLine.ForeColor")));
            this.gvFranchises.Appearance.HorzLine.Options.UseBackColor = true;
            this.gvFranchises.Appearance.HorzLine.Options.UseForeColor = true;
            this.gvFranchises.Appearance.OddRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.OddRow.BackColor")));
            this.gvFranchises.Appearance.OddRow.Options.UseBackColor = true;
            this.gvFranchises.Appearance.SelectedRow.BackColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.SelectedRow.BackColor")));
            this.gvFranchises.Appearance.SelectedRow.ForeColor = ((System.Drawing.Color)(resources.GetObject("gvFranchises.Appearance.SelectedRow.ForeColor")));
            this.gvFranchises.Appearance.SelectedRow.Options.UseBackColor = true;
            this.gvFranchises.Appearance.SelectedRow.Options.UseForeColor = true;
            this.gvFranchises.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.colName,
            this.colDepartments,
            this.colOuter});
            this.gvFranchises.GridControl = this.gridFranchises;
            this.gvFranchises.Name = "gvFranchises";
            this.gvFranchises.OptionsBehavior.Editable = false;
            this.gvFranchises.OptionsMenu.EnableColumnMenu = false;
            this.gvFranchises.OptionsMenu.EnableFooterMenu = false;
            this.gvFranchises.OptionsMenu.EnableGroupPanelMenu = false;
            this.gvFranchises.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.gvFranchises.OptionsView.EnableAppearanceOddRow = true;
            this.gvFranchises.OptionsView.ShowGroupPanel = false;
            this.gvFranchises.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.gvFranchises_CustomDrawCell);
            this.gvFranchises.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.gvFranchises_FocusedRowChanged);
            this.gvFranchises.CustomUnboundColumnData += new DevExpress.XtraGrid.Views.Base.CustomColumnDataEventHandler(this.gvFranchises_CustomUnboundColumnData);
            // 
            // colName
            // 
            resources.ApplyResources(this.colName, "colName");
            this.colName.FieldName = "Name";
            this.colName.MinWidth = 100;
            this.colName.Name = "colName";
            // 
            // colDepartments
            // 
            resources.ApplyResources(this.colDepartments, "colDepartments");
            this.colDepartments.FieldName = "departments";
            this.colDepartments.MinWidth = 100;
            this.colDepartments.Name = "colDepartments";
            this.colDepartments.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            // 
            // colOuter
            // 
            resources.ApplyResources(this.colOuter, "colOuter");
            this.colOuter.FieldName = "Outer";
            this.colOuter.MaxWidth = 120;
            this.colOuter.MinWidth = 80;
            this.colOuter.Name = "colOuter";
            // 
            // btnCreate
            // 
            resources.ApplyResources(this.btnCreate, "btnCreate");
            this.btnCreate.Name = "btnCreate";
            this.btnCreate.Click += new System.EventHandler(this.btnCreate_Click);
            // 
            // btnDeleteOrRestore
            // 
            resources.ApplyResources(this.btnDeleteOrRestore, "btnDeleteOrRestore");
            this.btnDeleteOrRestore.Name = "btnDeleteOrRestore";
            this.btnDeleteOrRestore.Click += new System.EventHandler(this.btnDeleteOrRestore_Click);
            // 
            // btnRefresh
            // 
            resources.ApplyResources(this.btnRefresh, "btnRefresh");
            this.btnRefresh.Name = "btnRefresh";
            this.btnRefresh.SubscribedControls = null;
            this.btnRefresh.Type = Brarovo.Framework.UI.Common.ActiveButtonType.Update;
            this.btnRefresh.Click += new System.EventHandler(this.btnRefresh_Click);
            // 
            // xtraTabControl
            // 
            resources.ApplyResources(this.xtraTabControl, "xtraTabControl");
            this.xtraTabControl.Name = "xtraTabControl";
            this.xtraTabControl.SelectedTabPage = this.xtraTabPageConnectionGroups;
            this.xtraTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.xtraTabPageConnectionGroups,
            this.xtraTabPagePingMessages});
            this.xtraTabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.xtraTabControl_SelectedPageChanged);
            // 
            // xtraTabPageConnectionGroups
            // 
            this.xtraTabPageConnectionGroups.Controls.Add(this.btnOperations);
            this.xtraTabPageConnectionGroups.Controls.Add(this.btnCreate);
            this.xtraTabPageConnectionGroups.Controls.Add(this.gridFranchises);
            this.xtraTabPageConnectionGroups.Controls.Add(this.btnRefresh);
            this.xtraTabPageConnectionGroups.Controls.Add(this.btnDeleteOrRestore);
            this.xtraTabPageConnectionGroups.Name = "xtraTabPageConnectionGroups";
            resources.ApplyResources(this.xtraTabPageConnectionGroups, "xtraTabPageConnectionGroups");
            // 
            // btnOperations
            // 
            this.btnOperations.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleRight;
            resources.ApplyResources(this.btnOperations, "btnOperations");
            this.btnOperations.Name = "btnOperations";
            this.btnOperations.Click += new System.EventHandler(this.btnActions_Click);
            // 
            // xtraTabPagePingMessages
            // 
            this.xtraTabPagePingMessages.Controls.Add(this.lblPingMessagesLegend);
            this.xtraTabPagePingMessages.Controls.Add(this.btnRefreshPingMessages);
            this.xtraTabPagePingMessages.Controls.Add(this.periodControlPingMessages);
            this.xtraTabPagePingMessages.Controls.Add(this.treeListPingMessages);
            this.xtraTabPagePingMessages.Name = "xtraTabPagePingMessages";
            resources.ApplyResources(this.xtraTabPagePingMessages, "xtraTabPagePingMessages");
            // 
            // lblPingMessagesLegend
            // 
            resources.ApplyResources(this.lblPingMessagesLegend, "lblPingMessagesLegend");
            this.lblPingMessagesLegend.Name = "lblPingMessagesLegend";
            // 
            // btnRefreshPingMessages
            // 
            resources.ApplyResources(this.btnRefreshPingMessages, "btnRefreshPingMessages");
            this.btnRefreshPingMessages.Name = "btnRefreshPingMessages";
            this.btnRefreshPingMessages.Click += new System.EventHandler(this.btnRefreshPingMessages_Click);
            // 
            // periodControlPingMessages
            // 
            resources.ApplyResources(this.periodControlPingMessages, "periodControlPingMessages");
            this.periodControlPingMessages.CurrentPeriodOnly = false;
            this.periodControlPingMessages.CustomPeriodsVisible = false;
            this.periodControlPingMessages.DateFrom = new System.DateTime(2014, 3, 31, 0, 0, 0, 0);
            this.periodControlPingMessages.DateFromEnabled = true;
            this.periodControlPingMessages.DateFromMaxValue = new System.DateTime(2300, 1, 1, 0, 0, 0, 0);
            this.periodControlPingMessages.DateFromMinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.periodControlPingMessages.DateTo = new System.DateTime(2014, 3, 31, 0, 0, 0, 0);
            this.periodControlPingMessages.DateToEnabled = true;
            this.periodControlPingMessages.DateToMaxValue = new System.DateTime(2300, 1, 1, 0, 0, 0, 0);
            this.periodControlPingMessages.DateToMinValue = new System.DateTime(1900, 1, 1, 0, 0, 0, 0);
            this.periodControlPingMessages.Name = "periodControlPingMessages";
            this.periodControlPingMessages.PeriodLabelVisible = false;
            this.periodControlPingMessages.ShowCurrentPeriod = false;
            this.periodControlPingMessages.ShowTime = false;
            this.periodControlPingMessages.VerticalLayout = false;
            // 
            // treeListPingMessages
            // 
            resources.ApplyResources(this.treeListPingMessages, "treeListPingMessages");
            this.treeListPingMessages.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.colDate,
            this.colSourceConnectionGroup,
            this.colTargetConnectionGroup,
            this.colText});
            this.treeListPingMessages.KeyFieldName = "Id";
            this.treeListPingMessages.Name = "treeListPingMessages";
            this.treeListPingMessages.OptionsBehavior.Editable = false;
            this.treeListPingMessages.OptionsBehavior.ReadOnly = true;
            this.treeListPingMessages.ParentFieldName = "ParentId";
            this.treeListPingMessages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemDateEditPingMessageDate});
            // 
            // colDate
            // 
            resources.ApplyResources(this.colDate, "colDate");
            this.colDate.ColumnEdit = this.repositoryItemDateEditPingMessageDate;
            this.colDate.FieldName = "Date";
            this.colDate.Format.FormatString = "dd.MM.yyyy HH:mm:ss";
            this.colDate.Format.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.colDate.Name = "colDate";
            // 
            // repositoryItemDateEditPingMessageDate
            // 
            this.repositoryItemDateEditPingMessageDate.AllowDropDownWhenReadOnly = DevExpress.Utils.DefaultBoolean.True;
            resources.ApplyResources(this.repositoryItemDateEditPingMessageDate, "repositoryItemDateEditPingMessageDate");
            this.repositoryItemDateEditPingMessageDate.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemDateEditPingMessageDate.CalendarTimeProperties.Buttons"))))});
            this.repositoryItemDateEditPingMessageDate.Name = "repositoryItemDateEditPingMessageDate";
            this.repositoryItemDateEditPingMessageDate.ReadOnly = true;
            // 
            // colSourceConnectionGroup
            // 
            resources.ApplyResources(this.colSourceConnectionGroup, "colSourceConnectionGroup");
            this.colSourceConnectionGroup.FieldName = "SourceName";
            this.colSourceConnectionGroup.Name = "colSourceConnectionGroup";
            // 
            // colTargetConnectionGroup
            // 
            resources.ApplyResources(this.colTargetConnectionGroup, "colTargetConnectionGroup");
            this.colTargetConnectionGroup.FieldName = "TargetName";
            this.colTargetConnectionGroup.Name = "colTargetConnectionGroup";
            // 
            // colText
            // 
            resources.ApplyResources(this.colText, "colText");
            this.colText.FieldName = "Text";
            this.colText.Name = "colText";
            // 
            // popupMenuOperations
            // 
            this.popupMenuOperations.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barButtonItemPingFranchise)});
            this.popupMenuOperations.Manager = this.barManager;
            this.popupMenuOperations.Name = "popupMenuOperations";
            this.popupMenuOperations.BeforePopup += new System.ComponentModel.CancelEventHandler(this.popupMenuOperations_BeforePopup);
            // 
            // barButtonItemPingFranchise
            // 
            resources.ApplyResources(this.barButtonItemPingFranchise, "barButtonItemPingFranchise");
            this.barButtonItemPingFranchise.Id = 0;
            this.barButtonItemPingFranchise.Name = "barButtonItemPingFranchise";
            this.barButtonItemPingFranchise.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.barButtonItemPingFranchise_ItemClick);
            // 
            // barManager
            // 
            this.barManager.DockControls.Add(this.barDockControlTop);
            this.barManager.DockControls.Add(this.barDockControlBottom);
            this.barManager.DockControls.Add(this.barDockControlLeft);
            this.barManager.DockControls.Add(this.barDockControlRight);
            this.barManager.Form = this;
            this.barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barButtonItemPingFranchise});
            this.barManager.MaxItemId = 1;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            resources.ApplyResources(this.barDockControlTop, "barDockControlTop");
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            resources.ApplyResources(this.barDockControlBottom, "barDockControlBottom");
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            resources.ApplyResources(this.barDockControlLeft, "barDockControlLeft");
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            resources.ApplyResources(this.barDockControlRight, "barDockControlRight");
            // 
            // FranchiseSettingsManager
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.xtraTabControl);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "FranchiseSettingsManager";
            ((System.ComponentModel.ISupportInitialize)(this.gridFranchises)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gvFranchises)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.xtraTabControl)).EndInit();
            this.xtraTabControl.ResumeLayout(false);
            this.xtraTabPageConnectionGroups.ResumeLayout(false);
            this.xtraTabPagePingMessages.ResumeLayout(false);
            this.xtraTabPagePingMessages.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.treeListPingMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditPingMessageDate.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemDateEditPingMessageDate)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.popupMenuOperations)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.barManager)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion

        private Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGrid gridFranchises;
        private DevExpress.XtraGrid.Views.Grid.GridView gvFranchises;
        private DevExpress.XtraEditors.SimpleButton btnCreate;
        private DevExpress.XtraEditors.SimpleButton btnDeleteOrRestore;
        private Brarovo.Framework.UI.Common.ActiveButton btnRefresh;
        private DevExpress.XtraGrid.Columns.GridColumn colName;
        private DevExpress.XtraGrid.Columns.GridColumn colDepartments;
        private DevExpress.XtraGrid.Columns.GridColumn colOuter;
        private DevExpress.XtraTab.XtraTabControl xtraTabControl;
        private DevExpress.XtraTab.XtraTabPage xtraTabPageConnectionGroups;
        private DevExpress.XtraTab.XtraTabPage xtraTabPagePingMessages;
        private DevExpress.XtraTreeList.TreeList treeListPingMessages;
        private DevExpress.XtraEditors.SimpleButton btnOperations;
        private DevExpress.XtraBars.PopupMenu popupMenuOperations;
        private DevExpress.XtraBars.BarButtonItem barButtonItemPingFranchise;
        private DevExpress.XtraBars.BarManager barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private Brarovo.UI.Common.PeriodControl periodControlPingMessages;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colText;
        private DevExpress.XtraEditors.SimpleButton btnRefreshPingMessages;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colDate;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colSourceConnectionGroup;
        private DevExpress.XtraTreeList.Columns.TreeListColumn colTargetConnectionGroup;
        private DevExpress.XtraEditors.LabelControl lblPingMessagesLegend;
        private DevExpress.XtraEditors.Repository.RepositoryItemDateEdit repositoryItemDateEditPingMessageDate;

    }
}
