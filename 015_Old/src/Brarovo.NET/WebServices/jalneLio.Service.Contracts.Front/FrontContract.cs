using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using System.ServiceModel;
using jalneLio.Service.Contracts.Front.Data;
using JetBrains.Annotations;

namespace jalneLio.Service.Contracts.Front
{
	[ServiceContract(SessionMode = SessionMode.Allowed)]
	public interface IJalneLioService
	{
		#region Members
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[Obsolete("Не используется с версии 3.7, а может быть и раньше")]
		string GetNewPromoCode(decimal orderSum, string organizationExternalId, string orderId);

		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[Obsolete("Не используется с версии 3.7, а может быть и раньше")]
		string GetNewPromoCodeForOrder(JalneLioOrderInfo orderInfo);

		/// <summary>
		/// Запрашивает данные для промокода
		/// </summary>
		/// <param name="orderInfo">
		/// Заказ
		/// </param>
		/// <returns>
		/// Промокод + сумма скидки.
		/// </returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[NotNull]
		PromoCodeRequestResult RequestPromoCodeForOrder([NotNull] JalneLioOrderInfo orderInfo);
		
		/// <summary>
		/// Получить сумму выплаты по заказу
		/// </summary>
		/// <param name="promoCode">Промо код</param>
		/// <param name="orderId">Номер заказа</param>
		/// <returns>Сумма к выплате по заказу</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[Obsolete("Не используется с версии 3.7, а может быть и раньше")]
		decimal GetPaymentForPromoCode(string promoCode, string orderId);

		/// <summary>
		/// Информация по промо коду
		/// </summary>
		/// <param name="promoCode">Промо код</param>
		/// <param name="orderId">Номер заказа</param>
		/// <returns>Информация по карте</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[Obsolete("Не используется с версии 3.7, а может быть и раньше")]
		JalneLioCardInfo GetCardInfoForPromoCode(string promoCode, string orderId);

		/// <summary>
		/// Информация по номеру заказа
		/// </summary>
		/// <param name="orderId">Номер заказа</param>
		/// <param name="organizationExternalId">id организации во внешней системе</param>
		/// <returns>Информация по карте</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[Obsolete("Не используется с версии 3.7, а может быть и раньше")]
		JalneLioCardInfo GetCardInfoForOrder(string orderId, string organizationExternalId);

		/// <summary>
		/// Авторизация в системе jalneLio.
		/// </summary>
		/// <param name="externalId">Идентификатор клиента.</param>
		/// <param name="externalIdType">Тип идентификатора клиента.</param>
		/// <param name="organizationExternalId">id организации во внешней системе</param>
		/// <returns>Информация о карте лояльности.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[Obsolete("Оставлен для совместимости. Новый метод AuthorizeUser. Удалить, когда все клиенты обновятся на версию не ниже 3.2")]
		JalneLioCardInfo Authorize(string externalId, JalneLioExternalIdType externalIdType, string organizationExternalId);

		/// <summary>
		/// Авторизация в системе jalneLio.
		/// </summary>
		/// <param name="externalId">Идентификатор клиента.</param>
		/// <param name="userSearchScope">Тип идентификатора клиента.</param>
		/// <param name="organizationExternalId">id организации во внешней системе</param>
		/// <returns>Информация о карте лояльности.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[Obsolete("Оставлен для совместимости. Новый метод AuthorizeUserFromTerminal или AuthorizePaymentFromTerminal. Удалить, когда все клиенты обновятся на версию не ниже 3.8.5")]
		JalneLioCardInfo AuthorizeUser(string externalId, UserSearchScope userSearchScope, string organizationExternalId);

		/// <summary>
		///     Авторизация в системе jalneLio.
		/// </summary>
		/// <param name="orderInfo">Информация о запросе.</param>
		/// <returns>Информация о карте лояльности.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioCardInfo AuthorizePaymentFromTerminal([NotNull] JalneLioRequestInfo orderInfo);

		/// <summary>
		/// Авторизация в системе jalneLio.
		/// </summary>
		/// <param name="externalId">Идентификатор клиента.</param>
		/// <param name="userSearchScope">Тип идентификатора клиента.</param>
		/// <param name="organizationExternalId">id организации во внешней системе</param>
		/// <param name="terminalId">Id терминала.</param>
		/// <param name="operatorName">Имя/логин оператора.</param>
		/// <returns>Информация о карте лояльности.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioCardInfo AuthorizeUserFromTerminal([NotNull] string externalId, UserSearchScope userSearchScope, [NotNull] string organizationExternalId, Guid terminalId, [NotNull] string operatorName);

