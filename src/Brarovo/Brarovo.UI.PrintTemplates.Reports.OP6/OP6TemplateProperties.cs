/*
 * Immutable properties of one ОП-6 form, used as the SortedDictionary key. Its sort keys fix the
 * order in which the forms are created.
 */
using System;

namespace Brarovo.UI.PrintTemplates.Reports.OP6
{
    /// <summary>
    /// Реквизиты ОП-6: склад-отправитель, склад-получатель, дата смены и концепция
    /// </summary>
    public class OP6TemplateProperties : TemplateProperties
    {
        public OP6TemplateProperties(PrintTemplateHeaderSettings header, string sender, string receiver, DateTime date, string conception)
            : base(header)
        {
            Sender = sender;
            Receiver = receiver;
            Date = date;
            Conception = conception;
        }

        public string Sender { get; private set; }

        public string Receiver { get; private set; }

        public DateTime Date { get; private set; }

        public string Conception { get; private set; }

        /// <summary>
        /// The keys are listed as date, concept, sender, receiver and organization name. Two
        /// properties that agree on all five compare as the same dictionary key.
        /// </summary>
        protected override object[] SortKeys
        {
            get { return new object[] { Date, Conception, Sender, Receiver, Header.Name }; }
        }
    }
}
