/*
 * Connects the discount-system plugin's UI to the back end. Reads go through the
 * EntityManager.INSTANCE entity cache and come back as "Native" objects built by the converters.
 * Writes convert native objects back to entities and send them to
 * ServiceClientFactory.DiscountService, with each call wrapped in an AsyncCallHelper. A discount
 * type's period is written in a set order: it is added or updated before the type, deleted after
 * the type, and restored before the type. Entity-change listeners registered per component raise
 * two list-update events, so the UI can re-query after the server changes data.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using Common;
using Brarovo.BackApi.Core;
using Brarovo.BackApi.Core.Plugin;
using Brarovo.Data;
using Brarovo.Plugin.DiscountSystem;
using Brarovo.PluginAdapter.DiscountSystem.Properties;
using Brarovo.UI.Common;
using Brarovo.UI.Common.Entities;
using Brarovo.UI.Common.UserNotification;
using Brarovo.Framework.Common;
using Brarovo.Framework.Data;
using Brarovo.Framework.Plugin;
using Brarovo.Framework.UI.Common;

namespace Brarovo.PluginAdapter.DiscountSystem
{
    /// <summary>
    /// Exposes discount-type and discount-period operations, payment-type constraints and role
    /// reference data, plus the plugin's menu entry and help index. It holds no cached data: the
    /// only state is the two update-event delegates.
    /// </summary>
    public class RMSDiscountSystemAdapter : IDiscountSystemAdapter, IDiscountSystemHelpProvider, INavBarPluginAdapter, IPluginAdapter
    {
        #region Private Member Variables

        /// <summary>
        /// Multicast delegates that collect the handlers passed to the Subscribe methods. Handlers
        /// are only ever added here, so subscribing the same handler twice makes it run twice for
        /// each server change.
        /// </summary>
        private EventHandler discountTypeListUpdateEvent;
        private EventHandler discountPeriodListUpdateEvent;
        #endregion

        #region IDiscountSystemAdapter events

        /// <summary>
        /// Each call adds the handler and also registers OnUpdateDiscountFromServer as a
        /// DiscountType entity listener tied to the given component. Any DiscountType change then
        /// raises the shared event for every handler collected so far, not only this caller's.
        /// </summary>
        public void SubscribeToDiscountTypeListUpdate(System.ComponentModel.Component component,
            EventHandler eventHandler)
        {
            this.discountTypeListUpdateEvent += eventHandler;
            EntityEventHelper.SubscribeEntityListener<DiscountType>(component, OnUpdateDiscountFromServer);

        }

        /// <summary>
        /// Works like SubscribeToDiscountTypeListUpdate, but for DiscountPeriod entities and the
        /// period event.
        /// </summary>
        public void SubscribeToDiscountPeriodListUpdate(System.ComponentModel.Component component,
            EventHandler eventHandler)
        {
            this.discountPeriodListUpdateEvent += eventHandler;
            EntityEventHelper.SubscribeEntityListener<DiscountPeriod>(component, OnUpdatePeriodFromServer);
        }
        #endregion

        #region IDiscountSystemAdapter Members

        /// <summary>
        /// With showDeactivated true, deleted types are included as well (GetAll); otherwise only
        /// undeleted ones are read.
        /// </summary>
        public IList<DiscountTypeNative> GetDiscountTypes(bool showDeactivated)
        {
            #region Server side

            IEnumerable<DiscountType> informationAboutServerDiscountType =
                showDeactivated ? EntityManager.INSTANCE.GetAll<DiscountType>() : EntityManager.INSTANCE.GetAllNotDeleted<DiscountType>();

            // Drops the predefined card type whose Id is
            // PredefinedGuids.DISCOUNT_CARD_TYPE_BRARATRO_NET, then drops any entry the converter
            // returned as null. The result may therefore be shorter than the entity list.
            return informationAboutServerDiscountType.Where(discountType=>discountType.Id.NotIn(PredefinedGuids.DISCOUNT_CARD_TYPE_BRARATRO_NET.Id.Value))
                .Select(DiscountConverter.DiscountDataToNative).Where(discountTypeNative => discountTypeNative != null).ToList();
            #endregion
        }

        /// <summary>
        /// The flag has the opposite meaning to showDeactivated: true returns only undeleted
        /// removal types.
        /// </summary>
        public IList<RemovalTypeNative> GetRemovalTypeList(bool notDeleted)
        {
            var removalTypes = notDeleted
                ? EntityManager.INSTANCE.GetAllNotDeleted<RemovalType>()
                : EntityManager.INSTANCE.GetAll<RemovalType>();
            // The null-conditional makes the method return null, not an empty list, when the
            // entity manager yields null.
            return removalTypes?.Select(DiscountConverter.RemovalTypeToNative).ToList();
        }

        /// <summary>
        /// Returns true on success. It returns false with errorMsg set only when the service result
        /// reports Success false, whether for the period or for the type.
        /// </summary>
        public bool AddDiscountType(DiscountTypeNative nativeDiscountType, out string errorMsg)
        {
            // The period is sent first, and only for period-restricted types. If it fails, the
            // method returns with the period's message and the type is never sent.
            if (nativeDiscountType.ApplyOnlyInPeriod && nativeDiscountType.DiscountPeriod != null)
                if (!AddDiscountPeriod(nativeDiscountType.DiscountPeriod, out errorMsg))
                    return false;
            
            errorMsg = "";
            DiscountType discountType = DiscountConverter.DiscountDataFromNative(nativeDiscountType);

            AsyncCallHelper<DiscountServiceResult> acHelper = new AsyncCallHelper<DiscountServiceResult>
                                                                  {
                                                                      Message =
                                                                          Resources.AddDiscountMessage,
                                                                      ErrorMessage =
                                                                          Resources.AddDiscountErrorMessage,
                                                                      CancelMessage =
                                                                          Resources.AddDiscountCancelMessage
                                                                  };

            // When acHelper.Call returns false, the method still returns true with errorMsg empty.
            // Only a returned DiscountServiceResult with Success false produces false.
            var result = ServiceClientFactory.DiscountService.AddDiscountType(new ByValue<DiscountType>(discountType));
            if (!acHelper.Call(result))
                return true;

            DiscountServiceResult resultValue = acHelper.Value;
            if (resultValue.Success)
                return true;

            errorMsg = resultValue.Message;
            return false;
        }

        /// <summary>
        /// Same flow as AddDiscountType, but the period goes through CreateOrUpdateDiscountPeriod.
        /// A period that does not yet exist on the server is therefore created rather than
        /// rejected.
        /// </summary>
        public bool UpdateDiscountType(DiscountTypeNative nativeDiscountType, out string errorMsg)
        {
            if (nativeDiscountType.ApplyOnlyInPeriod && nativeDiscountType.DiscountPeriod != null)
                if (!UpdateDiscountPeriod(nativeDiscountType.DiscountPeriod, out errorMsg))
                    return false;

            errorMsg = "";
            DiscountType discountType = DiscountConverter.DiscountDataFromNative(nativeDiscountType);

            AsyncCallHelper<DiscountServiceResult> acHelper = new AsyncCallHelper<DiscountServiceResult>
            {
                Message = Resources.UpdateDiscountMessage,
                ErrorMessage = Resources.UpdateDiscountErrorMessage,
                CancelMessage = Resources.UpdateDiscountCancelMessage
            };

            var result = ServiceClientFactory.DiscountService.UpdateDiscountType(new ByValue<DiscountType>(discountType));
            if (!acHelper.Call(result))
                return true;

            DiscountServiceResult resultValue = acHelper.Value;
            if (resultValue.Success)
                return true;

            errorMsg = resultValue.Message;
            return false;
        }

        /// <summary>
        /// The removal is sent by Id alone. Success means Call returned false or the service
        /// returned true.
        /// </summary>
        public bool DeleteDiscountType(DiscountTypeNative nativeDiscountType, out string errorMsg)
        {
            errorMsg = "";
            DiscountType discountType = DiscountConverter.DiscountDataFromNative(nativeDiscountType);
            AsyncCallHelper<bool> acHelper = new AsyncCallHelper<bool>
                                                 {
                                                     Message = Resources.DeleteDiscountMessage,
                                                     ErrorMessage =
                                                         Resources.DeleteDiscountErrorMessage,
                                                     CancelMessage =
                                                         Resources.DeleteDiscountCancelMessage
                                                 };

            var result = ServiceClientFactory.DiscountService.RemoveDiscountType(nativeDiscountType.Id);
            var retVal = !acHelper.Call(result) || acHelper.Value;
            // The period is deleted only after the type removal counts as successful, and whether
            // or not ApplyOnlyInPeriod is set. Example: the type removal succeeds but the period
            // removal reports false, so the method returns false even though the type was already
            // removed.
            if (retVal && nativeDiscountType.DiscountPeriod !=null)
                if (!DeleteDiscountPeriod(nativeDiscountType.DiscountPeriod, out errorMsg))
                    return false;
            
            return retVal;
        }

        /// <summary>
        /// Unlike delete, the period is restored before the type. If the period restore fails, the
        /// type restore is never attempted.
        /// </summary>
        public bool RestoreDiscountType(DiscountTypeNative nativeDiscountType, out string errorMsg)
        {

            if (nativeDiscountType.DiscountPeriod != null)
                if (!RestoreDiscountPeriod(nativeDiscountType.DiscountPeriod, out errorMsg))
                    return false;
            
            errorMsg = "";
            DiscountType discountType = DiscountConverter.DiscountDataFromNative(nativeDiscountType);
            AsyncCallHelper<bool> acHelper = new AsyncCallHelper<bool>
                                                 {
                                                     Message = Resources.RestoreDiscountMessage,
                                                     ErrorMessage = Resources.RestoreDiscountErrorMessage,
                                                     CancelMessage = Resources.RestoreDiscountCancelMessage
                                                 };

            var result = ServiceClientFactory.DiscountService.RestoreDiscountType(nativeDiscountType.Id);
            // Returns true when Call returns false or when the service returns true. errorMsg
            // stays empty on every path of this method.
            return !acHelper.Call(result) || acHelper.Value;
        }

        /// <summary>
        /// Returns null when acHelper.Call returns false. Otherwise the DiscountCardType returned
        /// by the service is converted and cast to DiscountCardTypeNative, so the converter must
        /// produce that subtype for this entity.
        /// </summary>
        public DiscountCardTypeNative CreateNewMidaRex1Discount(string name, string shortName)
        {
            AsyncCallHelper<DiscountCardType> acHelper = new AsyncCallHelper<DiscountCardType>(MainFormInstance.MainForm);
            var result = ServiceClientFactory.DiscountService.CreateMidaRexDiscount(name, shortName);
            return acHelper.Call(result) ? (DiscountCardTypeNative)DiscountConverter.DiscountDataToNative(acHelper.Value) : null;
        }

        /// <summary>
        /// Only the name and short name change. The entity is re-read from the cache by Id, so any
        /// other edits on existingDiscount are not sent.
        /// </summary>
        public void UpdateSystemDiscount(DiscountTypeNative existingDiscount, string name, string shortName)
        {
            var discountType = EntityManager.INSTANCE.Get<DiscountType>(existingDiscount.Id);
            discountType.NameLocal = name;
            discountType.ShortName = new LocalizableValue(shortName);
            
            var acHelper = new AsyncCallHelper<DiscountServiceResult>(MainFormInstance.MainForm);
            var result = ServiceClientFactory.DiscountService.UpdateDiscountType(new ByValue<DiscountType>(discountType));
            // The call result is discarded, and the method reports nothing back to its caller.
            acHelper.Call(result);
        }

        #endregion

        #region IDiscountSystemAdapter DiscountPeriod Methods

        /// <summary>
        /// Always includes deleted periods, because there is no filter flag here.
        /// </summary>
        public IList<DiscountPeriodNative> GetDiscountPeriodList()
        {
            var allPeriods = EntityManager.INSTANCE.GetAll<DiscountPeriod>();
            return allPeriods.Select(DiscountConverter.PeriodDataToNative).ToList();
        }

        /// <summary>
        /// The argument is typed object and cast to DiscountPeriodNative, so any other type throws
        /// InvalidCastException. Callers pass DiscountTypeNative.DiscountPeriod.
        /// </summary>
        private bool AddDiscountPeriod(object nativeDiscountPeriod,
            out string errorMsg)
        {
            errorMsg = "";
            DiscountPeriod discountPeriod =
                DiscountConverter.PeriodDataFromNative((DiscountPeriodNative)nativeDiscountPeriod);

            AsyncCallHelper<DiscountServiceResult> acHelper = new AsyncCallHelper<DiscountServiceResult>
            {
                Message = Resources.AddDiscountPeriodMessage,
                ErrorMessage =  Resources.AddDiscountPeriodErrorMessage,
                CancelMessage = Resources.AddDiscountPeriodCancelMessage
            };

            var result = ServiceClientFactory.DiscountService.AddDiscountPeriod(new ByValue<DiscountPeriod>(discountPeriod));
            // Same result rule as the type methods: a false return from Call still yields true,
            // and only Success false yields false with the service message.
            if (!acHelper.Call(result))
                return true;

            DiscountServiceResult resultValue = acHelper.Value;
            if (resultValue.Success)
                return true;

            errorMsg = resultValue.Message;
            return false;
        }



        /// <summary>
        /// Uses CreateOrUpdateDiscountPeriod rather than an update-only call, so it also serves
        /// period-restricted types whose period was never added.
        /// </summary>
        private bool UpdateDiscountPeriod(object nativeDiscountPeriod, out string errorMsg)
        {
            errorMsg = "";
            DiscountPeriod discountPeriod =
                DiscountConverter.PeriodDataFromNative((DiscountPeriodNative)nativeDiscountPeriod);
            AsyncCallHelper<DiscountServiceResult> acHelper = new AsyncCallHelper<DiscountServiceResult>
                                                                  {
                                                                      Message = Resources.UpdateDiscountPeriodMessage,
                                                                      ErrorMessage =
                                                                          Resources.UpdateDiscountPeriodErrorMessage,
                                                                      CancelMessage =
                                                                          Resources.UpdateDiscountPeriodCancelMessage
                                                                  };

            var result =
                ServiceClientFactory.DiscountService.CreateOrUpdateDiscountPeriod(new ByValue<DiscountPeriod>(
                                                                                      discountPeriod));
            if (!acHelper.Call(result))
                return true;

            DiscountServiceResult resultValue = acHelper.Value;
            if (resultValue.Success)
                return true;
            
            errorMsg = resultValue.Message;
            return false;
        }

        /// <summary>
        /// The native period is converted only to get its Id for RemoveDiscountPeriod. errorMsg is
        /// never set to a non-empty value here.
        /// </summary>
        private bool DeleteDiscountPeriod(object nativeDiscountPeriod, out string errorMsg)
        {
            errorMsg = "";
            DiscountPeriod discountPeriod =
                DiscountConverter.PeriodDataFromNative((DiscountPeriodNative)nativeDiscountPeriod);


            AsyncCallHelper<bool> acHelper = new AsyncCallHelper<bool>
                                                 {
                                                     Message = Resources.DeleteDiscountPeriodMessage,
                                                     ErrorMessage = Resources.DeleteDiscountPeriodErrorMessage,
                                                     CancelMessage =
                                                         Resources.DeleteDiscountPeriodCancelMessage
                                                 };

            var result =
                ServiceClientFactory.DiscountService.RemoveDiscountPeriod(discountPeriod.Id);
            return !acHelper.Call(result) || acHelper.Value;
        }


        /// <summary>
        /// Public, unlike the other period writers. It reads the Id through the converted entity
        /// and returns true when Call returns false or when the service returns true.
        /// </summary>
        public bool RestoreDiscountPeriod(object nativeDiscountPeriod, out string errorMsg)
        {
            errorMsg = "";
            DiscountPeriod discountPeriod =
                DiscountConverter.PeriodDataFromNative((DiscountPeriodNative)nativeDiscountPeriod);

            AsyncCallHelper<bool> acHelper = new AsyncCallHelper<bool>
                                                 {
                                                     Message = Resources.RestoreDiscountPeriodMessage,
                                                     ErrorMessage =
                                                         Resources.RestoreDiscountPeriodErrorMessage,
                                                     CancelMessage =
                                                         Resources.RestoreDiscountPeriodCancelMessage
                                                 };

            var result = ServiceClientFactory.DiscountService.RestoreDiscountPeriod(discountPeriod.Id);
            return !acHelper.Call(result) || acHelper.Value;
        }

        #endregion

        #region Reference Data

        /// <summary>
        /// Returns an untyped list for UI binding. Only DiscountReferenceType.Roles is handled, and
        /// any other value returns null rather than an empty list.
        /// </summary>
        public System.Collections.IList GetReference(DiscountReferenceType referenceType)
        {
            System.Collections.IList result = null;
            switch (referenceType)
            {
                case DiscountReferenceType.Roles:
                    IList<Role> roles = EntityManager.INSTANCE.GetAll<Role>();
                    result = new List<object>();
                    foreach (Role role in roles)
                    {
                        // Each role is reduced to its Id, local name and Administrator flag.
                        // Example: three roles in the cache give a list of three RoleIdentifier
                        // objects, in cache order.
                        result.Add(new RoleIdentifier(role.Id, role.NameLocal, role.Administrator));
                    }
                    break;
            }
            return result;
        }

        #endregion

        #region Privat Methods
        /// <summary>
        /// Both the changed entity and the event type are ignored. Subscribers get only
        /// EventArgs.Empty and must re-read the whole list.
        /// </summary>
        private void OnUpdateDiscountFromServer(object discountFromServer, EntityEventType eventType)
        {
            // The null check avoids a NullReferenceException when a listener fires before any
            // handler has been added.
            if (null != discountTypeListUpdateEvent)
                discountTypeListUpdateEvent(this, EventArgs.Empty);
        }
        /// <summary>
        /// Period counterpart of OnUpdateDiscountFromServer, with the same behaviour.
        /// </summary>
        private void OnUpdatePeriodFromServer(object discountFromServer, EntityEventType eventType)
        {
            if (null != discountPeriodListUpdateEvent)
                discountPeriodListUpdateEvent(this, EventArgs.Empty);
        }
        #endregion

        #region PaymentTypeDiscountConstraint methods
        public IList<PaymentTypeNative> GetAllPaymentTypes(bool showDeactivated)
        {
            // Each PaymentType is mapped by PaymentTypeConverter.Convert, with deleted ones
            // included only when showDeactivated is true.
            var paymentTypes = showDeactivated ? EntityManager.INSTANCE.GetAll<PaymentType>() : EntityManager.INSTANCE.GetAllNotDeleted<PaymentType>();
            return paymentTypes.Select(PaymentTypeConverter.Convert).ToList();
        }

        /// <summary>
        /// Returns only the constraints flagged Unbound, each as a pair of converted payment type
        /// and discount type.
        /// </summary>
        public HashSet<PaymentTypeDiscountTypePair> GetUnboundConstraints(bool showDeactivated)
        {
            var constraints = showDeactivated ? EntityManager.INSTANCE.GetAll<PaymentTypeDiscountConstraint>() : EntityManager.INSTANCE.GetAllNotDeleted<PaymentTypeDiscountConstraint>();

            // Collecting into a HashSet means that pairs which compare equal appear only once.
            return constraints.Where(constraint => constraint.Unbound).ToHashSet(constraint => new PaymentTypeDiscountTypePair()
            {
                PaymentType = PaymentTypeConverter.Convert(constraint.PaymentType),
                DiscountType = DiscountConverter.DiscountDataToNative(constraint.DiscountType)
            });
        }

        /// <summary>
        /// Both Ids must resolve in the entity cache to the expected entity types. If either lookup
        /// fails or returns another type, the method returns without calling the server.
        /// </summary>
        public void SetConstraint(PaymentTypeNative paymentType, DiscountTypeNative discountType, bool unbound)
        {
            var paymentTypeData = EntityManager.INSTANCE.Get(paymentType.Id) as PaymentType;
            if (paymentTypeData == null)
            {
                return;
            }
            var discountTypeData = EntityManager.INSTANCE.Get(discountType.Id) as DiscountType;
            if (discountTypeData == null)
            {
                return;
            }

            // A new parameterless helper is used for each call, and its result is ignored, so the
            // caller gets no feedback.
            new AsyncCallHelper().Call(ServiceClientFactory.PaymentConstraintsManager.SetConstraint(paymentTypeData, discountTypeData, unbound));
        }
        #endregion

        #region IDiscountSystemAdapter Members

        /// <summary>
        /// The converter is given null here, so whatever list comes back is decided entirely by
        /// DiscountInCategoryConverter.
        /// </summary>
        public IList<PercentDiscountInCategory> GetDiscountInCategories()
        {
            return DiscountInCategoryConverter.DiscountInCategoryDataToNative(null);

        }

        #endregion

        #region IDiscountSystemAdapter Members

        /// <summary>
        /// As with categories, null is passed and the list returned depends entirely on
        /// DiscountPlacesConverter.
        /// </summary>
        public IList<DiscountPlace> GetDiscountPlaces()
        {
            return DiscountPlacesConverter.DiscountPlacesToNative(null);
        }

        #endregion

        #region IDiscountSystemHelpProvider Members

        /// <summary>
        /// A fixed index, identical on every read.
        /// </summary>
        public int GetDiscountSystemControlTabHelpIndex
        {
            get { return 503; }
        }

        #endregion

        #region IPluginAdapter Members

        /// <summary>
        /// The adapter accepts only DiscountSystemPlugin instances.
        /// </summary>
        public bool IsSupportedPlugin(IPlugin plugin)
        {
            return plugin is DiscountSystemPlugin;
        }

        /// <summary>
        /// Nothing is set up on activation. Listeners are registered only through the Subscribe
        /// methods.
        /// </summary>
        public void Activate(IPlugin plugin)
        {
        }

        /// <summary>
        /// Nothing is released on deactivation, so delegates added through the Subscribe methods
        /// stay attached.
        /// </summary>
        public void Deactivate()
        {
        }

        public MenuGroup MenuGroup
        {
            get
            {
                // A fresh group and a fresh DiscountSystemControlTab are built on each read of the
                // property, so callers that read it twice get separate tab instances.
                return new MenuPermGroup(Resources.RMSDiscountSystemAdapterMenuGroupDiscountSystem,
                    new BaseMenuItem[]
                    {
                        new MenuPermItem(
                            new DiscountSystemControlTab(Resources.RMSDiscountSystemAdapterMenuItemDiscounts),
                            null, null, MenuPermItem.ItemShowMode.Default, null)
                    },
                    "DiscountSystem");
            }
        }

        #endregion
    }
}
