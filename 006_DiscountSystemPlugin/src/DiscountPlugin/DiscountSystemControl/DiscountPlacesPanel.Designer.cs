namespace Brarovo.Plugin.DiscountSystem {
	partial class DiscountPlacesPanel {
		/// <summary> 
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary> 
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing) {
			if(disposing && (components != null)) {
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
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DiscountPlacesPanel));
			DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition formatCondition = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition();
			this.columPointOfSale = new DevExpress.XtraTreeList.Columns.TreeListColumn();
			this.treeListPointofSale = new DevExpress.XtraTreeList.TreeList();
			this.imageChceckMarks = new System.Windows.Forms.ImageList(this.components);
			((System.ComponentModel.ISupportInitialize)(this.treeListPointofSale)).BeginInit();
			this.SuspendLayout();
			// 
			// columPointOfSale
			// 
			resources.ApplyResources(this.columPointOfSale, "columPointOfSale");
			this.columPointOfSale.FieldName = "PlaceName";
			this.columPointOfSale.Name = "columPointOfSale";
			this.columPointOfSale.OptionsColumn.AllowEdit = false;
			this.columPointOfSale.OptionsColumn.AllowMove = false;
			this.columPointOfSale.OptionsColumn.AllowSort = false;
			// 
			// treeListPointofSale
			// 
			this.treeListPointofSale.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
			this.treeListPointofSale.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.columPointOfSale});
			resources.ApplyResources(this.treeListPointofSale, "treeListPointofSale");
			formatCondition.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
			formatCondition.Appearance.Options.UseFont = true;
			formatCondition.Column = this.columPointOfSale;
			formatCondition.Condition = DevExpress.XtraGrid.FormatConditionEnum.Equal;
			formatCondition.Value1 = "Все места продаж";
			this.treeListPointofSale.FormatConditions.AddRange(new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatCondition[] {
            formatCondition});
			this.treeListPointofSale.ImageIndexFieldName = "Included";
			this.treeListPointofSale.KeyFieldName = "PlaceId";
			this.treeListPointofSale.Name = "treeListPointofSale";
			this.treeListPointofSale.OptionsBehavior.AllowExpandOnDblClick = false;
			this.treeListPointofSale.OptionsMenu.EnableColumnMenu = false;
			this.treeListPointofSale.OptionsMenu.EnableFooterMenu = false;
			this.treeListPointofSale.OptionsSelection.EnableAppearanceFocusedCell = false;
			this.treeListPointofSale.OptionsView.ShowIndicator = false;
			this.treeListPointofSale.OptionsView.ShowRoot = false;
			this.treeListPointofSale.ParentFieldName = "ParentId";
			this.treeListPointofSale.SelectImageList = this.imageChceckMarks;
			this.treeListPointofSale.MouseDown += new System.Windows.Forms.MouseEventHandler(this.treeListPointofSale_MouseDown);
			// 
			// imageChceckMarks
			// 
			this.imageChceckMarks.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageChceckMarks.ImageStream")));
			this.imageChceckMarks.TransparentColor = System.Drawing.Color.Magenta;
			this.imageChceckMarks.Images.SetKeyName(0, "");
			this.imageChceckMarks.Images.SetKeyName(1, "");
			this.imageChceckMarks.Images.SetKeyName(2, "");
			// 
			// DiscountPlacesPanel
			// 
			resources.ApplyResources(this, "$this");
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.treeListPointofSale);
			this.Name = "DiscountPlacesPanel";
			((System.ComponentModel.ISupportInitialize)(this.treeListPointofSale)).EndInit();
			this.ResumeLayout(false);

		}

		#endregion
		private DevExpress.XtraTreeList.TreeList treeListPointofSale;
		private DevExpress.XtraTreeList.Columns.TreeListColumn columPointOfSale;
		private System.Windows.Forms.ImageList imageChceckMarks;
	}
}
