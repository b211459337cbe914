/*
 * Holds the plain data models for discount settings: time intervals and named periods, roles and
 * rights, a base discount type with lucky-ticket, service-fee, card and flyer variants, and
 * removal types. DiscountTypeFactory keeps a fixed, read-only list of three factories. Each
 * factory pairs a type name and a display name with a creator delegate and a set of wizard page
 * types. CreateDiscountType yields a fresh model, and GetSpecialWizardPages builds that type's
 * extra pages around a DiscountTypeWrp. DiscountTypeWrp holds the model being edited together with
 * the integer-keyed reasons that block its activation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Framework.Common;
using Brarovo.Plugin.DiscountSystem.Properties;
using Brarovo.UI.Common.Controls.WizardControl;

namespace Brarovo.Plugin.DiscountSystem
{
    /// <summary>
    /// A pair of time spans used as the key of DiscountPeriodNative.Intervals. It overrides neither
    /// Equals nor GetHashCode, so dictionary lookups match by instance, and two intervals with the
    /// same From and To are separate keys. Nothing here checks that From precedes To.
    /// </summary>
    public sealed class DateIntervalNative
    {
        public TimeSpan From { get; set; }
        public TimeSpan To { get; set; }

        public DateIntervalNative()
        {
        }
        public DateIntervalNative(TimeSpan from, TimeSpan to)
        {
            From = from;
            To = to;
        }
    }

    public sealed class DiscountPeriodNative
    {
        public Guid Id { get; set; }
        public string PeriodName { get; set; }
        /// <summary>
        /// Pairs each interval object with a list of weekdays.
        /// </summary>
        public Dictionary<DateIntervalNative, List<DayOfWeek>> Intervals { get; set; }
        /// <summary>
        /// Gives a fresh random Id and an empty interval map, so a period made this way equals no
        /// existing one and has non-null Intervals.
        /// </summary>
        public DiscountPeriodNative()
        {
            Id = Guid.NewGuid();
            Intervals = new Dictionary<DateIntervalNative, List<DayOfWeek>>();
        }
        public DiscountPeriodNative(Guid id, string periodName, [NotNull] Dictionary<DateIntervalNative, List<DayOfWeek>> intervals)
        {
            Id = id;
            PeriodName = periodName;
            // Keeps the caller's dictionary itself, not a copy, so later changes the caller makes
            // to it show up here.
            Intervals = intervals;
        }
        /// <summary>
        /// Identity is the Id alone: hash and Equals ignore PeriodName and Intervals. Two instances
        /// with the same Id but different intervals are therefore equal and collide as keys.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }
        public override bool Equals(object obj)
        {
            if(obj is DiscountPeriodNative)
                return Id.Equals(((DiscountPeriodNative)obj).Id);
            
            return false;
        }
        public override string ToString()
        {
            // Returns null when PeriodName was never set.
            return PeriodName;
        }
    }

    /// <summary>
    /// Keeps default reference equality, so the HashSet in DiscountRightsNative.AllowedRoles treats
    /// two RoleIdentifier objects with the same Id as different members.
    /// </summary>
    public sealed class RoleIdentifier
    {
        private Guid id;
        private string name;
        private bool isAdministrator;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool IsAdministrator
        {
            get { return isAdministrator; }
            set { isAdministrator = value; }
        }

        public RoleIdentifier()
        {
        }

        public RoleIdentifier(Guid id, string name, bool isAdministrator)
        {
            Id = id;
            Name = name;
            IsAdministrator = isAdministrator;
        }

        public override string ToString()
        {
            return Name;
        }
    }

    public sealed class DiscountRightsNative
    {
        private HashSet<RoleIdentifier> allowedRoles;
        private bool mustBeConfirmed;
        private RoleIdentifier confirmedBy;
        private bool forSecondSlidingOnly;

        public HashSet<RoleIdentifier> AllowedRoles
        {
            get { return allowedRoles; }
            set { allowedRoles = value; }
        }

        public bool MustBeConfirmed
        {
            get { return mustBeConfirmed; }
            set { mustBeConfirmed = value; }
        }

        public RoleIdentifier ConfirmedBy
        {
            get { return confirmedBy; }
            set { confirmedBy = value; }
        }

        public bool ForSecondSlidingOnly
        {
            get { return forSecondSlidingOnly; }
            set { forSecondSlidingOnly = value; }
        }

        /// <summary>
        /// Both constructors start with an empty AllowedRoles set. With this one, ConfirmedBy stays
        /// null until assigned.
        /// </summary>
        public DiscountRightsNative()
        {
            AllowedRoles = new HashSet<RoleIdentifier>();
        }

        public DiscountRightsNative(bool mustBeConfirmed, RoleIdentifier confirmedBy, bool forSecondSlidingOnly)
        {
            AllowedRoles = new HashSet<RoleIdentifier>();
            MustBeConfirmed = mustBeConfirmed;
            ConfirmedBy = confirmedBy;
            ForSecondSlidingOnly = forSecondSlidingOnly;
        }
    }

    /// <summary>
    /// Settings shared by every discount model. Rights, DiscountPeriod, DiscountPlaces and the name
    /// strings start null, since the constructor sets only the Id.
    /// </summary>
    public abstract class DiscountTypeNative
    {
        private Guid id;
        private string name;
        private string shortName;
        private bool isConformationRequired;
        private DiscountRightsNative rights;
        private bool applyOnlyInPeriod;
        private bool matchPeriodForEachDish;
        private DiscountPeriodNative discountPeriod;
        private bool deleted;
        private string typeName;
        private bool activated;
        private bool isManual;
        private bool isCard;
        private bool canApplyByCardNumber;
        private bool isAutomatic;
        private bool isCombinable;
        private IList<DiscountPlace> discountPlaces;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public string ShortName
        {
            get { return shortName; }
            set { shortName = value; }
        }

        public bool IsConformationRequired
        {
            get { return isConformationRequired; }
            set { isConformationRequired = value; }
        }

        public DiscountRightsNative Rights
        {
            get { return rights; }
            set { rights = value; }
        }

        public bool ApplyOnlyInPeriod
        {
            get { return applyOnlyInPeriod; }
            set { applyOnlyInPeriod = value; }
        }

        public bool MatchPeriodForEachDish
        {
            get { return matchPeriodForEachDish; }
            set { matchPeriodForEachDish = value; }
        }

        public DiscountPeriodNative DiscountPeriod
        {
            get { return discountPeriod; }
            set { discountPeriod = value; }
        }

        public bool Deleted
        {
            get { return deleted; }
            set { deleted = value; }
        }

        public string TypeName
        {
            get { return typeName; }
            set { typeName = value; }
        }
        public bool Activated
        {
            get { return activated; }
            set { activated = value; }
        }
        public bool IsManual
        {
            get { return isManual; }
            set { isManual = value; }
        }
        public bool IsCard
        {
            get { return isCard; }
            set { isCard = value; }
        }
        public bool CanApplyByCardNumber
        {
            get { return canApplyByCardNumber; }
            set { canApplyByCardNumber = value; }
        }

        public bool IsAutomatic
        {
            get { return isAutomatic; }
            set { isAutomatic = value; }
        }

        public bool IsCombinable
        {
            get { return isCombinable; }
            set { isCombinable = value; }
        }

        public IList<DiscountPlace> DiscountPlaces
        {
            get { return discountPlaces; }
            set { discountPlaces = value; }
        }

        /// <summary>
        /// Each new instance, including each one built through DiscountTypeFactory, gets a fresh
        /// random Id.
        /// </summary>
        protected DiscountTypeNative()
        {
            Id = Guid.NewGuid();
        }
    }

    /// <summary>
    /// The class has no access modifier, so it is internal to the assembly. Its constructor is
    /// private, so the only instances are the ones in StoredTypes.
    /// </summary>
    sealed class DiscountTypeFactory
    {
        public const string DiscountCardTypeName = "DiscountCard";

        private readonly string typeName;
        private readonly string friendlyName;
        private readonly Func<DiscountTypeNative> creator;
        private readonly Type[] specialWizardPages;

        /// <summary>
        /// specialWizardPages keeps the order given, and GetSpecialWizardPages returns pages in
        /// that order. For example, the card entry yields DiscountCardPage and then
        /// DiscountActivationPage.
        /// </summary>
        private DiscountTypeFactory(string typeName, string friendlyName, Func<DiscountTypeNative> creator, params Type[] specialWizardPages)
        {
            this.typeName = typeName;
            this.friendlyName = friendlyName;
            this.creator = creator;
            this.specialWizardPages = specialWizardPages;
        }

        public string TypeName
        {
            get
            {
                return typeName;
            }
        }

        public string FriendlyName
        {
            get
            {
                return friendlyName;
            }
        }

        /// <summary>
        /// Runs the creator delegate on each call, so each call returns a new model with its own Id
        /// rather than a shared instance.
        /// </summary>
        public DiscountTypeNative CreateDiscountType()
        {
            return creator();
        }

        /// <summary>
        /// The LINQ query is deferred: pages are built only when the result is enumerated, and each
        /// enumeration builds new page objects. Each page type needs a public constructor that
        /// accepts a DiscountTypeWrp, or Activator.CreateInstance throws MissingMethodException. A
        /// type not derived from WizardPage fails in Cast with InvalidCastException.
        /// </summary>
        public IEnumerable<WizardPage> GetSpecialWizardPages(DiscountTypeWrp discountTypeWrp)
        {
            return specialWizardPages.Select(pageType => Activator.CreateInstance(pageType, discountTypeWrp)).Cast<WizardPage>();
        }

        public override string ToString()
        {
            return typeName;
        }

        /// <summary>
        /// Three entries in fixed order: lucky ticket, discount card and flyer. The flyer creator
        /// presets manual, combinable, non-automatic and non-card flags along with precheque
        /// printing. The other two creators keep the defaults of their constructors.
        /// </summary>
        public static readonly IEnumerable<DiscountTypeFactory> StoredTypes = new DiscountTypeFactory[]
        {
            new DiscountTypeFactory(
                "LuckyTicket", Resources.DiscountTypeFactoryManagerLuckyTicketFriendlyName, () => new LuckyTicketDiscountTypeNative(),
                typeof(DiscountActivationPage)),
            new DiscountTypeFactory(
                DiscountCardTypeName, Resources.DiscountTypeFactoryManagerDiscountFriendlyName, () => new DiscountCardTypeNative(),
                typeof(DiscountCardPage),
                typeof(DiscountActivationPage)),
            new DiscountTypeFactory(
                "Flyer",
                Resources.DiscountTypeFactoryManagerFlyerFriendlyName,
                () => new FlyerDiscountTypeNative {IsAutomatic = false, IsCombinable = true, IsCard = false, IsManual = true, PrintPrecheque = true},
                typeof(DiscountSettings.DiscountFlyerPage), typeof(DiscountActivationPage))
            
        }.AsReadOnly();
    }

    public sealed class LuckyTicketDiscountTypeNative : DiscountTypeNative
    {
        public LuckyTicketDiscountTypeNative()
        {
        }
    }

    public sealed class ServiceFeeDiscountTypeNative : DiscountTypeNative
    {
        public ServiceFeeDiscountTypeNative()
        {
        }
    }

    /// <summary>
    /// Adds card settings. Non-default starting values are Percent 1, NumOfPrintedDigits 4,
    /// PrintDetailedInPrecheque and CanSetSum true, and an empty rather than null Comment.
    /// ApplicationPriority and MinOrderSum start as null, and DiscountInCategory stays null until
    /// assigned.
    /// </summary>
    public sealed class DiscountCardTypeNative : DiscountTypeNative
    {
        private string comment = "";
        private decimal percent = 1m;
        private int numOfPrintedDigits = 4;
        private bool printDetailedInPrecheque = true;
        private int? applicationPriority;
        private decimal? minOrderSum;
        private bool canSetSum = true;
        private bool isMidaRex1Discount;
        private bool isDefaultMidaRex1Discount;

        public decimal Percent
        {
            get { return percent; }
            set { percent = value; }
        }

        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        public int NumOfPrintedDigits
        {
            get { return numOfPrintedDigits; }
            set { numOfPrintedDigits = value; }
        }

        public bool IsCategorisedDiscount { get; set; }

        public bool PrintDetailedInPrecheque
        {
            get { return printDetailedInPrecheque; }
            set { printDetailedInPrecheque = value; }
        }

        public int? ApplicationPriority
        {
            get { return applicationPriority; }
            set { applicationPriority = value; }
        }

        public IList<PercentDiscountInCategory> DiscountInCategory { get; set; }

        public bool СanBeAppliedSelectively { get; set; }

        public decimal? MinOrderSum
        {
            get { return minOrderSum; }
            set { minOrderSum = value; }
        }

        public bool FixedSumMode { get; set; }

        public bool CanSetSum
        {
            get { return canSetSum; }
            set { canSetSum = value; }
        }

        public bool IsMidaRex1Discount
        {
            get { return isMidaRex1Discount; }
            set { isMidaRex1Discount = value; }
        }

        public bool IsDefaultMidaRex1Discount
        {
            get { return isDefaultMidaRex1Discount; }
            set { isDefaultMidaRex1Discount = value; }
        }

        public decimal Sum { get; set; }
    }

    /// <summary>
    /// Unlike the other variants, this class is not sealed. VisualCode and RemovalType start null,
    /// and PrintPrecheque starts false unless a creator sets it.
    /// </summary>
    public class FlyerDiscountTypeNative : DiscountTypeNative
    {
        public string VisualCode { get; set; }
        public bool PrintPrecheque { get; set; }
        public RemovalTypeNative RemovalType { get; set; }
    }

    public class RemovalTypeNative
    {
        private Guid id;
        private string name;
        private bool writeoff;
        private bool manual;

        public Guid Id
        {
            get { return id; }
            set { id = value; }
        }

        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool Writeoff
        {
            get { return writeoff; }
            set { writeoff = value; }
        }

        public bool Manual
        {
            get { return manual; }
            set { manual = value; }
        }

        public override string ToString()
        {
            return Name;
        }

        /// <summary>
        /// Hash and Equals both use Id only and agree with each other, so instances compare and key
        /// by Id regardless of Name or the flags.
        /// </summary>
        public override int GetHashCode()
        {
            return Id.GetHashCode();
        }

        public override bool Equals(object obj)
        {
            // The as cast accepts derived types too, so a subclass instance with the same Id
            // compares equal, while null or any other type gives false.
            var rtn = obj as RemovalTypeNative;
            if (rtn == null) return false;
            return Id.Equals(rtn.Id);
        }
    }

    /// <summary>
    /// Couples the edited model with the reasons that keep it from being activated. The reasons
    /// belong to the wrapper, so assigning a new DiscountType leaves them as they were.
    /// </summary>
    public class DiscountTypeWrp
    {
        private DiscountTypeNative discountType;
        /// <summary>
        /// Enumeration returns the reasons in ascending order of their integer key. Adding a key
        /// that is already present throws ArgumentException, so each key holds exactly one reason.
        /// </summary>
        private readonly SortedList<int, string> deactiveReasons = new SortedList<int, string>();

        public DiscountTypeWrp(DiscountTypeNative discountType)
        {
            this.discountType = discountType;
        }

        public DiscountTypeNative DiscountType
        {
            get { return discountType; }
            set { discountType = value; }
        }

        /// <summary>
        /// There is no setter, but the returned list is mutable, so callers add and remove reasons
        /// on it directly.
        /// </summary>
        public SortedList<int, string> DeactiveReasons
        {
            get { return deactiveReasons; }
        }

        /// <summary>
        /// True only while no reason is recorded. For example, adding one reason turns it false,
        /// and removing that reason turns it true again.
        /// </summary>
        public bool CanBeActivated
        {
            get { return deactiveReasons.Count == 0; }
        }
    }
}
