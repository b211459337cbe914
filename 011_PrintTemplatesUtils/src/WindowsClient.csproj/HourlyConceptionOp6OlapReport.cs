/*
 * Builds OP-6 report data for a shift session, split by conception and, for some payment types, by
 * closing hour. GetConceptionData turns each report row into an item, keeps rows whose stores pass
 * ContainsSameDepartment, and groups them by conception. Within a conception, items are grouped by
 * payment type through GroupOP6TemplateItems, which gives hourly types hour buckets plus a
 * per-type total. CreateMainTotalColumn then adds an overall total per product. The resulting
 * dictionary is handed to an hourly print-template factory.
 */
#region

using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using JetBrains.Annotations;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Utils.Properties;
using Brarovo.UI.PrintTemplates.Reports.OP6;

#endregion

namespace Brarovo.UI.PrintTemplates.Utils
{
	/// <summary>
	/// OP-6 с почасовым разбиением по сеансу смены.
	/// </summary>
	public class HourlyConceptionOp6OlapReport: ConceptionOp6OlapReport
	{
		/// <summary>
		/// Key of the report column whose value is read per row as the closing hour.
		/// </summary>
		protected const string HourClose = "HourClose";

		public HourlyConceptionOp6OlapReport(Guid sessionId, DateTime sessionDateTime) : base(sessionId, sessionDateTime)
		{
		}
		public override IEnumerable<string> ColFields
		{
			get
			{
				// Payment type comes first, then hour, so columns are split by hour inside each
				// payment type.
				return new List<string> {NonCashPaymentTypeId, HourClose};
			}
		}

		private bool IsHourlyPaymentType(string paymentTypeId)
		{
			// A payment type is hourly only when its document processor is a transformation whose
			// operation is ADDITION.
			var pt = GetConfigurablePaymentType(paymentTypeId);
			return pt.DocumentProcessor is TransformationDocumentProcessor &&
			       ((TransformationDocumentProcessor) pt.DocumentProcessor).Operation == ItemOperation.ADDITION;
		}

		[NotNull]
		protected override Dictionary<OP6TemplateProperties, List<OP6TemplateItem>> GetConceptionData(
			[NotNull] Report source)
		{
			// Each row becomes an anonymous record. StoreTo is null when the row has no target
			// store, and ContainsSameDepartment receives that null.
			var ret = source.Data.Select(p =>
				new
				{
					StoreFrom =
						Framework.Data.EntityManager.INSTANCE.Get<Store>(
							new Guid(p[StoreFromId].ToString())),
					StoreTo = p[StoreToID] == null ? null : Framework.Data.EntityManager.INSTANCE.Get<Store>(
							new Guid(p[StoreToID].ToString())),
					Conception = GetConceptionName(p[NonCashPaymentTypeId].ToString()),
					Item = new OP6TemplateItem(
						p[DishName].ToString(),
						p[DishCode] != null ? p[DishCode].ToString() : "",
						p[DishMeasureUnit].ToString(),
						GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()),
						p[NonCashPaymentTypeId].ToString(),
						GetConfigurablePaymentTypeName(p[NonCashPaymentTypeId].ToString()),
						GetAmountByPaymentTypeOperation(p[NonCashPaymentTypeId].ToString(),
							Convert.ToDecimal(p[DishAmountInt])),
						Convert.ToInt32(p[HourClose]))
				}
			).Where(i => ContainsSameDepartment(i.StoreFrom, i.StoreTo)).
				GroupBy(i => i.Conception, (c, list) =>
				{
					// The header is built from the StoreFrom of the first row in the conception
					// group.
					var properties = new OP6TemplateProperties(PrintTemplateHeaderSettingsHelper.Create(new List<Store>
					{
						list.First().StoreFrom
					}), "", "", sessionDateTime, c);
					// Items are grouped by payment type id and flattened, so each payment type is
					// processed on its own.
					var temp = list.Select(j => j.Item).GroupBy(n => n.PaymentTypeId, GroupOP6TemplateItems).SelectMany(g => g).ToList();
					// Payment types that GetRemainingPaymentTypes returns for the source are kept
					// if they belong to the same conception. They feed only the sort name of the
					// total column.
					var onlyTypes = GetRemainingPaymentTypes(source).Where(pt => GetConceptionName(pt) == c);
					var totalColumn = CreateMainTotalColumn(temp, onlyTypes).ToList();
					temp.AddRange(totalColumn);
					return new KeyValuePair<OP6TemplateProperties, List<OP6TemplateItem>>(properties, temp);
				}).ToDictionary(p => p.Key, p => p.Value);
			return ret;
		}

