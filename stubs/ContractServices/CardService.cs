// Stand-in for the jalneLio card (loyalty) cloud service behind the contract IJalneLioService (015), a server that
// can't be had. It keeps organizations' guests, their cards and bonus balances in memory: cards are issued by
// ImportGuestsByCard, a guest is authorized by card, phone or id, pays with bonuses and reads the balance back.
// An unknown guest or a payment above the balance is answered with the contract's FaultException<JalneLioServiceFault>.
// Operations that no caller here uses are not served.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.ServiceModel;
using jalneLio.Service.Contracts.Front;
using jalneLio.Service.Contracts.Front.Data;
using jalneLio.Service.Contracts.Front.Data.Guests;
using jalneLio.Service.Contracts.Front.Data.PromoActions;
using jalneLio.Service.Contracts.Front.Exceptions;

namespace ContractServices
{
    /// <summary>
    /// Сервис карт jalneLio в памяти: гости организаций, их карты и бонусные счета
    /// </summary>
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Single)]
    public sealed class CardService : IJalneLioService
    {
        private sealed class Guest
        {
            public Guid Id;
            public Guid WalletId;
            public string OrganizationId;
            public string Phone;
            public string CardNumber;
            public string CardTrack;
            public decimal Balance;
        }

        /// <summary>
        /// Guests, cards and bonus balances live only in this list, so they are gone when the
        /// process ends, unlike the cloud card service, which keeps them between runs.
        /// </summary>
        private readonly List<Guest> guests = new List<Guest>();
        private readonly Wallet bonusWallet = new Wallet { Id = Guid.NewGuid(), Name = "Bonuses", IsActive = true };

        /// <summary>
        /// Выдает карты гостям организации: новая карта - новый гость с начальным балансом
        /// </summary>
        public JalneLioImportGuestResult ImportGuestsByCard(string organizationId, List<JalneLioImportGuestInfo> guestInfos)
        {
            var result = new JalneLioImportGuestResult { Count = guestInfos.Count };
            foreach (var info in guestInfos)
            {
                if (string.IsNullOrEmpty(info.MagnetCardNumber) && string.IsNullOrEmpty(info.MagnetCardTrack))
                {
                    result.Errors++;
                }
                else if (guests.Any(g => g.OrganizationId == organizationId && g.CardNumber == info.MagnetCardNumber && g.CardTrack == info.MagnetCardTrack))
                {
                    result.Exists++;
                }
                else
                {
                    guests.Add(new Guest
                    {
                        Id = Guid.NewGuid(),
                        WalletId = Guid.NewGuid(),
                        OrganizationId = organizationId,
                        Phone = info.PhoneNumber,
                        CardNumber = info.MagnetCardNumber,
                        CardTrack = info.MagnetCardTrack,
                        Balance = info.Balance ?? 0m
                    });
                    result.Imported++;
                }
            }
            return result;
        }

        public JalneLioCardInfo AuthorizeUserFromTerminal(string externalId, UserSearchScope userSearchScope, string organizationExternalId, Guid terminalId, string operatorName)
        {
            var guest = Find(externalId, userSearchScope, organizationExternalId);
            return new JalneLioCardInfo
            {
                CardExternalId = guest.CardNumber,
                CardExternalIdType = JalneLioExternalIdType.MagnetCard,
                CurrentBalance = guest.Balance,
                OrganizationExternalId = guest.OrganizationId
            };
        }

        /// <summary>
        /// Оплата бонусами: списывает сумму со счета гостя, если ее хватает
        /// </summary>
        public JalneLioOperationResult Pay(JalneLioRequestInfo requestInfo)
        {
            var scope = (UserSearchScope)Enum.Parse(typeof(UserSearchScope), requestInfo.CardExternalIdType.ToString());
            var guest = Find(requestInfo.CardExternalId, scope, requestInfo.OrganizationExternalId);
            if (requestInfo.Sum > guest.Balance)
            {
                throw Fault(JalneLioFaultReason.NotEnoughBalance, string.Format("Not enough bonuses on {0}: balance {1}, payment {2}",
                    requestInfo.CardExternalId.Mask(), guest.Balance, requestInfo.Sum));
            }
            guest.Balance -= requestInfo.Sum;
            return new JalneLioOperationResult { OperationId = Guid.NewGuid(), Sum = requestInfo.Sum };
        }

        public UserWallet[] GetUserWallets(string externalId, UserSearchScope userSearchScope, string organizationExternalId)
        {
            var guest = Find(externalId, userSearchScope, organizationExternalId);
            return new[] { new UserWallet { Id = guest.WalletId, Wallet = bonusWallet, Balance = guest.Balance } };
        }

        private Guest Find(string externalId, UserSearchScope scope, string organizationId)
        {
            var guest = guests.FirstOrDefault(g => g.OrganizationId == organizationId
                && ((scope.HasFlag(UserSearchScope.MagnetCard) && (g.CardNumber == externalId || g.CardTrack == externalId))
                    || (scope.HasFlag(UserSearchScope.Phone) && g.Phone == externalId)
                    || (scope.HasFlag(UserSearchScope.Id) && g.Id.ToString() == externalId)));
            if (guest == null)
            {
                throw Fault(JalneLioFaultReason.GuestNotFound, string.Format("No guest with {0} {1} in organization {2}",
                    scope, (externalId ?? "").Mask(), organizationId));
            }
            return guest;
        }

        private static FaultException<JalneLioServiceFault> Fault(JalneLioFaultReason reason, string message)
        {
            return new FaultException<JalneLioServiceFault>(new JalneLioServiceFault(message) { FaultReason = reason }, message);
        }

        private static Exception NotServed([CallerMemberName] string operation = null)
        {
            return new NotSupportedException(operation + " is not served by the card service stand-in");
        }

        /// <summary>
        /// In this stub every contract operation from here down only throws NotSupportedException,
        /// naming itself through CallerMemberName, whereas the real card service answers them; a
        /// caller that reaches promo codes, discounts, cancellations, aborts, pings or settings
        /// fails at once instead of getting a result.
        /// </summary>
        public string GetNewPromoCode(decimal orderSum, string organizationExternalId, string orderId) => throw NotServed();
        public string GetNewPromoCodeForOrder(JalneLioOrderInfo orderInfo) => throw NotServed();
        public PromoCodeRequestResult RequestPromoCodeForOrder(JalneLioOrderInfo orderInfo) => throw NotServed();
        public decimal GetPaymentForPromoCode(string promoCode, string orderId) => throw NotServed();
        public JalneLioCardInfo GetCardInfoForPromoCode(string promoCode, string orderId) => throw NotServed();
        public JalneLioCardInfo GetCardInfoForOrder(string orderId, string organizationExternalId) => throw NotServed();
        public JalneLioCardInfo Authorize(string externalId, JalneLioExternalIdType externalIdType, string organizationExternalId) => throw NotServed();
        public JalneLioCardInfo AuthorizeUser(string externalId, UserSearchScope userSearchScope, string organizationExternalId) => throw NotServed();
        public JalneLioCardInfo AuthorizePaymentFromTerminal(JalneLioRequestInfo orderInfo) => throw NotServed();
        public KeywordActivationResult TryActivateKeyword(string externalId, JalneLioExternalIdType externalIdType, JalneLioOrderInfo orderInfo, string paymentCode) => throw NotServed();
        public JalneLioUserPhoto GetUserPhoto(string externalId, JalneLioExternalIdType externalIdType, string organizationExternalId) => throw NotServed();
        public void CancelPayment(JalneLioRequestInfo requestInfo) => throw NotServed();
        public JalneLioOperationResult PayTransacted(JalneLioRequestInfo requestInfo) => throw NotServed();
        public JalneLioOperationResult AddBonus(JalneLioRequestInfo requestInfo) => throw NotServed();
        public JalneLioOperationResult RefillBalance(JalneLioRequestInfo requestInfo) => throw NotServed();
        public JalneLioOperationResult ApplyDiscount(JalneLioRequestInfo requestInfo) => throw NotServed();
        public JalneLioOperationResult LogJalneLioDiscount(JalneLioRequestInfo requestInfo) => throw NotServed();
        public JalneLioOperationResult RegisterPaidOrder(JalneLioOrderInfo orderInfo) => throw NotServed();
        public void BindExternalId(JalneLioExternalIdBindingRequest bindingRequest) => throw NotServed();
        public void UnbindExternalId(JalneLioUnbindOrderRequestInfo requestInfo) => throw NotServed();
        public void ActivateExternalId(string activationCode) => throw NotServed();
        public JalneLioOperationResult Abort(JalneLioAbortRequestInfo requestInfo) => throw NotServed();
        public bool Ping(JalneLioPingRequestInfo requestInfo) => throw NotServed();
        public void RegisterOrderDividedByCashRegisters(OrderDividedByCashRegistersInfo order) => throw NotServed();
        public IList<JalneLioOrderPaymentInfoItem> GetPaymentsForCurrentOrders(string organizationExternalId, DateTime? sinceWhen) => throw NotServed();
        public JalneLioOrderMobilePaymentInfo[] GetMobilePaymentsForCurrentOrders(string organizationExternalId, DateTime since) => throw NotServed();
        public bool GeneratedOnDivideByCashRegistersOrderExists(string orderExternalId) => throw NotServed();
        public JalneLioCardInfo UpdateOrder(JalneLioOrderInfo orderInfo) => throw NotServed();
        public JalneLioCardInfo GetDiscount(JalneLioRequestInfo requestInfo) => throw NotServed();
        public JalneLioMaxPaymentResult AssertMaximumPaymentSumForUser(JalneLioMaxPaymentRequest request) => throw NotServed();
        public decimal GetMaximumPaymentSumForOrganization(JalneLioOrganizationMaxPaymentRequest request) => throw NotServed();
        public JalneLioPublicAndPrivateGuestInfo GetPublicAndPrivateGuestInfo(string externalId, JalneLioExternalIdType externalIdType, string organizationExternalId) => throw NotServed();
        public JalneLioImportGuestResult ImportGuestsByCardWithMarketingInfo(string organizationId, List<JalneLioImportGuestInfo> guestInfos, string userName) => throw NotServed();
        public FrontSettings GetFrontSettings(string organizationExternalId) => throw NotServed();
        public void UploadFrontSelfDiagnosticInfoData(FrontSelfDiagnosticInfo data) => throw NotServed();
        public DeliverySettings GetDeliverySettings(string organizationExternalId) => throw NotServed();
        public CreateUserResult GetOrCreateUser(string organizationExternalId, CreateUserRequest userInfo) => throw NotServed();
    }
}
