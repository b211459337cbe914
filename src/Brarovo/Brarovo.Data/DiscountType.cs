/*
 * Describes one discount type as a named entity with a short name for the precheck, flags for how
 * it is applied, optional rights and schedule, and optional limits by restaurant section and
 * department. Every property is a plain field-backed getter and setter with no checks, so this
 * class does not keep the flags consistent with one another or with DiscountPeriod and Rights.
 * TypeName is virtual and returns null here; derived types can override it to name their kind.
 */
using System;
using System.Collections.Generic;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Тип скидки
    /// </summary>
    [DataClass("DiscountType")]
    public class DiscountType : NamedEntity
    {
        /// <summary>
        /// Starts as the full name when the public constructor is used, and as null with the
        /// protected one.
        /// </summary>
        private LocalizableValue shortName;

        private bool isConformationRequired;

        private bool applyOnlyInPeriod;

        private bool matchPeriodForEachDish;

        private bool activated;

        private bool isAutomatic;

        private bool isCard;

        private bool canApplyByCardNumber;

        private bool isManual;

        private bool isCombinable;

        /// <summary>
        /// Not created by either constructor, so it stays null until assigned.
        /// </summary>
        private DiscountRights rights;

        /// <summary>
        /// Holds a reference to a DiscountPeriod object; setting it does not change
        /// ApplyOnlyInPeriod, and clearing that flag does not clear this field.
        /// </summary>
        private DiscountPeriod discountPeriod;

        /// <summary>
        /// Neither constructor initialises this or departments, so both start as null, meaning no
        /// restriction; an empty collection is a different value from null.
        /// </summary>
        private List<RestaurantSection> sections;

        private HashSet<DepartmentEntity> departments;

        protected DiscountType()
        {
        }

        public DiscountType(Guid id, string name)
            : base(id, name)
        {
            // Copies the name once, so a later change of Name does not update the short name.
            shortName = new LocalizableValue(name);
        }

        /// <summary>Название в пречеке</summary>
        public LocalizableValue ShortName
        {
            get { return shortName; }
            // Accepts null and replaces the whole LocalizableValue.
            set { shortName = value; }
        }

        /// <summary>Применение скидки требует подтверждения</summary>
        public bool IsConformationRequired
        {
            get { return isConformationRequired; }
            set { isConformationRequired = value; }
        }

        /// <summary>Скидка действует только в период <see cref="DiscountPeriod"/></summary>
        public bool ApplyOnlyInPeriod
        {
            get { return applyOnlyInPeriod; }
            set { applyOnlyInPeriod = value; }
        }

        /// <summary>Период проверяется для каждого блюда (по времени его добавления), а не для всего заказа</summary>
        public bool MatchPeriodForEachDish
        {
            get { return matchPeriodForEachDish; }
            set { matchPeriodForEachDish = value; }
        }

        /// <summary>Скидка активна</summary>
        public bool Activated
        {
            get { return activated; }
            set { activated = value; }
        }

        /// <summary>Применяется автоматически</summary>
        public bool IsAutomatic
        {
            get { return isAutomatic; }
            set { isAutomatic = value; }
        }

        /// <summary>Применяется по карте</summary>
        public bool IsCard
        {
            get { return isCard; }
            set { isCard = value; }
        }

        /// <summary>Карту можно ввести номером</summary>
        public bool CanApplyByCardNumber
        {
            get { return canApplyByCardNumber; }
            set { canApplyByCardNumber = value; }
        }

        /// <summary>Применяется вручную</summary>
        public bool IsManual
        {
            get { return isManual; }
            set { isManual = value; }
        }

        /// <summary>Совместима с другими скидками</summary>
        public bool IsCombinable
        {
            get { return isCombinable; }
            set { isCombinable = value; }
        }

        /// <summary>Права на применение</summary>
        public DiscountRights Rights
        {
            get { return rights; }
            set { rights = value; }
        }

        /// <summary>Период действия (расписание)</summary>
        public DiscountPeriod DiscountPeriod
        {
            get { return discountPeriod; }
            set { discountPeriod = value; }
        }

        /// <summary>Вид скидки: "LuckyTicket", "DiscountCard", "Flyer", "ServiceFee"</summary>
        public virtual string TypeName
        {
            // Always null in this base class.
            get { return null; }
        }

        /// <summary>Отделения предприятия, где действует скидка (null - везде)</summary>
        public List<RestaurantSection> Sections
        {
            get { return sections; }
            // Stores the given list itself, so later changes to it by the caller show up here.
            set { sections = value; }
        }

        /// <summary>Подразделения сети, где действует скидка (null - везде)</summary>
        public HashSet<DepartmentEntity> Departments
        {
            get { return departments; }
            set { departments = value; }
        }
    }
}
