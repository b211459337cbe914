/*
 * Carries the header fields of a write-off act, for either one document or a summary over a
 * period, together with the amount in words. The first constructor fills the document fields. The
 * second sets only the period, so Date stays null and the other document fields stay null.
 * SortKeys supplies the date, number, period and header name to the base class.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.UI.PrintTemplates.Data.WriteOff
{
    /// <summary>
    /// Реквизиты акта о списании: документа (счёт, номер, дата, склады, комментарий, основание) или сводного за период;
    /// сумма прописью
    /// </summary>
    public class WriteOffTemplateProperties : TemplateProperties
    {
        /// <summary>
        /// Stores is copied into a new list, so later changes to the passed sequence do not show up
        /// here; a null sequence throws.
        /// </summary>
        public WriteOffTemplateProperties(PrintTemplateHeaderSettings header, string sumText, string account, string accountCode, string number,
            DateTime date, IEnumerable<string> stores, string comment, string reason)
            : base(header)
        {
            SumText = sumText;
            Account = account;
            AccountCode = accountCode;
            Number = number;
            Date = date;
            Stores = stores.ToList();
            Comment = comment;
            Reason = reason;
        }

        public WriteOffTemplateProperties(PrintTemplateHeaderSettings header, string sumText, string period)
            : base(header)
        {
            SumText = sumText;
            Period = period;
            // An empty list rather than null, so readers of Stores get no null in the period case.
            Stores = new List<string>();
        }

        /// <summary>Сумма прописью</summary>
        public string SumText { get; private set; }

        /// <summary>Счёт списания</summary>
        public string Account { get; private set; }

        public string AccountCode { get; private set; }

        public string Number { get; private set; }

        /// <summary>Дата документа (null - сводный акт за период)</summary>
        public DateTime? Date { get; private set; }

        /// <summary>
        /// Period text; it stays null for a single-document act.
        /// </summary>
        public string Period { get; private set; }

        /// <summary>Склады, с которых списано</summary>
        public IList<string> Stores { get; private set; }

        public string Comment { get; private set; }

        /// <summary>Основание списания</summary>
        public string Reason { get; private set; }

        protected override object[] SortKeys
        {
            // A period act has null Date and Number here, so only its Period and header name tell
            // it apart from others.
            get { return new object[] { Date, Number, Period, Header.Name }; }
        }
    }
}
