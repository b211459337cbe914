/*
 * Tab page whose content is a new DbMaintenanceControl, whose name is the one given at
 * construction and whose id is fixed. The one-argument constructor passes help index 704.
 */
using System.Windows.Forms;
using Brarovo.Framework.UI.Common;

namespace Brarovo.UI.DbMaintenance
{
	public class DbMaintenanceTab : BaseTabPage
	{
		public DbMaintenanceTab( string baseTabName )
			: this( baseTabName, 704 )
		{
		}

		public DbMaintenanceTab( string baseTabName, int? tabHelpIndex )
			: base( baseTabName, tabHelpIndex )
		{
		}

		public override UserControl CreateControl()
		{
			return new DbMaintenanceControl();
		}

		public override string GetTabPageName()
		{
			return tabBaseName;
		}

		public override string GetTabPageId()
		{
			return id;
		}

		private static readonly string id = "DBMaitenance";
	}
}
