/*
 * A WinForms user control lists system events for a chosen date period in a read-only grid. It has
 * a severity threshold filter and text search over the Type and Description columns. LoadData
 * reads the period bounds, fetches events through AsyncCallHelper and caches the raw list.
 * FillRecordList then rebuilds the grid rows from that cache, keeping only events that pass the
 * severity filter. Closing the severity combo reruns only that filtering, with no new service
 * call. SystemEventsPageTab creates the control and forwards its own LoadData call to it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using DevExpress.XtraGrid.Columns;
using Brarovo.Framework.UI.Common;
using Brarovo.Data;
using Brarovo.Common.Localization;
using Brarovo.UI.Common;
using Brarovo.UI.Properties;
using Brarovo.UI;

using Brarovo.Windows.Forms.Controls;
using Brarovo.Windows.Forms.Controls.BrarovoGrid;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace Brarovo.UI
{
	#region SystemEventsPage

	public class SystemEventsPage : XtraUserControl
	{
		#region Internal types

		/// <summary>
		/// Flat row bound to the grid; property names must match the column FieldName values
		/// "Severity", "DateTime", "Type" and "Description", and Type holds the localized name
		/// rather than the type object.
		/// </summary>
		private class Record
		{
			private Guid id;
			private DateTime dateTime;
			private SystemEventSeverity severity;
			private string type;
			private string description;

			public Record( SystemEvent systemEvent )
			{
				id = systemEvent.Id;
				dateTime = systemEvent.Date;
				Severity = systemEvent.Severity;
				type = systemEvent.Type.GetLocalName();
				description = systemEvent.Description;
			}
	
			public Guid Id
			{
				get { return id; }
				set { id = value; }
			}
			public DateTime DateTime
			{
				get { return dateTime; }
				set { dateTime = value; }
			}
			public SystemEventSeverity Severity
			{
				get { return severity; }
				set { severity = value; }
			}
			public string Type
			{
				get { return type; }
				set { type = value; }
			}
			public string Description
			{
				get { return description; }
				set { description = value; }
			}
		}
		#endregion

		#region Fields	
		/// <summary>
		/// Last list returned by LoadData, null until the first successful load; severity changes
		/// refilter this cache instead of querying again.
		/// </summary>
		private List<SystemEvent> systemEventList;

		#endregion

		#region Constructor
		public SystemEventsPage()
		{
			InitializeComponent();

			// Only these two columns take part in the search box's text matching.
			searchTextEdit.Add( gcType );
			searchTextEdit.Add( gcDescription );

			periodControl.DenyNullInput();

			SeverityComboBox.Properties.Items.Clear();
			repositoryItemImageComboBox_Severity.Items.Clear();

			// One item instance goes into both the filter combo and the grid column editor, with
			// image index i, so severity VALUES[i] shows image i of imageListSeverity
			// (information, warning, error in that order).
			for( int i = 0; i < SystemEventSeverity.VALUES.Length; ++i )
			{
				SystemEventSeverity severity = SystemEventSeverity.VALUES[ i ];
				ImageComboBoxItem imageComboBoxItem = new ImageComboBoxItem( severity.GetLocalName(), severity, i );
				SeverityComboBox.Properties.Items.Add( imageComboBoxItem );
				repositoryItemImageComboBox_Severity.Items.Add( imageComboBoxItem );
			}

			// Runs after the items exist, so the INFO default matches an item in the combo.
			SetDefaultFilters();
		}
		#endregion

		void SetDefaultFilters()
		{
			periodControl.SetPeriod( DatePeriod.CurrentWeek );
			SeverityComboBox.EditValue = SystemEventSeverity.INFO;
		}

		#region Data Loading and Saving
		/// <summary>
		/// Returns false when the async call does not succeed, leaving the cached list and grid as
		/// they were; true after the grid is refilled.
		/// </summary>
		public bool LoadData()
		{
			DateTime from = periodControl.DateFrom;
			DateTime to = periodControl.DateTo;

			AsyncCallHelper<List<SystemEvent>> asyncCallHelper = new AsyncCallHelper<List<SystemEvent>>()
			{
				Message = String.Format( Properties.Resources.SystemEventsPageWaitForLoading, Environment.NewLine ),
				ErrorMessage = String.Format( Properties.Resources.SystemEventsPageLoadingFailed, Environment.NewLine ),
				CancelMessage = Properties.Resources.SystemEventsPageLoadingInterruptedByUser
			};

			var methodCall = ServiceClientFactory.SystemService.GetSystemEvents( from, to );

			if( !asyncCallHelper.Call( methodCall ) )
				return false;

			systemEventList = asyncCallHelper.Value;
			FillRecordList();

			return true;
		}

		private void FillRecordList()
		{
			// EndUpdate sits in finally so an exception while rebuilding cannot leave the grid
			// suspended.
			gridEvents.BeginUpdate();
			try
			{
				if (recordList == null)
				    recordList = new List<Record>();

				recordList.Clear();

				if( systemEventList != null )
				{
					foreach( SystemEvent systemEvent in systemEventList )
					{
						if( InFilter( systemEvent ) )
							recordList.Add( new Record( systemEvent ) );
					}
				}

				// Drops any column filter on the view, so every rebuilt row is visible apart from
				// the severity filter.
				gridEventsView.ActiveFilter.Clear();

			    gridEvents.DataSource = recordList;
			}
			finally
			{
				gridEvents.EndUpdate();
			}
			gridEvents.Refresh();
		}

		/// <summary>
		/// Severity acts as a minimum level: INFO passes everything, WARNING passes warnings and
		/// errors, ERROR passes only errors. For example, a WARNING event with ERROR selected fails
		/// all three checks and is left out. Any other combo value passes nothing.
		/// </summary>
		private bool InFilter( SystemEvent se )
		{
			return 
				(SeverityComboBox.EditValue == SystemEventSeverity.INFO) ||
				(SeverityComboBox.EditValue == SystemEventSeverity.WARNING && (se.Severity == SystemEventSeverity.WARNING || se.Severity == SystemEventSeverity.ERROR)) ||
				(SeverityComboBox.EditValue == SystemEventSeverity.ERROR && se.Severity == SystemEventSeverity.ERROR);
		}

		#endregion 

		#region Buttons
		private void buttonLoadData_Click( object sender, EventArgs e )
		{
			LoadData();
		}

		#endregion

		#region Event handler

		/// <summary>
		/// Refilters the cached events after each severity choice, without calling the service.
		/// </summary>
		private void SeverityComboBox_Closed( object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e )
		{
			FillRecordList();
		}

		#endregion
		#region Component Designer generated code
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private IContainer components = null;
	    /// <summary>
	    /// A single list instance is cleared, refilled and reassigned as the grid's DataSource on
	    /// every FillRecordList call.
	    /// </summary>
	    private List<Record> recordList = new List<Record>();

	    /// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if( disposing && (components != null) )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Component Designer generated code
		/// <summary> 
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
		    this.components = new System.ComponentModel.Container();
		    System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SystemEventsPage));
		    Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory defaultMenuItemsFactory1 = new Brarovo.Windows.Forms.Controls.BrarovoGrid.DefaultMenuItemsFactory();
		    this.gridEventsView = new Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridView();
		    this.gcSeverity = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.repositoryItemImageComboBox_Severity = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
		    this.imageListSeverity = new System.Windows.Forms.ImageList(this.components);
		    this.gcDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.gcType = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.gcDescription = new DevExpress.XtraGrid.Columns.GridColumn();
		    this.gridEvents = new Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGrid();
		    this.groupFilters = new DevExpress.XtraEditors.GroupControl();
		    this.SeverityComboBox = new DevExpress.XtraEditors.ImageComboBoxEdit();
		    this.buttonLoadData = new DevExpress.XtraEditors.SimpleButton();
		    this.labelSeverity = new System.Windows.Forms.Label();
		    this.periodControl = new Brarovo.UI.Common.PeriodControl();
		    this.searchTextEdit = new Brarovo.Framework.UI.Common.SearchTextEdit();
		    this.groupUp = new DevExpress.XtraEditors.GroupControl();
		    this.lbSearch = new System.Windows.Forms.Label();
		    ((System.ComponentModel.ISupportInitialize)(this.gridEventsView)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_Severity)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.groupFilters)).BeginInit();
		    this.groupFilters.SuspendLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.SeverityComboBox.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).BeginInit();
		    ((System.ComponentModel.ISupportInitialize)(this.groupUp)).BeginInit();
		    this.groupUp.SuspendLayout();
		    this.SuspendLayout();
		    // 
		    // gridEventsView
		    // 
		    this.gridEventsView.AllowCopy = false;
		    this.gridEventsView.AllowCut = false;
		    this.gridEventsView.AllowPaste = false;
		    this.gridEventsView.Appearance.FocusedCell.BackColor = System.Drawing.Color.LightSteelBlue;
		    this.gridEventsView.Appearance.FocusedCell.ForeColor = System.Drawing.Color.Black;
		    this.gridEventsView.Appearance.FocusedCell.Options.UseBackColor = true;
		    this.gridEventsView.Appearance.FocusedCell.Options.UseForeColor = true;
		    this.gridEventsView.Appearance.FocusedCell.Options.UseTextOptions = true;
		    this.gridEventsView.Appearance.FocusedCell.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
		    this.gridEventsView.Appearance.FocusedRow.BackColor = System.Drawing.Color.LightSteelBlue;
		    this.gridEventsView.Appearance.FocusedRow.ForeColor = System.Drawing.Color.Black;
		    this.gridEventsView.Appearance.FocusedRow.Options.UseBackColor = true;
		    this.gridEventsView.Appearance.FocusedRow.Options.UseForeColor = true;
		    this.gridEventsView.Appearance.FocusedRow.Options.UseTextOptions = true;
		    this.gridEventsView.Appearance.FocusedRow.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
		    this.gridEventsView.Appearance.HideSelectionRow.BackColor = System.Drawing.Color.LightSteelBlue;
		    this.gridEventsView.Appearance.HideSelectionRow.ForeColor = System.Drawing.Color.Black;
		    this.gridEventsView.Appearance.HideSelectionRow.Options.UseBackColor = true;
		    this.gridEventsView.Appearance.HideSelectionRow.Options.UseForeColor = true;
		    this.gridEventsView.Appearance.HorzLine.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
		    this.gridEventsView.Appearance.HorzLine.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
		    this.gridEventsView.Appearance.HorzLine.Options.UseBackColor = true;
		    this.gridEventsView.Appearance.HorzLine.Options.UseForeColor = true;
		    this.gridEventsView.Appearance.OddRow.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(245)))), ((int)(((byte)(245)))));
		    this.gridEventsView.Appearance.OddRow.Options.UseBackColor = true;
		    this.gridEventsView.Appearance.Row.Options.UseTextOptions = true;
		    this.gridEventsView.Appearance.Row.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
		    this.gridEventsView.Appearance.SelectedRow.BackColor = System.Drawing.Color.LightSteelBlue;
		    this.gridEventsView.Appearance.SelectedRow.ForeColor = System.Drawing.Color.Black;
		    this.gridEventsView.Appearance.SelectedRow.Options.UseBackColor = true;
		    this.gridEventsView.Appearance.SelectedRow.Options.UseForeColor = true;
		    this.gridEventsView.Appearance.SelectedRow.Options.UseTextOptions = true;
		    this.gridEventsView.Appearance.SelectedRow.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
		    this.gridEventsView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.gcSeverity,
            this.gcDateTime,
            this.gcType,
            this.gcDescription});
		    this.gridEventsView.GridControl = this.gridEvents;
		    this.gridEventsView.HorzScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
		    this.gridEventsView.Name = "gridEventsView";
		    this.gridEventsView.OptionsBehavior.AutoPopulateColumns = false;
		    this.gridEventsView.OptionsBehavior.Editable = false;
		    this.gridEventsView.OptionsCustomization.AllowFilter = false;
		    this.gridEventsView.OptionsCustomization.AllowGroup = false;
		    this.gridEventsView.OptionsFilter.AllowColumnMRUFilterList = false;
		    this.gridEventsView.OptionsFilter.AllowFilterEditor = false;
		    this.gridEventsView.OptionsFilter.AllowMRUFilterList = false;
		    this.gridEventsView.OptionsHint.ShowCellHints = false;
		    this.gridEventsView.OptionsHint.ShowColumnHeaderHints = false;
		    this.gridEventsView.OptionsMenu.EnableColumnMenu = false;
		    this.gridEventsView.OptionsMenu.EnableFooterMenu = false;
		    this.gridEventsView.OptionsMenu.EnableGroupPanelMenu = false;
		    this.gridEventsView.OptionsSelection.EnableAppearanceFocusedCell = false;
		    this.gridEventsView.OptionsSelection.UseIndicatorForSelection = false;
		    this.gridEventsView.OptionsView.ColumnAutoWidth = false;
		    this.gridEventsView.OptionsView.EnableAppearanceOddRow = true;
		    this.gridEventsView.OptionsView.ShowDetailButtons = false;
		    this.gridEventsView.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
		    this.gridEventsView.OptionsView.ShowGroupPanel = false;
		    this.gridEventsView.OptionsView.ShowIndicator = false;
		    this.gridEventsView.VertScrollVisibility = DevExpress.XtraGrid.Views.Base.ScrollVisibility.Never;
		    // 
		    // gcSeverity
		    // 
		    resources.ApplyResources(this.gcSeverity, "gcSeverity");
		    this.gcSeverity.ColumnEdit = this.repositoryItemImageComboBox_Severity;
		    this.gcSeverity.FieldName = "Severity";
		    this.gcSeverity.Name = "gcSeverity";
		    // 
		    // repositoryItemImageComboBox_Severity
		    // 
		    resources.ApplyResources(this.repositoryItemImageComboBox_Severity, "repositoryItemImageComboBox_Severity");
		    this.repositoryItemImageComboBox_Severity.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("repositoryItemImageComboBox_Severity.Buttons"))))});
		    this.repositoryItemImageComboBox_Severity.Name = "repositoryItemImageComboBox_Severity";
		    this.repositoryItemImageComboBox_Severity.SmallImages = this.imageListSeverity;
		    // 
		    // imageListSeverity
		    // 
		    this.imageListSeverity.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageListSeverity.ImageStream")));
		    this.imageListSeverity.TransparentColor = System.Drawing.Color.Transparent;
		    this.imageListSeverity.Images.SetKeyName(0, "information.bmp");
		    this.imageListSeverity.Images.SetKeyName(1, "warning.bmp");
		    this.imageListSeverity.Images.SetKeyName(2, "error.bmp");
		    // 
		    // gcDateTime
		    // 
		    resources.ApplyResources(this.gcDateTime, "gcDateTime");
		    this.gcDateTime.FieldName = "DateTime";
		    this.gcDateTime.Name = "gcDateTime";
		    // 
		    // gcType
		    // 
		    resources.ApplyResources(this.gcType, "gcType");
		    this.gcType.FieldName = "Type";
		    this.gcType.Name = "gcType";
		    // 
		    // gcDescription
		    // 
		    resources.ApplyResources(this.gcDescription, "gcDescription");
		    this.gcDescription.FieldName = "Description";
		    this.gcDescription.Name = "gcDescription";
		    // 
		    // gridEvents
		    // 
		    resources.ApplyResources(this.gridEvents, "gridEvents");
		    this.gridEvents.ColumnsRemovingAvailable = false;
		    this.gridEvents.EmbeddedNavigator.Name = "";
		    this.gridEvents.MainView = this.gridEventsView;
		    this.gridEvents.MenuItemsFactory = defaultMenuItemsFactory1;
		    this.gridEvents.Name = "gridEvents";
		    this.gridEvents.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.repositoryItemImageComboBox_Severity});
		    this.gridEvents.RestoreLayout = true;
		    this.gridEvents.ShowAddMenuItem = false;
		    this.gridEvents.ShowClipboardMenu = false;
		    this.gridEvents.ShowContextMenu = false;
		    this.gridEvents.ShowDeleteMenuItem = false;
		    this.gridEvents.ShowEditMenuItem = false;
		    this.gridEvents.UseMultyColumnSortHelper = false;
		    this.gridEvents.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridEventsView});
		    // 
		    // groupFilters
		    // 
		    resources.ApplyResources(this.groupFilters, "groupFilters");
		    this.groupFilters.Controls.Add(this.SeverityComboBox);
		    this.groupFilters.Controls.Add(this.buttonLoadData);
		    this.groupFilters.Controls.Add(this.labelSeverity);
		    this.groupFilters.Controls.Add(this.periodControl);
		    this.groupFilters.Name = "groupFilters";
		    // 
		    // SeverityComboBox
		    // 
		    resources.ApplyResources(this.SeverityComboBox, "SeverityComboBox");
		    this.SeverityComboBox.Name = "SeverityComboBox";
		    this.SeverityComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("SeverityComboBox.Properties.Buttons"))))});
		    this.SeverityComboBox.Properties.LargeImages = this.imageListSeverity;
		    this.SeverityComboBox.Properties.SmallImages = this.imageListSeverity;
		    this.SeverityComboBox.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(this.SeverityComboBox_Closed);
		    // 
		    // buttonLoadData
		    // 
		    this.buttonLoadData.Image = global::Brarovo.UI.Properties.Resources.Right;
		    this.buttonLoadData.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
		    resources.ApplyResources(this.buttonLoadData, "buttonLoadData");
		    this.buttonLoadData.Name = "buttonLoadData";
		    this.buttonLoadData.Click += new System.EventHandler(this.buttonLoadData_Click);
		    // 
		    // labelSeverity
		    // 
		    resources.ApplyResources(this.labelSeverity, "labelSeverity");
		    this.labelSeverity.Name = "labelSeverity";
		    // 
		    // periodControl
		    // 
		    this.periodControl.Appearance.BackColor = System.Drawing.Color.White;
		    this.periodControl.Appearance.Options.UseBackColor = true;
		    this.periodControl.CurrentPeriodOnly = false;
		    this.periodControl.DateFrom = new System.DateTime(((long)(0)));
		    this.periodControl.DateTo = new System.DateTime(9999, 12, 31, 23, 59, 59, 999);
		    resources.ApplyResources(this.periodControl, "periodControl");
		    this.periodControl.Name = "periodControl";
		    this.periodControl.ShowCurrentPeriod = false;
		    this.periodControl.ShowTime = true;
		    this.periodControl.VerticalLayout = true;
		    // 
		    // searchTextEdit
		    // 
		    this.searchTextEdit.AllowNegativNumber = true;
		    this.searchTextEdit.AllowNullInput = DevExpress.Utils.DefaultBoolean.True;
		    this.searchTextEdit.DataType = Brarovo.Framework.UI.Common.DataType.STRING;
		    resources.ApplyResources(this.searchTextEdit, "searchTextEdit");
		    this.searchTextEdit.Grid = this.gridEvents;
		    this.searchTextEdit.MaxDecimalValue = new decimal(new int[] {
		    100000000,
		    0,
		    0,
		    0});
		    this.searchTextEdit.MinDecimalValue = new decimal(new int[] {
		    100000000,
		    0,
		    0,
		    -2147483648});
		    this.searchTextEdit.Name = "searchTextEdit";
		    this.searchTextEdit.Properties.AllowNegativNumber = true;
		    this.searchTextEdit.Properties.Appearance.BackColor = System.Drawing.Color.White;
		    this.searchTextEdit.Properties.Appearance.Options.UseBackColor = true;
		    this.searchTextEdit.Properties.ClearValueOnProprtiesChange = false;
		    this.searchTextEdit.Properties.DataType = Brarovo.Framework.UI.Common.DataType.STRING;
		    this.searchTextEdit.Properties.ErrorCaption = resources.GetString("searchTextEdit.Properties.ErrorCaption");
		    this.searchTextEdit.Properties.ErrorMessage = resources.GetString("searchTextEdit.Properties.ErrorMessage");
		    this.searchTextEdit.Properties.MaxDecimalValue = new decimal(new int[] {
		    100000000,
		    0,
		    0,
		    0});
		    this.searchTextEdit.Properties.MaxLength = 100;
		    this.searchTextEdit.Properties.MinDecimalValue = new decimal(new int[] {
		    100000000,
		    0,
		    0,
		    -2147483648});
		    this.searchTextEdit.Properties.SelectAllOnEnter = true;
		    this.searchTextEdit.SelectAllOnEnter = true;
		    // 
		    // groupUp
		    // 
		    resources.ApplyResources(this.groupUp, "groupUp");
		    this.groupUp.Controls.Add(this.searchTextEdit);
		    this.groupUp.Controls.Add(this.lbSearch);
		    this.groupUp.Name = "groupUp";
		    this.groupUp.ShowCaption = false;
		    // 
		    // lbSearch
		    // 
		    resources.ApplyResources(this.lbSearch, "lbSearch");
		    this.lbSearch.Name = "lbSearch";
		    // 
		    // SystemEventsPage
		    // 
		    resources.ApplyResources(this, "$this");
		    this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
		    this.Controls.Add(this.groupUp);
		    this.Controls.Add(this.groupFilters);
		    this.Controls.Add(this.gridEvents);
		    this.Name = "SystemEventsPage";
		    ((System.ComponentModel.ISupportInitialize)(this.gridEventsView)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.repositoryItemImageComboBox_Severity)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.gridEvents)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.groupFilters)).EndInit();
		    this.groupFilters.ResumeLayout(false);
		    this.groupFilters.PerformLayout();
		    ((System.ComponentModel.ISupportInitialize)(this.SeverityComboBox.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).EndInit();
		    ((System.ComponentModel.ISupportInitialize)(this.groupUp)).EndInit();
		    this.groupUp.ResumeLayout(false);
		    this.groupUp.PerformLayout();
		    this.ResumeLayout(false);

		}
		#endregion
		#endregion
		private BrarovoGrid gridEvents;
		private GroupControl groupFilters;
		private PeriodControl periodControl;
		private GridColumn gcDateTime;
		private GridColumn gcSeverity;
		private GridColumn gcType;
		private GridColumn gcDescription;
		private System.Windows.Forms.Label labelSeverity;
		private SimpleButton buttonLoadData;
		private BrarovoGridView gridEventsView;
		private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox repositoryItemImageComboBox_Severity;
		private System.Windows.Forms.ImageList imageListSeverity;
		private ImageComboBoxEdit SeverityComboBox;
		private SearchTextEdit searchTextEdit;
		private GroupControl groupUp;
		private System.Windows.Forms.Label lbSearch;
	}
	#endregion
	#region UI tab
	/// <summary>
	/// Tab wrapper that builds a fresh SystemEventsPage and delegates loading to it; LoadData casts
	/// its control argument, so anything other than a SystemEventsPage throws InvalidCastException.
	/// </summary>
	public class SystemEventsPageTab : BaseTabPage
	{
		/// <summary>
		/// Identifier returned by GetTabPageId for this tab.
		/// </summary>
		public static string Id = "SystemEventsPage";

		public SystemEventsPageTab( string baseTabName ) : base( baseTabName ) { }

		public override System.Windows.Forms.UserControl CreateControl()
		{
			SystemEventsPage systemEventsPage = new SystemEventsPage();
			return systemEventsPage;
		}

		public override string GetTabPageName()
		{
			return tabBaseName;
		}
		public override string GetTabPageId()
		{
			return Id;
		}
		public override bool LoadData( System.Windows.Forms.UserControl control )
		{
			return ( (SystemEventsPage) control ).LoadData();
		}
	}
	#endregion
}
