/*
 * Wraps the methods of the "discounts" server service: the constructor builds one
 * RemoteMethodCaller per remote method and registers its argument names and types. Each public
 * method passes its arguments to that caller's CreateCall and returns the resulting
 * IServiceMethodCall. The call is typed to the server's answer: DiscountServiceResult for saves,
 * bool for remove and restore, and DiscountCardType for CreateMidaRexDiscount. The constructor is
 * internal, so instances can only be created inside this assembly.
 */
using System;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "discounts": типы скидок и их периоды действия
    /// </summary>
    public class DiscountService
    {
        /// <summary>
        /// The callers are created once in the constructor and reused for every call, so all calls
        /// to the same remote method share one configured caller.
        /// </summary>
        private readonly RemoteMethodCaller addDiscountTypeCaller;

        private readonly RemoteMethodCaller updateDiscountTypeCaller;

        private readonly RemoteMethodCaller removeDiscountTypeCaller;

        private readonly RemoteMethodCaller restoreDiscountTypeCaller;

        private readonly RemoteMethodCaller addDiscountPeriodCaller;

        private readonly RemoteMethodCaller createOrUpdateDiscountPeriodCaller;

        private readonly RemoteMethodCaller removeDiscountPeriodCaller;

        private readonly RemoteMethodCaller restoreDiscountPeriodCaller;

        private readonly RemoteMethodCaller createMidaRexDiscountCaller;

        /// <summary>
        /// Registers each remote method with its argument names and types; every public method
        /// below passes its values in the same order as the AddArg calls here, so adding or
        /// reordering an argument means changing both places.
        /// </summary>
        internal DiscountService()
        {
            addDiscountTypeCaller = new RemoteMethodCaller("discounts", "addDiscountType");
            // Whole entities are sent wrapped in ByValue, while the remove and restore methods
            // send only the Guid id.
            addDiscountTypeCaller.AddArg("discountType", typeof(ByValue<DiscountType>));
            updateDiscountTypeCaller = new RemoteMethodCaller("discounts", "updateDiscountType");
            updateDiscountTypeCaller.AddArg("discountType", typeof(ByValue<DiscountType>));
            removeDiscountTypeCaller = new RemoteMethodCaller("discounts", "removeDiscountType");
            removeDiscountTypeCaller.AddArg("discountTypeId", typeof(Guid));
            restoreDiscountTypeCaller = new RemoteMethodCaller("discounts", "restoreDiscountType");
            restoreDiscountTypeCaller.AddArg("discountTypeId", typeof(Guid));
            addDiscountPeriodCaller = new RemoteMethodCaller("discounts", "addDiscountPeriod");
            addDiscountPeriodCaller.AddArg("discountPeriod", typeof(ByValue<DiscountPeriod>));
            // Periods use a single create-or-update remote method, while discount types have
            // separate add and update methods.
            createOrUpdateDiscountPeriodCaller = new RemoteMethodCaller("discounts", "createOrUpdateDiscountPeriod");
            createOrUpdateDiscountPeriodCaller.AddArg("discountPeriod", typeof(ByValue<DiscountPeriod>));
            removeDiscountPeriodCaller = new RemoteMethodCaller("discounts", "removeDiscountPeriod");
            removeDiscountPeriodCaller.AddArg("discountPeriodId", typeof(Guid));
            restoreDiscountPeriodCaller = new RemoteMethodCaller("discounts", "restoreDiscountPeriod");
            restoreDiscountPeriodCaller.AddArg("discountPeriodId", typeof(Guid));
            // This is the only method here that takes plain strings rather than an entity or an
            // id.
            createMidaRexDiscountCaller = new RemoteMethodCaller("discounts", "createMidaRexDiscount");
            createMidaRexDiscountCaller.AddArg("name", typeof(string));
            // shortName is registered second, matching the order of the arguments to
            // CreateMidaRexDiscount.
            createMidaRexDiscountCaller.AddArg("shortName", typeof(string));
        }

        /// <summary>Добавить тип скидки</summary>
        public IServiceMethodCall<DiscountServiceResult> AddDiscountType(ByValue<DiscountType> discountType)
        {
            // The server answers with a DiscountServiceResult, so a refused save arrives as
            // Success false with a Message rather than as a bool.
            return addDiscountTypeCaller.CreateCall<DiscountServiceResult>(discountType);
        }

        /// <summary>Сохранить изменённый тип скидки</summary>
        public IServiceMethodCall<DiscountServiceResult> UpdateDiscountType(ByValue<DiscountType> discountType)
        {
            return updateDiscountTypeCaller.CreateCall<DiscountServiceResult>(discountType);
        }

        /// <summary>Удалить тип скидки (он остаётся помеченным удалённым); false - удалять нечего</summary>
        public IServiceMethodCall<bool> RemoveDiscountType(Guid discountTypeId)
        {
            // Only the id travels; the server looks up the discount type itself.
            return removeDiscountTypeCaller.CreateCall<bool>(discountTypeId);
        }

        /// <summary>Восстановить удалённый тип скидки; false - восстанавливать нечего</summary>
        public IServiceMethodCall<bool> RestoreDiscountType(Guid discountTypeId)
        {
            return restoreDiscountTypeCaller.CreateCall<bool>(discountTypeId);
        }

        /// <summary>Добавить период действия скидки</summary>
        public IServiceMethodCall<DiscountServiceResult> AddDiscountPeriod(ByValue<DiscountPeriod> discountPeriod)
        {
            // Uses the add-only remote method; use CreateOrUpdateDiscountPeriod when the period
            // may already exist.
            return addDiscountPeriodCaller.CreateCall<DiscountServiceResult>(discountPeriod);
        }

        /// <summary>Сохранить период действия скидки (новый или изменённый)</summary>
        public IServiceMethodCall<DiscountServiceResult> CreateOrUpdateDiscountPeriod(ByValue<DiscountPeriod> discountPeriod)
        {
            return createOrUpdateDiscountPeriodCaller.CreateCall<DiscountServiceResult>(discountPeriod);
        }

        /// <summary>Удалить период действия скидки; false - удалять нечего</summary>
        public IServiceMethodCall<bool> RemoveDiscountPeriod(Guid discountPeriodId)
        {
            return removeDiscountPeriodCaller.CreateCall<bool>(discountPeriodId);
        }

        /// <summary>Восстановить период действия скидки; false - восстанавливать нечего</summary>
        public IServiceMethodCall<bool> RestoreDiscountPeriod(Guid discountPeriodId)
        {
            return restoreDiscountPeriodCaller.CreateCall<bool>(discountPeriodId);
        }

        /// <summary>Создать системную скидку программы лояльности MidaRex1</summary>
        public IServiceMethodCall<DiscountCardType> CreateMidaRexDiscount(string name, string shortName)
        {
            // Unlike the other saves, the answer is the created DiscountCardType itself, not a
            // DiscountServiceResult.
            return createMidaRexDiscountCaller.CreateCall<DiscountCardType>(name, shortName);
        }
    }
}
