/*
 * Hosts the franchise settings editor as a tab page. The editor control comes from CreateControl,
 * and LoadData fills that same control.
 */
using Brarovo.Framework.UI.Common;
using System.Windows.Forms;

namespace Brarovo.UI.Franchise
{
    public class FranchiseSettingsTab : BaseTabPage
    {

        public FranchiseSettingsTab(string baseTabName)
            : base(baseTabName, 710)
        {
        }

        public override UserControl CreateControl()
        {
            return new FranchiseSettingsManager();
        }

        public override string GetTabPageId()
        {
            return "Franchises";
        }

        /// <summary>
        /// The control passed in must be the FranchiseSettingsManager made by CreateControl, or the
        /// cast throws. The method always returns true.
        /// </summary>
        public override bool LoadData(UserControl control)
        {
            ((FranchiseSettingsManager)control).LoadData();
            return true;
        }
    }
}
