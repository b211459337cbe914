/*
 * Connects the alcohol declaration plugin to the navigation bar by recognizing that plugin's type
 * and supplying a reports menu group with two permission-gated tabs; activation and deactivation
 * do nothing, so the adapter keeps no state.
 */
using Brarovo.BackApi.Core;
using Brarovo.BackApi.Core.Plugin;
using Brarovo.Data;
using Brarovo.Framework.Plugin;
using Brarovo.Plugin.AlcoholDeclaration;
using Brarovo.PluginAdapter.AlcoholDeclaration.Properties;
using Brarovo.UI;
using Brarovo.UI.AlcoholTurnover;
using Brarovo.UI.Common;
using Brarovo.UI.Common.UserAndPermission;

namespace Brarovo.PluginAdapter.AlcoholDeclaration
{
    public class AlcoholDeclarationAdapter : INavBarPluginAdapter
    {
        public bool IsSupportedPlugin(IPlugin plugin)
        {
            // Exact type comparison, so a subclass of AlcoholDeclarationPlugin is not accepted.
            return plugin.GetType() == typeof(AlcoholDeclarationPlugin);
        }

        public void Activate(IPlugin plugin)
        {
        }

        public void Deactivate()
        {
        }

        public MenuGroup MenuGroup
        {
            get
            {
                // Each get builds a new group with new tab pages; both items require
                // CAN_ACCESS_REPORTS and differ by Id.
                return new MenuPermGroup(Resource.MenuGroupReports,
                    new BaseMenuItem[]
                    {
                        new MenuPermItem(new AlcoholTabPage(Resource.MenuItemAlcoholDeclaration),
                            new[] {Permission.CAN_ACCESS_REPORTS}) { Id = "AlcoholDeclaration" },
                        new MenuPermItem(new AlcoholJournalTabPage(Resource.MenuItemAlcoholDeclarationJournal),
                            new[] { Permission.CAN_ACCESS_REPORTS })  { Id = "AlcoholDeclarationJournal" }
                    }, Resource.IconGroupReports);
            }
        }
    }
}
