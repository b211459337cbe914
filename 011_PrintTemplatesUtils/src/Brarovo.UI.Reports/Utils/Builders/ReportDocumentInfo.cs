/*
 * Carries the id, stores, date-time and number of one document for the report builders to refer
 * to.
 */
using System;
using System.Collections.Generic;

using Brarovo.Data;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class ReportDocumentInfo
    {
        public Guid Id { get; set; }
        public IEnumerable<Store> Stores { get; set; }
        public DateTime DocumentDateTime { get; set; }
        public string DocumentNumber { get; set; }
    }
}
