/*
 * Wraps four remote methods of the "users" service that create, update, mark deleted and restore
 * discount cards. The constructor builds one caller per method with its argument name and type.
 * Each public method hands its argument to the matching caller and returns the typed call object
 * that caller creates.
 */
using System.Collections.Generic;
using Brarovo.Framework.Rpc;
using Brarovo.Framework.Rpc.Caller;

namespace Brarovo.Data
{
    /// <summary>
    /// Сервис сервера "users": пользователи и их дисконтные карты
    /// </summary>
    public class UsersService
    {
        private readonly RemoteMethodCaller createDiscountCardCaller;

        private readonly RemoteMethodCaller updateDiscountCardCaller;

        private readonly RemoteMethodCaller deleteDiscountCardsCaller;

        private readonly RemoteMethodCaller undeleteDiscountCardCaller;

        /// <summary>
        /// Internal, so instances come only from inside this assembly; all four callers are set up
        /// here once and reused for every call.
        /// </summary>
        internal UsersService()
        {
            createDiscountCardCaller = new RemoteMethodCaller("users", "createDiscountCard");
            // The registered type is the ByValue<DiscountCard> wrapper, matching what
            // CreateDiscountCard passes. Update is registered the same way, while undelete expects
            // a bare DiscountCard.
            createDiscountCardCaller.AddArg("discountCard", typeof(ByValue<DiscountCard>));
            updateDiscountCardCaller = new RemoteMethodCaller("users", "updateDiscountCard");
            updateDiscountCardCaller.AddArg("discountCard", typeof(ByValue<DiscountCard>));
            deleteDiscountCardsCaller = new RemoteMethodCaller("users", "deleteDiscountCards");
            // Registered as a list so that one call can mark many cards deleted.
            deleteDiscountCardsCaller.AddArg("discountCards", typeof(List<DiscountCard>));
            undeleteDiscountCardCaller = new RemoteMethodCaller("users", "undeleteDiscountCard");
            undeleteDiscountCardCaller.AddArg("discountCard", typeof(DiscountCard));
        }

        /// <summary>
        /// Создать дисконтную карту; результат - сохранённая карта
        /// </summary>
        public IServiceMethodCall<DiscountCard> CreateDiscountCard(ByValue<DiscountCard> discountCard)
        {
            return createDiscountCardCaller.CreateCall<DiscountCard>(discountCard);
        }

        /// <summary>
        /// Сохранить изменения дисконтной карты; результат - сохранённая карта
        /// </summary>
        public IServiceMethodCall<DiscountCard> UpdateDiscountCard(ByValue<DiscountCard> discountCard)
        {
            return updateDiscountCardCaller.CreateCall<DiscountCard>(discountCard);
        }

        /// <summary>
        /// Пометить дисконтные карты удалёнными
        /// </summary>
        public IServiceMethodCall<object> DeleteDiscountCards(List<DiscountCard> discountCards)
        {
            return deleteDiscountCardsCaller.CreateCall<object>(discountCards);
        }

        /// <summary>
        /// Пометить дисконтную карту удалённой
        /// </summary>
        public IServiceMethodCall<object> DeleteDiscountCard(DiscountCard discountCard)
        {
            // There is no single-card delete caller, so one card is wrapped in a one-element list
            // and sent through deleteDiscountCards.
            return DeleteDiscountCards(new List<DiscountCard> { discountCard });
        }

        /// <summary>
        /// Восстановить удалённую дисконтную карту
        /// </summary>
        public IServiceMethodCall<object> UndeleteDiscountCard(DiscountCard discountCard)
        {
            return undeleteDiscountCardCaller.CreateCall<object>(discountCard);
        }
    }
}
