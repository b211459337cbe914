/*
 * Supplies the help index used by the discount system control tab.
 */
using System;

namespace Brarovo.Plugin.DiscountSystem
{
    public interface IDiscountSystemHelpProvider
    {
        Int32 GetDiscountSystemControlTabHelpIndex { get; }
    }
}
