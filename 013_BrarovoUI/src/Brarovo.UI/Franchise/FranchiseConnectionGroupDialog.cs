/*
 * A dialog for viewing and editing a connection group: its name, its checked departments, its
 * outer flag and its representative suppliers. The caller fills the controls with SetData, shows
 * the dialog, and on OK reads the result back through GetFranchise. OK closes the dialog only
 * after GetValidationError finds nothing. Cancel, the Cancel button and Escape all close it with
 * DialogResult.Cancel.
 */
using System;
using System.Diagnostics.CodeAnalysis;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraTreeList.Nodes;
using Brarovo.Data;
using Brarovo.Framework.Core;
using Brarovo.Framework.Data;
using Brarovo.Framework.Forms;
using Brarovo.Framework.UI.Common;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Documents;
using Brarovo.UI.Hierarchy.Corporation;
using Brarovo.UI.Properties;
using Brarovo.UI.Stores;
using Brarovo.Windows.Forms.Controls;
using Brarovo.Windows.Forms.Helper;

namespace Brarovo.UI.Franchise {
	public partial class FranchiseConnectionGroupDialog : XtraForm {
		/// <summary>
		/// Starts as a fresh id, so a dialog never given data yields a new group; SetData replaces
		/// it with the edited group's id.
		/// </summary>
		private Guid franchiseId = Guid.NewGuid();


		public FranchiseConnectionGroupDialog() {
			InitializeComponent();
			// In the designer the method stops here, before the department checklist is set up.
			if ( Brarovo.Common.VsHelper.IsDesigntime )
				return;

			this.chkDepartments.MultiCheck = true;

			this.chkDepartments.AvailableTypes = new System.Collections.Generic.List<Type>() { typeof( DepartmentEntity ) };
			// On RMS every department is checked and locked, so the department check in
			// GetValidationError only fails if the list is empty.
			if ( VisualConfiguration.INSTANCE.IsRMS ) {
				this.chkDepartments.CheckAll();
				this.chkDepartments.Enabled = false;
			}
		}

		public void SetData( ConnectionGroup franchise ) {
			this.franchiseId = franchise.Id;

			this.txtName.Text = franchise.Name;
			this.chkDepartments.CheckItems<Department>( franchise.Departments );

			this.chkIsOuter.Checked = franchise.Outer;

			//Отключаем редактирование сети, если она внешняя
			if ( franchise.Outer ) {
				// An outer group can only be viewed, because OK is disabled and the dialog can
				// only be cancelled.
				this.chkDepartments.Enabled = this.txtName.Enabled = this.buttonsPanel.ButtonOk.Enabled = false;
			}

			// Without suppliers the grid keeps whatever data source it already had.
			if ( franchise.RepresentativeSuppliers != null ) {
				gridSuppliers.DataSource = franchise.RepresentativeSuppliers;
			}
		}

		[SuppressMessage( "Microsoft.Design", "CA1024:UsePropertiesWhereAppropriate" )]
		internal ConnectionGroup GetFranchise() {
			// Only the id, the trimmed-or-not name text and the checked departments go back; the
			// outer flag and suppliers are not copied.
			return new ConnectionGroup( franchiseId, txtName.Text ) {
				Departments = new System.Collections.Generic.HashSet<Department>( chkDepartments.GetCheckedItems<Department>() )
			};
		}

		private void Cancel() {
			DialogResult = DialogResult.Cancel;
		}

		private void buttonsPanel_ClickOk( object sender, EventArgs e ) {
			string validationError = GetValidationError();
			if ( !string.IsNullOrEmpty( validationError ) ) {
				GuiUtil.ShowErrorMessage( this, validationError );
				return;
			}

			DialogResult = DialogResult.OK;
		}

		private string GetValidationError() {
			// Checks run in order, so a blank name is reported before an empty department
			// selection.
			if ( string.IsNullOrWhiteSpace( txtName.Text ) ) {
				return Resources.FranchiseConnectionGroupDialogNameMustBeDefined;
			}
			if ( 0 == this.chkDepartments.CheckedItems.Length ) {
				return Resources.FranchiseConnectionGroupDialogAtLeastOneDepartmentMustBeChecked;
			}

			return null;
		}

		private void buttonsPanel_ClickCancel( object sender, EventArgs e ) {
			Cancel();
		}

		private void FranchiseForm_KeyDown( object sender, KeyEventArgs e ) {
			if ( e.KeyCode == Keys.Escape )
				Cancel();
		}
	}
}
