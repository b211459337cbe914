/*
 * Holds one staff role's pay terms (advance, hourly rate and fixed salary), the time of day after
 * which overtime starts, and two flags: working on another person's card and administrator rights.
 * Every property is a plain get/set over its private field, with no validation and no derived
 * values.
 */
using System;
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Роль (должность) сотрудника: оплата труда и права входа
    /// </summary>
    [DataClass("Role")]
    public class Role : NamedEntity
    {
        private string code;

        private string comment;

        /// <summary>
        /// Nullable like the other two pay amounts, so an unset value stays distinct from an
        /// explicit 0.
        /// </summary>
        private decimal? advance;

        /// <summary>
        /// Neither constructor sets this, so it keeps its default until it is assigned.
        /// </summary>
        private DayTime attendanceOvertime;

        private bool canWorkBySubstitutedCard;

        private decimal? paymentPerHour;

        private decimal? steadySalary;

        private bool administrator;

        protected Role()
        {
        }

        /// <summary>
        /// Only id and name are set here. The pay amounts start as null, both flags start as false,
        /// and code and comment stay null until they are assigned.
        /// </summary>
        public Role(Guid id, string name)
            : base(id, name)
        {
        }

        /// <summary>Код</summary>
        public string Code
        {
            get { return code; }
            set { code = value; }
        }

        /// <summary>Комментарий</summary>
        public string Comment
        {
            get { return comment; }
            set { comment = value; }
        }

        /// <summary>Аванс</summary>
        public decimal? Advance
        {
            get { return advance; }
            set { advance = value; }
        }

        /// <summary>Время, после которого начинается переработка</summary>
        public DayTime AttendanceOvertime
        {
            get { return attendanceOvertime; }
            set { attendanceOvertime = value; }
        }

        /// <summary>Может работать по чужой карте</summary>
        public bool CanWorkBySubstitutedCard
        {
            get { return canWorkBySubstitutedCard; }
            set { canWorkBySubstitutedCard = value; }
        }

        /// <summary>Оплата за час</summary>
        public decimal? PaymentPerHour
        {
            get { return paymentPerHour; }
            set { paymentPerHour = value; }
        }

        /// <summary>Оклад</summary>
        public decimal? SteadySalary
        {
            get { return steadySalary; }
            set { steadySalary = value; }
        }

        /// <summary>Роль администратора</summary>
        public bool Administrator
        {
            get { return administrator; }
            set { administrator = value; }
        }
    }
}