		[NotNull]
		private IEnumerable<OP6TemplateItem> GroupOP6TemplateItems(string paymentTypeId, IEnumerable<OP6TemplateItem> list)
		{
			if (!list.Any())
				return list;

			// The first item supplies the payment type fields for every built row. It also
			// supplies the product for the zero-hour fill rows.
			var first = list.First();
			// для платежеспобных и расходных типов не крутим как таковые часы
			if (!IsHourlyPaymentType(paymentTypeId))
				return list.GroupBy(i => new { i.ProductName, i.ProductCode, i.ProductUnit }, (elem, items) =>
				{
					return new OP6TemplateItem(elem.ProductName, elem.ProductCode, elem.ProductUnit,
						first.PaymentType, first.PaymentTypeId, first.PaymentType, items.Sum(n => n.Amount), 0);
				});

			// слили все товары по имени, часы до 10 и после 22 сведены в крайние часы
			var result = list.GroupBy(i => new { i.ProductName, i.ProductCode, i.ProductUnit }, (elem, items) =>
			{
				// Example: for one product with amounts 2 at hour 8, 3 at hour 9, 1 at hour 15 and
				// 4 at hour 23, the rows are 5 at hour 10, 1 at hour 15 and 4 at hour 22.
				var earlySum = items.Where(i => i.NumericHour <= 10).Sum(j => j.Amount);
				var lateSum = items.Where(i => i.NumericHour >= 22).Sum(j => j.Amount);
				var hours = new List<OP6TemplateItem>();
				hours.Add(new OP6TemplateItem(elem.ProductName, elem.ProductCode, elem.ProductUnit, first.PaymentType,
					first.PaymentTypeId, first.PaymentType, earlySum, 10));
				// Middle hours keep their original items unmerged, so two items with the same
				// product and hour stay as separate rows.
				hours.AddRange(items.Where(i => i.NumericHour > 10 && i.NumericHour < 22).ToList());
				hours.Add(new OP6TemplateItem(elem.ProductName, elem.ProductCode, elem.ProductUnit, first.PaymentType,
					first.PaymentTypeId, first.PaymentType, lateSum, 22));
				return hours;
			}).SelectMany(n => n).ToList();

			// добавляем строки с нулевыми часами
			for (int h = 10; h <= 22; h++)
			{
				// The check runs on the original list, not on the bucketed result, and fill rows
				// use only the first item's product.
				if (!list.Any(r => r.NumericHour == h))
					result.Add(new OP6TemplateItem(first.ProductName, first.ProductCode, first.ProductUnit, first.PaymentType,
						first.PaymentTypeId, first.PaymentType, 0, h));
			}

			// The per-type total is summed over the result, including the bucket and zero rows.
			// This gives 10 for the example above.
			result.AddRange(AddHourlyTotalColumn(first.PaymentTypeId, first.PaymentType, result));

			return result;
		}

		[NotNull]
		private static IEnumerable<OP6TemplateItem> AddHourlyTotalColumn(string paymentTypeId, string paymentType, IEnumerable<OP6TemplateItem> list)
		{
			var total = Resources.HourlyTotalColumnName;
			var result = list.GroupBy(n => new { n.ProductName, n.ProductCode, n.ProductUnit }, (e, items) =>
			{
				var sum = items.Sum(r => r.Amount);
				var col = new OP6TemplateItem(e.ProductName, e.ProductCode, e.ProductUnit, total, paymentTypeId,
					paymentType + total, sum, 0);
				return new List<OP6TemplateItem>{col};
			}).SelectMany(n => n).ToList();

			return result;
		}

		[NotNull]
		private static IEnumerable<OP6TemplateItem> CreateMainTotalColumn(IEnumerable<OP6TemplateItem> list,
			IEnumerable<ConfigurablePaymentType> remainTypes)
		{
			var total = Resources.AllTotalColumnName;
			var sortNames = list.Select(i => i.SortPaymentType).Distinct().ToList();
			sortNames.AddRange(remainTypes.Select(j => j.NameLocal).ToList());
			// The total's sort name is the greatest name by default string ordering plus the
			// suffix, so the overall column sorts last.
			var sortTotal = sortNames.OrderBy(i => i).Last() + total;
			// Only hour-0 items are summed: merged non-hourly rows and per-type totals. Hourly
			// rows are therefore not counted twice.
			var result = list.Where(i => i.NumericHour == 0).GroupBy(n => new {n.ProductName, n.ProductCode, n.ProductUnit}, (e, items) =>
			{
				var sum = items.Sum(r => r.Amount);
				// The overall total carries Guid.Empty as its payment type id.
				var col = new OP6TemplateItem(e.ProductName, e.ProductCode, e.ProductUnit, total, Guid.Empty.ToString(),
					sortTotal, sum, 0);
				return new List<OP6TemplateItem> {col};
			}).SelectMany(n => n).ToList();

			return result;
		}

		[NotNull]
		protected override OP6MultiReportFactory GetPrintTemplateFactory([NotNull] SortedDictionary<OP6TemplateProperties, IEnumerable<OP6TemplateItem>> report)
		{
			return new HourlyConceptionOP6ReportFactory(report);
		}
	}
}
