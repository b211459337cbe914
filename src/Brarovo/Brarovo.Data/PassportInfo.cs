/*
 * Employee passport details held as a read-only value: series, number, issuer and issue date are
 * set once through the public constructor and only read afterwards.
 */
using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Паспортные данные сотрудника
    /// </summary>
    [DataClass("PassportInfo")]
    public class PassportInfo
    {
        private string series;

        private string number;

        private string issuer;

        private DateInfo issueDate;

        /// <summary>
        /// Leaves every field null; with no setters there is no public way to fill them afterwards.
        /// </summary>
        protected PassportInfo()
        {
        }

        /// <summary>
        /// Values are stored as given, with no validation or trimming.
        /// </summary>
        public PassportInfo(string series, string number, string issuer, DateInfo issueDate)
        {
            this.series = series;
            this.number = number;
            this.issuer = issuer;
            this.issueDate = issueDate;
        }

        /// <summary>Серия</summary>
        public string Series
        {
            get { return series; }
        }

        /// <summary>Номер</summary>
        public string Number
        {
            get { return number; }
        }

        /// <summary>Кем выдан</summary>
        public string Issuer
        {
            get { return issuer; }
        }

        /// <summary>Дата выдачи</summary>
        public DateInfo IssueDate
        {
            get { return issueDate; }
        }
    }
}