		/// <summary>
		/// Попытка активации ключевого слова
		/// </summary>
		/// <param name="externalId">Идентификатор гостя</param>
		/// <param name="externalIdType">Тип идентификатора гостя</param>
		/// <param name="orderInfo">Информация о заказе</param>
		/// <param name="paymentCode">Код оплаты</param>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[BalancerGenerationOptions(NeedsDiagnostics = OrganizationDiagnosticsType.Checkin, DiagnoseOnlySuccessful = true)]
		Data.PromoActions.KeywordActivationResult TryActivateKeyword(string externalId, JalneLioExternalIdType externalIdType, JalneLioOrderInfo orderInfo, string paymentCode);

		/// <summary>
		/// Проверяет наличие и возвращает фотографию пользователя.
		/// </summary>
		/// <param name="externalId">Идентификатор клиента.</param>
		/// <param name="externalIdType">Тип идентификатора клиента.</param>
		/// <param name="organizationExternalId">id организации во внешней системе</param>
		/// <returns>
		/// Фотография пользователя.
		/// </returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioUserPhoto GetUserPhoto(string externalId, JalneLioExternalIdType externalIdType, string organizationExternalId);

		/// <summary>
		/// Проводит оплату по карте.
		/// </summary>
		/// <param name="requestInfo">Информация об операции над картой лояльности.</param>
		/// <returns>Результат операции.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioOperationResult Pay(JalneLioRequestInfo requestInfo);

		/// <summary>
		/// Отменяет оплату по карте.
		/// </summary>
		/// <param name="requestInfo">Информация об операции над картой лояльности.</param>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		void CancelPayment(JalneLioRequestInfo requestInfo);

		/// <summary>
		/// Проводит оплату по карте.
		/// </summary>
		/// <param name="requestInfo">Информация об операции над картой лояльности.</param>
		/// <returns>Результат операции.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioOperationResult PayTransacted(JalneLioRequestInfo requestInfo);

		/// <summary>
		/// Начисляет бонусы в соответствии с текущими настройками (проценты и тд.).
		/// </summary>
		/// <param name="requestInfo">Информация об операции над картой лояльности.</param>
		/// <returns>Результат операции.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioOperationResult AddBonus(JalneLioRequestInfo requestInfo);

		/// <summary>
		/// Начисляет бонусы на лицевой счет.
		/// </summary>
		/// <param name="requestInfo">Информация об операции над картой лояльности.</param>
		/// <returns>Результат операции.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioOperationResult RefillBalance(JalneLioRequestInfo requestInfo);

		/// <summary>
		/// Проверяет, можно ли применить скидку jalneLio.
		/// </summary>
		/// <param name="requestInfo">Информация об операции над картой лояльности.</param>
		/// <returns>Результат операции.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioOperationResult ApplyDiscount(JalneLioRequestInfo requestInfo);

		/// <summary>
		/// Логирует операцию, при совершении которой на карте был начислен хоть какой-либо бонус.
		/// </summary>
		/// <param name="requestInfo">Информация об операции над картой лояльности.</param>
		/// <returns>Результат операции.</returns>
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		JalneLioOperationResult LogJalneLioDiscount(JalneLioRequestInfo requestInfo);

		/// <summary>
		/// Регистрирует добавление заказа.
		/// </summary>
		/// <param name="orderInfo">Информация о заказе.</param>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioOperationResult RegisterPaidOrder(JalneLioOrderInfo orderInfo);

		/// <summary>
		/// Связывает карту с идентификатором клиента.
		/// </summary>
		/// <param name="bindingRequest">Информация о привязке карты к клиенту.</param>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[FaultContract(typeof(Exceptions.JalneLioServiceCardIssueLevelFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		void BindExternalId(JalneLioExternalIdBindingRequest bindingRequest);

		/// <summary>
		/// Отвязывает заказ от карты лояльности.
		/// </summary>
		/// <param name="requestInfo">Информация о запросе.</param>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		void UnbindExternalId(JalneLioUnbindOrderRequestInfo requestInfo);

		/// <summary>
		/// Активировать идентификатор, запрошенный через SMS-подтверждение.
		/// </summary>
		/// <param name="activationCode">Код активации, запрошенный у гостя.</param>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		void ActivateExternalId(string activationCode);

		/// <summary>
		/// Отмена транзакции с карты лояльности.
		/// </summary>
		/// <param name="requestInfo">Информация о запросе.</param>
		/// <returns>Результат операции.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[CanBeNull]
		JalneLioOperationResult Abort(JalneLioAbortRequestInfo requestInfo);

