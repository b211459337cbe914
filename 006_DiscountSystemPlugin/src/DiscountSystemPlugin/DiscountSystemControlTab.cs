/*
 * Tab page that shows a DiscountSystemControl, returns the tab's name and a fixed id, and loads
 * the control's data when asked.
 */
using System;
using System.Windows.Forms;
using Brarovo.Framework.UI.Common;

namespace Brarovo.Plugin.DiscountSystem
{
    public class DiscountSystemControlTab : BaseTabPage
    {
        private const String Id = "discountSystemControl";

        public DiscountSystemControlTab(String baseName)
            : base(baseName)
        {
            // Reads the help index from the adapter at construction, so the plugin must have
            // received its adapter before this tab is created.
            tabHelpIndex = DiscountManagmentEngine.DiscountManager.GetDiscountSystemControlTabHelpIndex;
        }

        public override UserControl CreateControl()
        {
            return new DiscountSystemControl();
        }

        public override string GetTabPageName()
        {
            return tabBaseName;
        }

        public override string GetTabPageId()
        {
            return Id;
        }

        public override bool LoadData(UserControl control)
        {
            // Expects the control made by CreateControl; the cast throws for any other type.
            return ((DiscountSystemControl)control).LoadData(null);
        }
    }
}
