/*
 * Header of the write-off act print model. It holds a default store, a receiving store and the
 * write-off account, each an independent reference that may be null.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Writeoff
{
    /// <summary>
    /// Шапка документа «Акт списания» для печати
    /// </summary>
    [Description("Документ")]
    public class ModelWriteoffProperties
    {
        [Description("Номер")]
        public string Number { get; set; }

        [Description("Дата")]
        public DateTime Date { get; set; }

        [Description("Концепция")]
        public ModelConception Conception { get; set; }

        [Description("Комментарий")]
        public string Comment { get; set; }

        /// <summary>
        /// DefaultStore and StoreTo are two separate fields; the code does not require them to
        /// match or both to be set.
        /// </summary>
        [Description("Склад")]
        public ModelStore DefaultStore { get; set; }

        [Description("Склад-получатель")]
        public ModelStore StoreTo { get; set; }

        [Description("Счёт списания")]
        public ModelAccount AccountTo { get; set; }
    }
}