		/// <summary>
		/// Проверяет доступность сервера приложений.
		/// </summary>
		/// <param name="requestInfo">Информация запроса.</param>
		/// <returns>Признак доступности сервера.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		bool Ping(JalneLioPingRequestInfo requestInfo);

		/// <summary>
		///     Регистрирует заказ, разделенный по кассам.
		/// </summary>
		/// <exception cref="Exceptions.JalneLioServiceFault">
		///     Ошибка при обработке запроса.
		/// </exception>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		void RegisterOrderDividedByCashRegisters(OrderDividedByCashRegistersInfo order);

		/// <summary>
		/// Получает информацию об оплатах по мобильному заказу.
		/// </summary>
		/// <param name="organizationExternalId">Id организации во внешней системе.</param>
		/// <param name="sinceWhen">
		/// Период, за который получать информацию.
		/// </param>
		/// <returns>Информация об оплатах по мобильному заказу.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[Obsolete("Оставлен для совместимости. Новый метод GetMobilePaymentsForCurrentOrders. Удалить, когда все клиенты обновятся на версию не ниже 2.6.")]
		[NotNull]
		IList<JalneLioOrderPaymentInfoItem> GetPaymentsForCurrentOrders([NotNull] string organizationExternalId, DateTime? sinceWhen);
		
		/// <summary>
		/// Получает информацию об оплатах по текущим заказам.
		/// </summary>
		/// <param name="organizationExternalId">Id организации во внешней системе.</param>
		/// <param name="since">
		/// Период, за который получать информацию.
		/// </param>
		/// <returns>Информация об оплатах по текущим заказам.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[NotNull]
		[Obsolete("Функционал удален, начиная с RMS 4.0. Метод всегда возврашает пустой список.")]
		JalneLioOrderMobilePaymentInfo[] GetMobilePaymentsForCurrentOrders([NotNull] string organizationExternalId, DateTime since);

		/// <summary>
		/// Проверяет, был ли создан заказ при регистрации заказа, разделенного по кассам.
		/// </summary>
		/// <param name="orderExternalId">Внешний идентификатор заказа.</param>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		bool GeneratedOnDivideByCashRegistersOrderExists([NotNull] string orderExternalId);

		/// <summary>
		///     Обновление существующего заказа новым заказом.
		/// </summary>
		/// <param name="orderInfo">Информация о заказе.</param>
		/// <returns>Операция может вернуть null. В этом случае вызывающий код должен обработать ошибку самостоятельно.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[CanBeNull]
		[BalancerGenerationOptions(NeedsDiagnostics = OrganizationDiagnosticsType.Order, DiagnoseOnlySuccessful = true)]
		JalneLioCardInfo UpdateOrder([NotNull] JalneLioOrderInfo orderInfo);

		/// <summary>
		/// Получить скидку.
		/// </summary>
		/// <param name="requestInfo">Информация о запросе.</param>
		/// <returns>Информация о скидке.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		JalneLioCardInfo GetDiscount(JalneLioRequestInfo requestInfo);

		#endregion
		#region MembersOfGuestManager

		/// <summary>
		/// Проверяет сумму старых оплат, чтобы определить, не привысил ли клиент максимально допустимую сумему оплаты с одной карты за день/неделю/месяц.
		/// </summary>
		/// <param name="request">
		/// Параметры запроса.
		/// </param>
		/// <returns>
		/// Результат запроса на сервер.
		/// </returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[NotNull]
		Data.Guests.JalneLioMaxPaymentResult AssertMaximumPaymentSumForUser(
			[NotNull] Data.Guests.JalneLioMaxPaymentRequest request);

		/// <summary>
		/// Получает максимально доступную сумурму оплаты для организации.
		/// </summary>
		/// <param name="request">
		/// Параметры запроса.
		/// </param>
		/// <returns>
		/// Сумма максимально допустимой оплаты.
		/// </returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		decimal GetMaximumPaymentSumForOrganization(JalneLioOrganizationMaxPaymentRequest request); 

		/// <summary>
		///     получить публичную и приватную информацию о госте
		/// </summary>
		/// <param name="externalId">Идентификатор клиента.</param>
		/// <param name="externalIdType">Тип идентификатора.</param>
		/// <param name="organizationExternalId">id организации во внешней системе.</param>
		/// <returns>
		///     Информация о госте или null.
		/// </returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[CanBeNull]
		JalneLioPublicAndPrivateGuestInfo GetPublicAndPrivateGuestInfo(string externalId, JalneLioExternalIdType externalIdType, [NotNull] string organizationExternalId);

