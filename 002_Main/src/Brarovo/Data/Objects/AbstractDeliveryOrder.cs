/*
 * Holds the data shared by delivery orders and their drafts: the customer, status, address, a
 * series of nullable time stamps, courier and rating data, and child lists of items, payments,
 * guests, combos, survey marks, discounts and applied manual conditions. Every NotNull property
 * setter throws ArgumentNullException on null, but the constructors assign fields directly and
 * skip that check. The child lists are created once and exposed through getter-only properties, so
 * callers edit their contents in place. GetCookingStartTime packs the order's timing data into a
 * StartTimeCalculationRequest and hands it to StartTimeCalulationService. GetDependents reports
 * the Id and Revision of the cached entities the order refers to.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Common.Services.DeliveryServices;
using Brarovo.Framework.Data;
using Brarovo.Common.Properties;
using Brarovo.Framework.Common;

namespace Brarovo.Data {

    /// <summary>
    /// Base class of DeliveryOrder and DeliveryOrderDraft; the IWithDependents contract is met by
    /// GetDependents.
    /// </summary>
    [DataClass("AbstractDeliveryOrder")]
    public abstract class AbstractDeliveryOrder : CachedEntity, IWithDependents {
        /// <summary>
        /// Required; GetDependents always puts it first in its list and reads its Id.
        /// </summary>
        [NotNull]
        private Customer customer;

        /// <summary>
        /// Starts as an empty string rather than null, so it matches the NotNull rule of its
        /// property before any value is assigned.
        /// </summary>
        [HasDefaultValue]
        [NotNull]
        private string phoneNumber = "";

        /// <summary>
        /// Kept apart from deliveryTerminal: setting one does not change the other, and
        /// IsExternalOrder looks only at the terminal object.
        /// </summary>
        private Guid? terminalId;

        private DeliveryTerminal deliveryTerminal;

        /// <summary>
        /// When this has a value, GetDeliveryNumberWrapper switches from the bare number to the
        /// split-by-cash-registers format.
        /// </summary>
        private Guid? sourceId;

        private Guid? orderId;

        [NotNull]
        private DeliveryStatus deliveryStatus;

        private string emailAddress;

        private string comment;

        [HasDefaultValue]
        private decimal orderSum;

        /// <summary>
        /// Defaults to one person, not zero.
        /// </summary>
        [HasDefaultValue]
        private int personsCount = 1;

        private DeliveryAddress address;

        private DateTime deliveryDate;

        private bool? isDeliveryDateSelectedManuallyForExternalOrder;

        [NotNull]
        private DeliveryProblem problem;

        private DeliveryCancelCause deliveryCancelCause;

        private string deliveryCancelComment;

        private string deliveryNumber;

        /// <summary>
        /// DeliveryOrder.LastUpdateWasFromCallCenter treats a null value here as an update made
        /// from the call center.
        /// </summary>
        private Guid? lastModifyDeliveryNode;

        [NotNull]
        private OrderType orderType;

        /// <summary>
        /// GetCookingStartTime does not read this flag; it derives self-service from OrderType
        /// instead.
        /// </summary>
        [Obsolete("Deprecated in Java code")]
        [HasDefaultValue]
        private bool isSelfService;

        private User courier;

        [HasDefaultValue]
        private bool isCourierSelectedManually;

        private User deliveryOperator;

        private Conception conception;

        private MarketingSource marketingSource;

        /// <summary>
        /// Unlike the later time stamps this is not nullable. Both constructors require it, and
        /// GetCookingStartTime passes it to the start-time service.
        /// </summary>
        private DateTime createdTime;

        private DateTime? confirmTime;

        private DateTime? printTime;

        private DateTime? cookingFinishTime;

        private DateTime? billTime;

        private DateTime? sendTime;

        private DateTime? actualTime;

        private DateTime? closeTime;

        private DateTime? cancelTime;

        private DateTime? forceCloseTime;

        private DateTime? lastModifyDate;

        private DateTime? predictedCookingCompleteTime;

        private DateTime? predictedDeliveryTime;

        /// <summary>
        /// Passed to the start-time request as it is, including null.
        /// </summary>
        private long? deliveryDurationInMinutes;

        private string sourceKey;

        /// <summary>
        /// This list and the other readonly lists are never replaced, only filled, so a reference
        /// taken from the property stays live for the life of the order.
        /// </summary>
        [NotNull]
        [HasDefaultValue]
        private readonly List<DeliveryOrderItem> items = new List<DeliveryOrderItem>();

        [NotNull]
        [HasDefaultValue]
        private readonly List<DeliveryPaymentItem> paymentItems = new List<DeliveryPaymentItem>();

        [NotNull]
        [HasDefaultValue]
        private readonly List<DeliveryOrderGuest> guests = new List<DeliveryOrderGuest>();

        [NotNull]
        [HasDefaultValue]
        private readonly List<DeliveryOrderComboInfo> combos = new List<DeliveryOrderComboInfo>();

        private bool splitBetweenPersons;

        private double? latitude;

        private double? longitude;

        private int? indexInCourierRoute;

        [HasDefaultValue]
        private bool isCustomerAuthorizedInJalneLio;

        [HasDefaultValue]
        private bool isCustomerAuthorizedInBraratroBiz;

        [NotNull]
        [HasDefaultValue]
        private readonly List<SurveyItemResponse> opinionMarks = new List<SurveyItemResponse>();

        private string opinionComment;

        private double? avgMark;

        private double? avgCourierMark;

        private double? avgOperatorMark;

        private double? avgFoodMark;

        [HasDefaultValue]
        private bool forceClosed;

        /// <summary>
        /// DeliveryOrder.TotalDiscountOrIncreaseSum sums this list.
        /// </summary>
        [NotNull]
        [HasDefaultValue]
        private readonly List<DeliveryDiscount> discounts = new List<DeliveryDiscount>();

        [NotNull]
        [HasDefaultValue]
        private readonly List<AppliedManualCondition> appliedManualConditions = new List<AppliedManualCondition>();

        private string lastVerifiedDeliveryRestrictionsHash;
        
        private string midaRexCoupon;

        /// <summary>
        /// Returns the time in which the cooking should be started
        /// </summary>
        public DateTime GetCookingStartTime() {
            var request = new StartTimeCalculationRequest {
                CreatedTime = CreatedTime,
                DeliveryDate = DeliveryDate,
                DeliveryTerminalSettings = DeliveryTerminal?.TerminalSettings,
                DeliveryDurationInMinutes = DeliveryDurationInMinutes,
#pragma warning disable 618
                IsSelfService = OrderType.OrderServiceType == OrderServiceType.DELIVERY_PICKUP
#pragma warning restore 618
            };

            // The start time itself is computed by the service; this method only gathers the
            // inputs.
            return StartTimeCalulationService.GetCookingStartTime(request);
        }

        /// <summary>
        /// An order counts as external exactly when it has no DeliveryTerminal object, whatever
        /// TerminalId holds.
        /// </summary>
        public bool IsExternalOrder()
        {
            return DeliveryTerminal == null;
        }

        /// <summary>
        /// Applies the static overload to this order's own DeliveryNumber and SourceId.
        /// </summary>
        public string GetDeliveryNumberWrapper() 
        {
            return GetDeliveryNumberWrapper(DeliveryNumber, SourceId);
        }

        /// <summary>
        /// Chooses the display text for a delivery number. For example, "125" with no source id
        /// returns "125". With a source id, it returns the split-by-cash-registers format filled
        /// with "125". With an empty number, it returns the unset text whatever the source id is.
        /// </summary>
        public static string GetDeliveryNumberWrapper(string number, Guid? sourceId)
        {
            // The number is tested first, so an empty number never reaches the format string.
            if (number.IsNullOrEmpty()) 
            {
                return Resources.DeliveryNumberUnsetWrapper;
            }

            if (!sourceId.HasValue) 
            {
                return number;
            }

            // The number is the only argument passed to the resource format.
            return string.Format(Resources.DeliverySplitByCashRegistersNumberFormat, number);
        }

        /// <summary>
        /// Builds a map from entity Id to Revision for the order's customer and, when present, the
        /// street, the street's city and the marketing source. For example, an order with a
        /// customer and a street address but no marketing source yields three entries.
        /// </summary>
        public IDictionary<Guid, int> GetDependents()
        {
            // Customer is added without a null check; a null customer would make ToDictionary fail
            // when it reads Id.
            List<CachedEntity> entityList = 
                new List<CachedEntity> { Customer };
            // Street and city are added only when both the address and its street are set.
            if (Address != null && Address.Street != null)
            {
                entityList.Add(Address.Street);
                // City has no check of its own, so it must be set whenever the street is.
                entityList.Add(Address.Street.City);
            }
            if (MarketingSource != null)
            {
                entityList.Add(MarketingSource);
            }
            
            // ToDictionary throws on duplicate keys, so the listed entities must have distinct
            // Ids.
            return entityList.ToDictionary(e => e.Id, e => e.Revision);
        }

        /// <summary>
        /// Sets nothing; the NotNull fields such as customer stay null until they are assigned.
        /// </summary>
        protected AbstractDeliveryOrder() 
        {
        }
        
        /// <summary>
        /// This is the full form: it also takes address, delivery number and split-between-persons.
        /// Values are stored without the setters' null checks.
        /// </summary>
        protected AbstractDeliveryOrder(Guid id, Customer customer, DeliveryStatus deliveryStatus, string phoneNumber,
            decimal orderSum, DeliveryAddress address, DateTime deliveryDate, DeliveryProblem problem,
            string deliveryNumber, OrderType orderType, DateTime createdTime, bool splitBetweenPersons) : base(id) 
        {
            this.customer = customer;
            this.deliveryStatus = deliveryStatus;
            this.phoneNumber = phoneNumber;
            this.orderSum = orderSum;
            this.address = address;
            this.deliveryDate = deliveryDate;
            this.problem = problem;
            this.deliveryNumber = deliveryNumber;
            this.orderType = orderType;
            this.createdTime = createdTime;
            this.splitBetweenPersons = splitBetweenPersons;
        }

        /// <summary>
        /// This is the short form: address and deliveryNumber stay null and splitBetweenPersons
        /// stays false. A null number makes GetDeliveryNumberWrapper return the unset text.
        /// </summary>
        protected AbstractDeliveryOrder(Guid id, Customer customer, DeliveryStatus deliveryStatus, string phoneNumber,
            decimal orderSum, DateTime deliveryDate, DeliveryProblem problem, OrderType orderType, DateTime createdTime)
            : base(id) {
            this.customer = customer;
            this.deliveryStatus = deliveryStatus;
            this.phoneNumber = phoneNumber;
            this.orderSum = orderSum;
            this.deliveryDate = deliveryDate;
            this.problem = problem;
            this.orderType = orderType;
            this.createdTime = createdTime;
        }

        [NotNull]
        public Customer Customer {
            get {
                return customer;
            }
            // This is the guard pattern shared by every NotNull setter in these classes: null is
            // rejected with ArgumentNullException before the field changes.
            set {
                if (value == null) {
                    throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
                }
                customer = value;
            }
        }

        [NotNull]
        public string PhoneNumber {
            get {
                return phoneNumber;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
                }
                phoneNumber = value;
            }
        }

        public Guid? TerminalId {
            get {
                return terminalId;
            }
            set {
                terminalId = value;
            }
        }

        /// <summary>
        /// Setting this to null makes IsExternalOrder return true and removes the terminal settings
        /// from the cooking start time request.
        /// </summary>
        public DeliveryTerminal DeliveryTerminal {
            get {
                return deliveryTerminal;
            }
            set {
                deliveryTerminal = value;
            }
        }

        /// <summary>
        /// Read by GetDeliveryNumberWrapper to choose the number format.
        /// </summary>
        public Guid? SourceId {
            get {
                return sourceId;
            }
            set {
                sourceId = value;
            }
        }

        public Guid? OrderId {
            get {
                return orderId;
            }
            set {
                orderId = value;
            }
        }

        [NotNull]
        public DeliveryStatus DeliveryStatus {
            get {
                return deliveryStatus;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
                }
                deliveryStatus = value;
            }
        }

        public string EmailAddress {
            get {
                return emailAddress;
            }
            set {
                emailAddress = value;
            }
        }

        public string Comment {
            get {
                return comment;
            }
            set {
                comment = value;
            }
        }

        public decimal OrderSum {
            get {
                return orderSum;
            }
            set {
                orderSum = value;
            }
        }

        public int PersonsCount {
            get {
                return personsCount;
            }
            set {
                personsCount = value;
            }
        }

        public DeliveryAddress Address {
            get {
                return address;
            }
            set {
                address = value;
            }
        }

        public DateTime DeliveryDate {
            get {
                return deliveryDate;
            }
            set {
                deliveryDate = value;
            }
        }

        public bool? IsDeliveryDateSelectedManuallyForExternalOrder {
            get {
                return isDeliveryDateSelectedManuallyForExternalOrder;
            }
            set {
                isDeliveryDateSelectedManuallyForExternalOrder = value;
            }
        }

        [NotNull]
        public DeliveryProblem Problem {
            get {
                return problem;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
                }
                problem = value;
            }
        }

        public DeliveryCancelCause DeliveryCancelCause {
            get {
                return deliveryCancelCause;
            }
            set {
                deliveryCancelCause = value;
            }
        }

        public string DeliveryCancelComment {
            get {
                return deliveryCancelComment;
            }
            set {
                deliveryCancelComment = value;
            }
        }

        public string DeliveryNumber {
            get {
                return deliveryNumber;
            }
            set {
                deliveryNumber = value;
            }
        }

        /// <summary>
        /// Its HasValue result drives DeliveryOrder.LastUpdateWasFromCallCenter.
        /// </summary>
        public Guid? LastModifyDeliveryNode {
            get {
                return lastModifyDeliveryNode;
            }
            set {
                lastModifyDeliveryNode = value;
            }
        }

        /// <summary>
        /// GetCookingStartTime reads its OrderServiceType, so it must be set before that call.
        /// </summary>
        [NotNull]
        public OrderType OrderType {
            get {
                return orderType;
            }
            set {
                if (value == null) {
                    throw new ArgumentNullException("value", "Unable to assign null to property marked as NotNull");
                }
                orderType = value;
            }
        }

        /// <summary>
        /// This kept flag does not affect GetCookingStartTime.
        /// </summary>
        [Obsolete("Deprecated in Java code")]
        public bool IsSelfService {
            get {
                return isSelfService;
            }
            set {
                isSelfService = value;
            }
        }

        public User Courier {
            get {
                return courier;
            }
            set {
                courier = value;
            }
        }

        public bool IsCourierSelectedManually {
            get {
                return isCourierSelectedManually;
            }
            set {
                isCourierSelectedManually = value;
            }
        }

        public User DeliveryOperator {
            get {
                return deliveryOperator;
            }
            set {
                deliveryOperator = value;
            }
        }

        public Conception Conception {
            get {
                return conception;
            }
            set {
                conception = value;
            }
        }

        public MarketingSource MarketingSource {
            get {
                return marketingSource;
            }
            set {
                marketingSource = value;
            }
        }

        public DateTime CreatedTime {
            get {
                return createdTime;
            }
            set {
                createdTime = value;
            }
        }

        public DateTime? ConfirmTime {
            get {
                return confirmTime;
            }
            set {
                confirmTime = value;
            }
        }

        public DateTime? PrintTime {
            get {
                return printTime;
            }
            set {
                printTime = value;
            }
        }

        public DateTime? CookingFinishTime {
            get {
                return cookingFinishTime;
            }
            set {
                cookingFinishTime = value;
            }
        }

        public DateTime? BillTime {
            get {
                return billTime;
            }
            set {
                billTime = value;
            }
        }

        public DateTime? SendTime {
            get {
                return sendTime;
            }
            set {
                sendTime = value;
            }
        }

        public DateTime? ActualTime {
            get {
                return actualTime;
            }
            set {
                actualTime = value;
            }
        }

        public DateTime? CloseTime {
            get {
                return closeTime;
            }
            set {
                closeTime = value;
            }
        }

        public DateTime? CancelTime {
            get {
                return cancelTime;
            }
            set {
                cancelTime = value;
            }
        }

        public DateTime? ForceCloseTime {
            get {
                return forceCloseTime;
            }
            set {
                forceCloseTime = value;
            }
        }

        public DateTime? LastModifyDate {
            get {
                return lastModifyDate;
            }
            set {
                lastModifyDate = value;
            }
        }

        public DateTime? PredictedCookingCompleteTime {
            get {
                return predictedCookingCompleteTime;
            }
            set {
                predictedCookingCompleteTime = value;
            }
        }

        public DateTime? PredictedDeliveryTime {
            get {
                return predictedDeliveryTime;
            }
            set {
                predictedDeliveryTime = value;
            }
        }

        public long? DeliveryDurationInMinutes {
            get {
                return deliveryDurationInMinutes;
            }
            set {
                deliveryDurationInMinutes = value;
            }
        }

        public string SourceKey {
            get {
                return sourceKey;
            }
            set {
                sourceKey = value;
            }
        }

        /// <summary>
        /// This returns the live list, not a copy; there is no setter.
        /// </summary>
        [NotNull]
        public List<DeliveryOrderItem> Items {
            get {
                return items;
            }
        }

        [NotNull]
        public List<DeliveryPaymentItem> PaymentItems {
            get {
                return paymentItems;
            }
        }

        [NotNull]
        public List<DeliveryOrderGuest> Guests {
            get {
                return guests;
            }
        }

        [NotNull]
        public List<DeliveryOrderComboInfo> Combos {
            get {
                return combos;
            }
        }

        public bool SplitBetweenPersons {
            get {
                return splitBetweenPersons;
            }
            set {
                splitBetweenPersons = value;
            }
        }

        public double? Latitude {
            get {
                return latitude;
            }
            set {
                latitude = value;
            }
        }

        public double? Longitude {
            get {
                return longitude;
            }
            set {
                longitude = value;
            }
        }

        public int? IndexInCourierRoute {
            get {
                return indexInCourierRoute;
            }
            set {
                indexInCourierRoute = value;
            }
        }

        public bool IsCustomerAuthorizedInJalneLio {
            get {
                return isCustomerAuthorizedInJalneLio;
            }
            set {
                isCustomerAuthorizedInJalneLio = value;
            }
        }

        public bool IsCustomerAuthorizedInBraratroBiz {
            get {
                return isCustomerAuthorizedInBraratroBiz;
            }
            set {
                isCustomerAuthorizedInBraratroBiz = value;
            }
        }

        public string OpinionComment {
            get {
                return opinionComment;
            }
            set {
                opinionComment = value;
            }
        }

        public double? AvgMark {
            get {
                return avgMark;
            }
            set {
                avgMark = value;
            }
        }

        public double? AvgCourierMark {
            get {
                return avgCourierMark;
            }
            set {
                avgCourierMark = value;
            }
        }

        public double? AvgOperatorMark {
            get {
                return avgOperatorMark;
            }
            set {
                avgOperatorMark = value;
            }
        }

        public double? AvgFoodMark {
            get {
                return avgFoodMark;
            }
            set {
                avgFoodMark = value;
            }
        }

        [NotNull]
        public List<SurveyItemResponse> OpinionMarks {
            get {
                return opinionMarks;
            }
        }

        public bool ForceClosed {
            get {
                return forceClosed;
            }
            set {
                forceClosed = value;
            }
        }

        /// <summary>
        /// This returns the live list that DeliveryOrder.TotalDiscountOrIncreaseSum sums.
        /// </summary>
        [NotNull]
        public List<DeliveryDiscount> Discounts {
            get {
                return discounts;
            }
        }

        [NotNull]
        public List<AppliedManualCondition> AppliedManualConditions {
            get {
                return appliedManualConditions;
            }
        }

        public string LastVerifiedDeliveryRestrictionsHash {
            get {
                return lastVerifiedDeliveryRestrictionsHash;
            }
            set {
                lastVerifiedDeliveryRestrictionsHash = value;
            }
        }

        public string MidaRexCoupon {
            get {
                return midaRexCoupon;
            }
            set {
                midaRexCoupon = value;
            }
        }
    }
}
