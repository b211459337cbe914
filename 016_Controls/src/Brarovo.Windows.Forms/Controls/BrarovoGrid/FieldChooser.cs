/*
 * Shows a context menu that lists a DevExpress grid's columns with check marks, so the user can
 * hide or show columns, best-fit column widths, restore a default layout and rename a column. The
 * grid-taking constructors register the columns and subscribe to the grid's MouseDown. A right
 * click in the column or band header area rebuilds and opens the menu. Toggling an item changes
 * the column's visibility, updates band visibility, saves the layout through the layout save
 * helper when one is set, and raises ColumnCountChanged.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.BandedGrid;
using DevExpress.XtraGrid.Views.BandedGrid.ViewInfo;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Brarovo.Framework.Common;
using Brarovo.Windows.Forms.Helper;
using Brarovo.Framework.Properties;

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid
{
	public class FieldChooser : XtraUserControl
	{
		#region SaveColumnData class

		/// <summary>
		/// Records a column's visible index and visibility at the moment the column was registered.
		/// </summary>
		private class SaveColumnData
		{
			public SaveColumnData(int index, bool vis)
			{
				VisibleIndex = index;
				Visible = vis;
			}

			private int visibleIndex;

			public int VisibleIndex
			{
			   get
			   {
				   return visibleIndex;
			   }
			   set
			   {
				   visibleIndex = value;
			   }
			}

			private bool visible;

			public bool Visible
			{
				get
				{
					return visible;
				}
				set
				{
					visible = value;
				}
			}
		}
		#endregion

		/// <summary>
		/// Entries are added or overwritten but never removed, so it keeps columns that a later
		/// UpdateColumns call left out.
		/// </summary>
		private readonly Dictionary<GridColumn, SaveColumnData> savedData = new Dictionary<GridColumn, SaveColumnData>();
		/// <summary>
		/// Columns the menu may list, in menu order; when bands are set, a band's column appears
		/// only if it is also in this list.
		/// </summary>
		private List<GridColumn> columns = new List<GridColumn>();
		/// <summary>
		/// Stays empty unless bands are passed to UpdateColumns; a non-empty list makes the menu
		/// group its items by band.
		/// </summary>
		private List<GridBand> bands = new List<GridBand>();
		
		private readonly GridControl savedGrid;
				
		private readonly ToolStripItem closeMenuItem;
		private readonly ToolStripItem defaultsMenuItem;
		private readonly ToolStripItem bestFitMenuItem;

		/// <summary>
		/// Stays null when only FieldChooser(grid) is used, so every save call checks it first.
		/// </summary>
		private BaseLayoutSaveHelper lsh;

		private readonly ToolStripItem renameColumnItem;
		/// <summary>
		/// Set only by a right click on the grid, and may be null when that click was not on a
		/// column header.
		/// </summary>
		private GridColumn lastMouseDownColumn;

		public event EventHandler DefaultLayoutClicked;
		public event EventHandler ColumnCountChanged;

		private System.ComponentModel.IContainer components = null;
		private System.Windows.Forms.ContextMenuStrip cMenu;

		/// <summary>
		/// Builds only the context menu; savedGrid stays null and no columns are registered.
		/// </summary>
		public FieldChooser()
		{
			InitializeComponent();
		}

		/// <summary>
		/// Passes restore as true.
		/// </summary>
		public FieldChooser(GridControl grid, DefaultLayoutCallback callback, string uniqueLayoutName)
			: this(grid, callback, true, uniqueLayoutName)
		{
		}

		public FieldChooser(GridControl grid, bool restore, string uniqueLayoutName)
			: this(grid, null, restore, uniqueLayoutName)
		{
		}

		public FieldChooser(GridControl grid, DefaultLayoutCallback layoutcallback, bool restore, string uniqueLayoutName)
			: this(grid)
		{
			// Runs after FieldChooser(grid), so the columns and menu items already exist when the
			// helper is created.
			lsh = LayoutSaveHelperBuilder.CreateLayoutSaveHelper(grid, layoutcallback, restore, uniqueLayoutName);
		}

		public FieldChooser(GridControl grid, BaseLayoutSaveHelper saveHelper)
			: this(grid)
		{
            this.lsh = saveHelper;
		}

		public FieldChooser(GridControl grid)
			: this()
		{
			savedGrid = grid;
			// Walks every view of the grid, and only views that are GridView instances contribute
			// columns.
			foreach( var mv in ((CollectionBase)grid.ViewCollection) )
			{
				if(!(mv is GridView))
					continue;

				foreach( GridColumn col in ((CollectionBase)(mv as GridView).Columns) )
				{
					// Columns hidden from the customization form never reach the menu.
					if( col.OptionsColumn.ShowInCustomizationForm )
						savedData[ col ] = new SaveColumnData( col.VisibleIndex, col.Visible );
				}
			}

			string closeActionText = Resources.CloseAction;
			closeMenuItem = new ToolStripMenuItem(closeActionText,
													  null,
													  (param0, param1) => cMenu.Close(ToolStripDropDownCloseReason.CloseCalled));
			
			defaultsMenuItem = new ToolStripMenuItem(Resources.FieldChooserDefault, null);
			defaultsMenuItem.Visible = false;
			defaultsMenuItem.Click += defaultsMenuItem_Click;

			bestFitMenuItem = new ToolStripMenuItem(Resources.FieldChooserOptimalWidth, null);
			bestFitMenuItem.Click += bestFitMenuItem_Click;

			columns = new List<GridColumn>();
			columns.AddRange(savedData.Keys);
			// The handler is attached to the grid control, so the menu opens from clicks on the
			// grid itself.
			grid.MouseDown += grid_MouseDown;

			renameColumnItem = new ToolStripMenuItem(Resources.FieldChooserRename, null);
			renameColumnItem.Click += RenameColumnItemClick;
		}

		/// <summary>
		/// Обновить список доступных для сортировки колонок.
		/// </summary>
		/// <param name="newColumns">Список доступных для сортировки колонок в порядке возрастания</param>
		public void UpdateColumns(List<GridColumn> newColumns)
		{
			// Replaces the list rather than merging, so earlier columns drop out of the menu.
			columns = new List<GridColumn>();
			foreach ( GridColumn col in newColumns )
			{
				savedData[ col ] = new SaveColumnData( col.VisibleIndex, col.Visible );
			}
			columns.AddRange(newColumns);
		}


		/// <summary>
		/// Обновить список доступных для сортировки колонок и групп
		/// </summary>
		/// <param name="newColumns">Список доступных для сортировки колонок в порядке возрастания</param>
		/// <param name="newBands">Список групп колонок</param>
		public void UpdateColumns(List<GridColumn> newColumns, List<GridBand> newBands)
		{
			UpdateColumns(newColumns);

			bands = new List<GridBand>();
			bands.AddRange(newBands);
			UpdateBands();
		}


		/// <summary>
		/// Скрывает группы без колонок и включает скрытые группы с колонками
		/// </summary>
		private void UpdateBands()
		{
			foreach ( GridBand band in bands )
			{
				// A band whose columns are all hidden gets a VisibleColumnCount of 0 and is
				// hidden; showing one of its columns again makes it visible.
				if ( band.Columns == null || band.Columns.VisibleColumnCount == 0 )
					band.Visible = false;
				else
					band.Visible = true;
			}
		}
		

		/// <summary>
		/// Установка helper-а для сохранения настроек компонента.
		/// </summary>
		/// <param name="helper">объект helper-а</param>
		/// <param name="defaultLayoutClicked">ссылка на обработчик события нажатия кнопки установки настроек по-умолчанию</param>
		public void SetLayoutSaveHelper(BaseLayoutSaveHelper helper, EventHandler defaultLayoutClicked)
		{
			lsh = helper;
			DefaultLayoutClicked += defaultLayoutClicked;
			// The Defaults item stays hidden until a helper and handler are supplied here.
			defaultsMenuItem.Visible = true;
		}

		public bool AllowColumnRename { get; set;}
		
		private void grid_MouseDown(object sender, MouseEventArgs e)
		{
			// The grid's MainView is cast to GridView; for a banded view the hit info is a
			// BandedGridHitInfo, which is checked next.
			GridHitInfo info = ((GridView)savedGrid.MainView).CalcHitInfo(e.Location);
			if(e.Button == MouseButtons.Right)
			{
				bool showContextMenu = false;
				if(info is BandedGridHitInfo)
				{
					var bandedHitInfo = (BandedGridHitInfo)info;
					// In banded views a click on a band header also opens the menu.
					if(bandedHitInfo.InColumnPanel || bandedHitInfo.InBandPanel)
						showContextMenu = true;
				}
				else if(info.InColumnPanel)
					showContextMenu = true;

				if (showContextMenu)
				{
					lastMouseDownColumn = info.Column;
					ShowDialog(e.X, e.Y, (GridView)savedGrid.MainView);
				}
			}
		}

		public void ShowDialog(int x, int y)
		{
			ShowDialog(x, y, savedGrid.MainView as GridView);
		}

		public void ShowDialog(int x, int y, GridView view)
		{
			// The items are rebuilt on each call, so check marks always reflect current column
			// state and any new columns or bands.
			cMenu.Items.Clear();
			if (bands != null && bands.Count > 0)
			{
				foreach (GridBand band in bands)
				{
					ToolStripLabel bandLabel = new ToolStripLabel(band.Caption);
					Font f = new Font(bandLabel.Font, FontStyle.Bold);
					bandLabel.Font = f;
					cMenu.Items.Add(bandLabel);

					ToolStripSeparator separator = new ToolStripSeparator();
					cMenu.Items.Add(separator);

					foreach ( GridColumn col in band.Columns )
					{
						// A band always gets its label and separator, even when none of its
						// columns are registered.
						if ( columns.Contains(col) )
							AddToolItemByColumn(view, col);
					}
				}
			}
			else
			{
				foreach ( GridColumn col in columns )
				{
					AddToolItemByColumn(view, col);
				}
			}
			
			ToolStripSeparator separator2 = new ToolStripSeparator();
			cMenu.Items.Add(separator2);
			// These items are reused instances, added again after each Clear.
			cMenu.Items.Add(defaultsMenuItem);
			cMenu.Items.Add(bestFitMenuItem);

			if (AllowColumnRename)
			{
				cMenu.Items.Add(new ToolStripSeparator());
				cMenu.Items.Add(renameColumnItem);
			}
			
			ToolStripSeparator separator3 = new ToolStripSeparator();
			cMenu.Items.Add(separator3);
			cMenu.Items.Add(closeMenuItem);
			
			// x and y are client coordinates of the grid control, as the MouseDown handler passes
			// them.
			cMenu.Show(savedGrid, x, y);
		}

		/// <summary>
		/// Определяет, нужно ли показывать колонку в меню и добавляет её, если нужно
		/// </summary>
		private void AddToolItemByColumn(GridView view, GridColumn column)
		{
			// A BrarovoGridColumn can keep itself out of the menu through AddToFieldChooser.
			if ( column is BrarovoGridColumn )
			{
				if ( !( (BrarovoGridColumn) column ).AddToFieldChooser )
					return;
			}

			if (view == null)
				return;

			// Columns of other views are listed only when the menu is opened for their own view.
			if ( !view.Equals(column.View) )
				return;

			ToolStripMenuItem item = new ToolStripMenuItem(column.Caption);
			item.Click += item_Click;
			item.Tag = column;
			cMenu.Items.Add(item);
			// A grouped column shows as checked but disabled, so it cannot be hidden from the menu
			// while it is grouped.
			item.Checked = column.Visible || view.GroupedColumns.Contains(column);
			item.Enabled = !view.GroupedColumns.Contains(column);
		}

		private void item_Click(object sender, EventArgs e)
		{
			ToolStripMenuItem send = sender as ToolStripMenuItem;
			if(send == null)
				return;

			GridColumn col = send.Tag as GridColumn;
			if(col == null)
				return;

			// The item's check state decides the action. Because item-click closes are cancelled,
			// several columns can be toggled while the menu stays open.
			if(send.Checked)
			{
				send.Checked = false;
				col.Visible = false;
			}
			else
			{
				send.Checked = true;
				col.Visible = true;
				if (send.Tag != null)
					col.VisibleIndex = ((GridColumn)send.Tag).VisibleIndex;
			}

			// Hiding the last visible column of a band hides the band too.
			UpdateBands();

			if(lsh != null)
				lsh.SaveLayout();
			
			if(ColumnCountChanged != null)
				ColumnCountChanged(sender, e);
		}

		private void bestFitMenuItem_Click(object sender, EventArgs e)
		{
			// Best fit is applied to every GridView of the grid, not only to the one the menu was
			// opened for.
			foreach( var mv in ((CollectionBase)savedGrid.ViewCollection) )
			{
				if(mv is GridView)
					((GridView)mv).BestFitColumns();
			}

			// An explicit close is needed because closes caused by item clicks are cancelled.
			cMenu.Close(ToolStripDropDownCloseReason.CloseCalled);

			if(lsh != null)
				lsh.SaveLayout();
		}

        private void defaultsMenuItem_Click(object sender, EventArgs e)
        {
            // The handler runs first, so the layout saved afterwards is the one it applied;
            // ColumnCountChanged is raised last.
            if (DefaultLayoutClicked != null)
                DefaultLayoutClicked(sender, e);

            cMenu.Close(ToolStripDropDownCloseReason.CloseCalled);

			if(lsh != null)
				lsh.SaveLayout();

			if(ColumnCountChanged != null)
				ColumnCountChanged(sender, e);
        }
		private void RenameColumnItemClick(object sender, EventArgs e)
		{
			// When the menu was opened through the public ShowDialog, this field may be null or
			// may still hold a column from an earlier click.
			if (lastMouseDownColumn == null)
				return;
			using (var renameColDlg = new StringEditDialog(Resources.FieldChooserRename, Resources.FieldChooserEnterNewColumnName, lastMouseDownColumn.Caption))
			{
				// The caption changes only on OK, and the rename is not saved through the layout
				// helper here.
				if (renameColDlg.ShowDialog(MainFormInstance.MainForm) == DialogResult.OK)
					lastMouseDownColumn.Caption = renameColDlg.UserString;
			}
		}

		private void cMenu_Closing(object sender, ToolStripDropDownClosingEventArgs e)
		{
			// Only closes caused by clicking an item are cancelled; the close item, a lost focus
			// or any other reason still closes the menu.
			if(e.CloseReason == ToolStripDropDownCloseReason.ItemClicked)
				e.Cancel = true;
		}


		protected override void Dispose(bool disposing)
		{
            // cMenu was created inside components, so disposing components also disposes the menu.
            if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FieldChooser));
            this.cMenu = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.SuspendLayout();
            // 
            // cMenu
            // 
            this.cMenu.Name = "cMenu";
            this.cMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            resources.ApplyResources(this.cMenu, "cMenu");
            this.cMenu.Closing += new System.Windows.Forms.ToolStripDropDownClosingEventHandler(this.cMenu_Closing);
            // 
            // FieldChooser
            // 
            this.Name = "FieldChooser";
            resources.ApplyResources(this, "$this");
            this.ResumeLayout(false);
		}
	}
}
