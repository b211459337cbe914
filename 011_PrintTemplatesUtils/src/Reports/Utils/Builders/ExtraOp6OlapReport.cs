/*
 * Reshapes OP6 OLAP rows into one group of items per store. Each item holds the net quantity moved
 * into or out of that store for a dish, code, unit and payment type. GetOp6Data builds those
 * groups, and GetPrintTemplateFactory supplies ExtraOP6ReportFactory to print them.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.Linq;

using JetBrains.Annotations;

using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Reports.OP6;

namespace Brarovo.UI.PrintTemplates.Utils
{
    public class ExtraOp6OlapReport : Op6OlapReport
    {
        /// <summary>
        /// Конструктор.
        /// </summary>
        /// <param name="sessionId">Id сессии.</param>
        /// <param name="sessionDateTime">Дата сессии.</param>
        /// <exception cref="SqlException">SqlException</exception>
        public ExtraOp6OlapReport(Guid sessionId, DateTime sessionDateTime)
            : base(sessionId, sessionDateTime)
        { }

        [NotNull]
        protected override IEnumerable<IGrouping<Pair<Guid, Guid>, OP6TemplateItem>> GetOp6Data([NotNull] Report source)
        {
            // Store ids come from both the source and the target columns. Union removes
            // duplicates, and a missing target becomes Guid.Empty, which the loop skips. Both
            // columns must hold Guid strings when present, or new Guid throws.
            var ids = source.Data
                .Select(p => new Guid(p[StoreFromId].ToString()))
                .Union(
                    source.Data.Select(p => p[StoreToID] != null ? new Guid(p[StoreToID].ToString()) : Guid.Empty));
            var res = new List<IGrouping<Pair<Guid, Guid>, OP6TemplateItem>>();

            //Бегаем по всем складам.
            foreach (Guid id in ids.Where(s => s != Guid.Empty))
            {
                // Each store gets only the rows where it is the source or the target, grouped by
                // product and payment type. The trailing GroupBy wraps them under one key made of
                // the store id and Guid.Empty.
                res.AddRange(
                    source.Data
                        .Select(
                            p =>
                            new
                            {
                                StoreFromId = new Guid(p[StoreFromId].ToString()),
                                StoreToID = p[StoreToID] != null ? new Guid(p[StoreToID].ToString()) : Guid.Empty,
                                ProductName = p[DishName].ToString(),
                                ProductCode = p[DishCode] != null ? p[DishCode].ToString() : "",
                                ProductMeasureUnit = p[DishMeasureUnit].ToString(),
                                PaymentType = GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()),
                                Amount = Convert.ToDecimal(p[DishAmountInt])
                            })
                        .Where(i => i.StoreFromId == id || i.StoreToID == id)
                        .GroupBy(
                            i => new { i.ProductName, i.ProductCode, i.ProductMeasureUnit, i.PaymentType },
                            (i, list) =>
                            {
                                // Net quantity is incoming minus outgoing, so receiving 5 and
                                // sending 2 gives 3. A row with the store on both sides cancels to
                                // 0.
                                var sum = list.Where(a => a.StoreToID == id).Sum(a => a.Amount)
                                          - list.Where(a => a.StoreFromId == id).Sum(a => a.Amount);
                                return new OP6TemplateItem(i.ProductName, i.ProductCode, i.ProductMeasureUnit, i.PaymentType, sum);
                            })
                        .GroupBy(i => new Pair<Guid,Guid>(id, Guid.Empty), i => i));
            }

            return res;
        }

        [NotNull]
        protected override OP6MultiReportFactory GetPrintTemplateFactory(
            [NotNull] SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> report)
        {
            return new ExtraOP6ReportFactory(report);
        }
    }
}
