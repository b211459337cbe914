/*
 * Does the same job for sales documents. OnGetDataFromServer keeps only SalesDocument entries,
 * builds a SalesInvoiceProperties header from each and wraps every SalesDocumentItem in an
 * InvoiceRecord, then stores the row list and header together in Containers. ConvertToModels later
 * turns each stored pair into a ModelSalesInvoice, mapping header entities and row values through
 * ConverterToEntity. Unlike the returned-invoice header, this one carries a revenue account and no
 * caption text, and the supplier is passed to each row instead of the header.
 */
#region Usings

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Common.Static.StaticProviders;
using Brarovo.Data;
using Brarovo.Framework.Primitives;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Documents.SalesInvoice;
using Brarovo.UI.PrintTemplates.Models.Entity;

#endregion

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
	public class SalesInvoiceDataProvider : DocumentTemplateDataProvider<InvoiceRecord, SalesInvoiceProperties>
	{
		/// <summary>
		/// Passes null items and properties to the base; rows and headers come from the server
		/// step.
		/// </summary>
		public SalesInvoiceDataProvider() :
			this(null, null)
		{
		}

		public SalesInvoiceDataProvider(List<InvoiceRecord> items, SalesInvoiceProperties properties) :
			base(items, properties)
		{
		}

		protected override void OnGetDataFromServer(List<AbstractDocument> serverRecords,
			Dictionary<Guid, decimal> costs)
		{
			foreach (var document in serverRecords)
			{
				// Any document that is not a SalesDocument yields null here and is skipped.
				var returnedInvoice = document as SalesDocument;

				if (returnedInvoice != null)
				{
					var receiptProperty = new SalesInvoiceProperties
					{
						Number = returnedInvoice.DocumentNumber,
						Date = returnedInvoice.DateIncoming,
						Conception = returnedInvoice.Conception,
						Comment = returnedInvoice.Comment,
						DefaultStore = returnedInvoice.DefaultStore,
						AccountRevenue = returnedInvoice.RevenueAccount,
						AccountTo = returnedInvoice.AccountTo
					};

					var list = new List<InvoiceRecord>();
					// One BindingList is created per document and handed to every InvoiceRecord of
					// that document, so the rows of one sales invoice share it while different
					// invoices do not.
					var bindingList = new BindingList<InvoiceRecord>();
					var salesDocumentItems = returnedInvoice.Items.OfType<SalesDocumentItem>();
					foreach (var item in salesDocumentItems)
					{
						// The document's Supplier is given to each row, since the header does not
						// carry it.
						list.Add(new InvoiceRecord(item, returnedInvoice.Supplier, bindingList));
					}

					// The row list is the key, giving each sales document its own entry.
					Containers.Add(list, receiptProperty);
				}
			}
		}

		/// <summary>
		/// Переопределяем обработку модели
		/// </summary>
		public override List<IModelTemplate> ConvertToModels()
		{
			var tempModels = new List<IModelTemplate>();

			foreach (var container in Containers)
			{
				var modelInvoice = new ModelSalesInvoice();

				var items = container.Key;
				var properties = container.Value;

				modelInvoice.Properties.Number = properties.Number;
				modelInvoice.Properties.Date = properties.Date;
				modelInvoice.Properties.Conception = ConverterToEntity.ToModelConception(properties.Conception);
				modelInvoice.Properties.Comment = properties.Comment;
				modelInvoice.Properties.DefaultStore = ConverterToEntity.ToModelStore(properties.DefaultStore);
				modelInvoice.Properties.AccountRevenue = ConverterToEntity.ToModelAccount(properties.AccountRevenue);
				modelInvoice.Properties.AccountTo = ConverterToEntity.ToModelAccount(properties.AccountTo);

				foreach (var item in items)
				{
					var modelItem = new ModelSalesInvoiceItem();

					modelItem.Product = ConverterToEntity.ToModelProduct(item.Product);
					modelItem.Store = ConverterToEntity.ToModelStore(item.Store);
					// The barcode is converted only when the row has one; otherwise the model
					// Barcode stays null.
					modelItem.Barcode = item.Barcode != null ? ConverterToEntity.ToModelBarcodeContainer(item.Barcode.BarcodeContainer): null;
					modelItem.Container = ConverterToEntity.ToModelContainer(item.Container);
					modelItem.MainUnit = ConverterToEntity.ToModelMeasureUnit(item.Product.MainUnit);
					// Row values map under different names: PackageAmount becomes ContainerCount,
					// InCount becomes Amount and InPrice becomes SumTotal.
					modelItem.ContainerCount = item.PackageAmount;
					modelItem.Amount = item.InCount;
					modelItem.SumContainer = item.Price;
					modelItem.SumTotal = item.InPrice;
					modelItem.SumWithoutNds = item.SummWithoutNDS;
					modelItem.NdsPercent = item.Nds;
					modelItem.NdsSum = item.NDSSumm;
					modelItem.CostPrice = ConverterToEntity.ToModelEvaluableDecimalValue(item.CostPrice);
					// Here the cost price sum goes through the converter like CostPrice.
					modelItem.CostPriceSum = ConverterToEntity.ToModelEvaluableDecimalValue(item.CostPriceSummary);
					modelItem.AmountBefore = item.ChangeBefore;
					modelItem.AmountAfter = item.ChangeAfter;
					modelItem.Discount = item.Discount;

					modelInvoice.Items.Add(modelItem);
				}

				tempModels.Add(modelInvoice);
			}

			return tempModels;
		}
	}
}
