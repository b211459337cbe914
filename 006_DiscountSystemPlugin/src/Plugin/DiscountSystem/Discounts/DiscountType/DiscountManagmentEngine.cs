/*
 * Static holder for the discount adapter the editing screens call.
 */
namespace Brarovo.Plugin.DiscountSystem
{
    public static class DiscountManagmentEngine
    {
        public static IDiscountSystemAdapter DiscountManager { get; set; }
    }
}