		/// <summary>
		/// Выдает карт пользователям системы лояльности с идентификатором карты, ассоциированей с ними
		/// </summary>
		/// <param name="organizationId">Идентификатор организации во внешней системе.</param>
		/// <param name="guests">Список гостей для создания карт.</param>
		/// <returns>Результат импорта гостей.</returns>
		[OperationContract(Name = "ImportGuestsByCardSecured")]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[NotNull]
		Data.Guests.JalneLioImportGuestResult ImportGuestsByCard([NotNull] string organizationId, [NotNull] List<Data.Guests.JalneLioImportGuestInfo> guests);
		/// <summary>
		/// Выдает карт пользователям системы лояльности с идентификатором карты, ассоциированей с ними
		/// </summary>
		/// <param name="organizationId">Идентификатор организации во внешней системе.</param>
		/// <param name="guests">Список гостей для создания карт.</param>
		/// <param name="userName">Имя пользователя, выдавшего карту лояльности.</param>
		/// <returns>Результат импорта гостей.</returns>
		[OperationContract(Name = "ImportGuestsByCardSecuredWithMarketingInfo")]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[TransactionFlow(TransactionFlowOption.Allowed)]
		[NotNull]
		Data.Guests.JalneLioImportGuestResult ImportGuestsByCardWithMarketingInfo([NotNull] string organizationId, [NotNull] List<Data.Guests.JalneLioImportGuestInfo> guests, string userName);

		#endregion

		#region FrontSettingsMembers

		/// <summary>
		/// Получает настройки для фронта braratro.RMS
		/// </summary>
		/// <param name="organizationExternalId">Идентификатор организации во внешней системе.</param>
		/// <seealso cref="FrontSettings"/>
		/// <returns>Объект с параметрами конфигурации.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[NotNull]
		FrontSettings GetFrontSettings([NotNull] string organizationExternalId);

		#endregion

		#region UploadFrontSelfDiagnosticInfoMember

		/// <summary>
		/// Загружает диагностическую информацию с фронта.
		/// </summary>
		/// <param name="data">Объект-контейнер с диагностической информацией, <see cref="FrontSelfDiagnosticInfo"/></param>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		void UploadFrontSelfDiagnosticInfoData([NotNull] FrontSelfDiagnosticInfo data);

		#endregion



		/// <summary>
		/// Получает информацию о кошельках пользователя.
		/// </summary>
		/// <param name="externalId">Идентификатор клиента.</param>
		/// <param name="userSearchScope">Тип идентификатора клиента.</param>
		/// <param name="organizationExternalId">id организации во внешней системе</param>
		/// <returns>Кошельки пользователя.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[NotNull]
		UserWallet[] GetUserWallets(string externalId, UserSearchScope userSearchScope, string organizationExternalId);

		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[NotNull]
		DeliverySettings GetDeliverySettings([NotNull] string organizationExternalId);
		/// <summary>
		/// Ищет, и, если его не находит - создает клиента по номеру телефона организации.
		/// </summary>
		/// <param name="organizationExternalId">Id организации во внешней системе.</param>
		/// <param name="userInfo">Информация о клиенте.</param>
		/// <returns>Информация о найденом/созданном клиенте.</returns>
		[OperationContract]
		[FaultContract(typeof(Exceptions.JalneLioServiceFault))]
		[NotNull]
		CreateUserResult GetOrCreateUser([NotNull] string organizationExternalId, [NotNull] CreateUserRequest userInfo);
	}

#region Data
	namespace Data
	{
		[DataContract(Name = "ChequeCommentAlignType",
			Namespace = @"Brarovo.Card.Presentation.DTO")]
		[Obsolete("From version 3.0.3")]
		public enum ChequeCommentAlignType
		{
			[EnumMember] Left,
			[EnumMember] Right,
			[EnumMember] Center
		}

		[DataContract(Name = "DeliveryType",
			Namespace = @"Brarovo.Card.Presentation.DTO")]
		public enum DeliveryType
		{
			[EnumMember] Delivery,
			[EnumMember] SelfPickup,
		}

		[DataContract(Name = "DiscountType",
			Namespace = @"Brarovo.Card.Presentation.DTO")]
		public enum DiscountType
		{
			[EnumMember] Percent,
			[EnumMember] Absolute
		}

