/*
 * Supplies a tab page whose control lists all discount cards alongside non-deleted card types,
 * identified by a fixed id and named by the base name it was constructed with.
 */
using System.Windows.Forms;

using Brarovo.Data;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;

namespace Brarovo.UI.DiscountCards
{
    public class DiscountCardListTab : BaseTabPage
    {
        private const string Id = "discountCardList";

        public DiscountCardListTab( string baseTabName )
            : base( baseTabName )
        {
            tabHelpIndex = 502;
        }

        public override UserControl CreateControl()
        {
            var discountCardList = new DiscountCardList();
            // Cards are fetched with GetAll but types with GetAllNotDeleted, so the two lists are
            // filtered differently.
            discountCardList.SetData( EntityManager.INSTANCE.GetAll< DiscountCard >(), EntityManager.INSTANCE.GetAllNotDeleted< DiscountCardType >() );			
            return discountCardList;
        }

        public override string GetTabPageName()
        {
            return tabBaseName;
        }

        public override string GetTabPageId()
        {
            return Id;
        }
    }
}
