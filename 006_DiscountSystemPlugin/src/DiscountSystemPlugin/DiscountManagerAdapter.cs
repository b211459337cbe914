/*
 * Declares the contract through which the discount plugin reaches its host: reading discount
 * types, periods, removal types, payment types and reference lists, changing discount types, and
 * binding payment types to discount types. Add, update, delete and restore report success as a
 * Boolean and pass the reason for failure out through errorMsg. The two subscribe methods attach
 * an EventHandler to list updates for a given Component. The plugin receives an object
 * implementing this interface and stores it in DiscountManagmentEngine.DiscountManager, where
 * pages and tabs read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using JetBrains.Annotations;

namespace Brarovo.Plugin.DiscountSystem
{
    /// <summary>
    /// Selects which list GetReference returns; Roles is its only member, and the security page
    /// casts the list it gets for Roles to RoleIdentifier.
    /// </summary>
    public enum DiscountReferenceType
    {
        Roles
    }

    public interface IDiscountSystemAdapter : IDiscountSystemHelpProvider
    {
        void SubscribeToDiscountTypeListUpdate(Component component, EventHandler eventHandler);
        void SubscribeToDiscountPeriodListUpdate(Component component, EventHandler eventHandler);
        IList<DiscountTypeNative> GetDiscountTypes(Boolean showDeactivated);
        IList<DiscountPeriodNative> GetDiscountPeriodList();
        IList<RemovalTypeNative> GetRemovalTypeList(Boolean includeDeleted);
        Boolean AddDiscountType(DiscountTypeNative nativeDiscountType, out String errorMsg);
        Boolean UpdateDiscountType(DiscountTypeNative nativeDiscountType, out String errorMsg);
        Boolean DeleteDiscountType(DiscountTypeNative nativeDiscountType, out String errorMsg);
        Boolean RestoreDiscountType(DiscountTypeNative nativeDiscountType, out String errorMsg);
        /// <summary>
        /// The result can be null, as the attribute marks, so callers must check it before use.
        /// </summary>
        [CanBeNull]
        DiscountCardTypeNative CreateNewMidaRex1Discount(String name, String shortName);
        void UpdateSystemDiscount(DiscountTypeNative existingDiscount, String name, String shortName);
        /// <summary>
        /// The list is untyped, so its element type depends on referenceType and callers must cast.
        /// </summary>
        System.Collections.IList GetReference(DiscountReferenceType referenceType);
        IList<PaymentTypeNative> GetAllPaymentTypes(Boolean showDeactivated);
        HashSet<PaymentTypeDiscountTypePair> GetUnboundConstraints(Boolean showDeactivated);
        void SetConstraint(PaymentTypeNative paymentType, DiscountTypeNative discountType, Boolean unbound);
        IList<PercentDiscountInCategory> GetDiscountInCategories();
        IList<DiscountPlace> GetDiscountPlaces();
    }
}