		[DataContract(Name = "JalneLioExternalIdType",
			Namespace = @"Brarovo.Card.Presentation.DTO")]
		public enum JalneLioExternalIdType
		{
			[EnumMember] Phone,
			[EnumMember] MagnetCard,
			[EnumMember] Id,
			[EnumMember] Barcode,
			[EnumMember] QRCode
		}

		[DataContract(Name = "JalneLioOrderType",
			Namespace = @"Brarovo.Card.Presentation.DTO")]
		public enum JalneLioOrderType
		{
			[EnumMember] Unknown,
			[EnumMember] FastFoodOrder,
			[EnumMember] TableServiceOrder,
			[EnumMember] DeliveryOrder,
			[EnumMember] SelfServiceOrder,
			[EnumMember] Document,
			[EnumMember] PetroleumOrder,
			[EnumMember] BanquetOrder
		}

		[DataContract(Name = "JalneLioPromoCodeState",
			Namespace = @"Brarovo.Card.Presentation.DTO")]
		public enum JalneLioPromoCodeState
		{
			[EnumMember] New,
			[EnumMember] Activated,
			[EnumMember] PaymentRegistered,
			[EnumMember] BonusProcessed,
			[EnumMember] PaymentProcessed
		}

		[DataContract(Name = "JalneLioUserSex",
			Namespace = @"Brarovo.Card.Presentation.DTO")]
		public enum JalneLioUserSex
		{
			[EnumMember] NotSpecified,
			[EnumMember] Male,
			[EnumMember] Female
		}

		[DataContract(Name = "OrganizationCashSystem",
			Namespace = @"Brarovo.Card.Presentation.DTO")]
		public enum OrganizationCashSystem
		{
			[EnumMember] Braratro,
			[EnumMember] RKeeper6
		}

		[Flags]
		[DataContract(Name = "UserSearchScope",
			Namespace = "Brarovo.Card.Presentation.DTO")]
		public enum UserSearchScope
		{
			[EnumMember] Phone = 1 << 0,
			[EnumMember] MagnetCard = 1 << 1,
			[EnumMember] Id = 1 << 2,
			[EnumMember] Barcode = 1 << 3,
			[EnumMember] QRCode = 1 << 4
		}

		namespace CardMask
		{
			[DataContract(Name = "CardMaskInfoType",
						Namespace = @"Brarovo.Card.Presentation.DTO.CardMask")]
			public enum CardMaskInfoType
			{
				//проверка по JalneLio формату
				[EnumMember] JalneLioDefaultFormat,
				//проверка по информации от плостеков(важно при использовании магнитной полосы)
				[EnumMember] Plastek,
				//проверка по маске карте
				[EnumMember] CardNumberMask,
				[EnumMember] CardBarcodeMask
			}
		}

		namespace Guests
		{
			/// <summary>
			/// Побитовые флаги типов идентификатора пользователя,
			/// передаваемого при запросе вычисления максимально допустимой суммы платежа.
			/// </summary>
			[DataContract(Name = "MaxPaymentRequestUserIdType",
						Namespace = @"Brarovo.Card.Presentation.DTO")]
			[Flags]
			public enum MaxPaymentRequestUserIdType
			{				
				[EnumMember] Barcode = 1 << 0,
				[EnumMember] Card = 1 << 1,
				[EnumMember] CardTrack = 1 << 2,
				[EnumMember] Phone = 1 << 3,
				[EnumMember] Id = 1 << 4,			
			}
		}

		namespace PromoActions
		{
			[DataContract(Name = "KeywordActivationStatus",
						Namespace = @"Brarovo.Card.Presentation.DTO")]
			public enum KeywordActivationStatus
			{
				[EnumMember] Ok,
				[EnumMember] UnknownKeyword,
				[EnumMember] OwnKeyword,
				[EnumMember] LowOrderSum,
				[EnumMember] FreeProductNotOrdered,
				[EnumMember] FreeProductAlreadyProcessed,
				[EnumMember] PromotionRestriction,
				[EnumMember] NotApplicable
			}

			/// <summary>
			/// Тип акции в системе jalneLio.
			/// </summary>
			[DataContract(Name = "PromoActionType",
						Namespace = @"Brarovo.Card.Presentation.DTO")]
			public enum PromoActionType
			{
				/// <summary>
				/// Акция.
				/// </summary>
				[EnumMember] PromoAction,

				/// <summary>
				/// Листовка.
				/// </summary>
				[EnumMember] Flyer,

				/// <summary>
				/// Скидка (рабат).
				/// </summary>
				[EnumMember] Rebate
			}
		}
	}
#endregion
}
