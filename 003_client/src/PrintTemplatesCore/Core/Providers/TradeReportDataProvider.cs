/*
 * Converts trade report records into ModelTradeReport print models, one per Containers entry. The
 * header dates and the income, outcome, start and end sums come from the entry's properties. Each
 * record becomes a ModelTradeReportItem with document details, accounts, transaction type and
 * stores. Records are then split by their concrete type: document-level rows fill names and sums,
 * while goods rows fill product, amount, cost and NDS fields.
 */
using System.Collections.Generic;
using Brarovo.Common.Models;
using Brarovo.Common.Models.Records;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Reports.Trade;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class TradeReportDataProvider : TemplateDataProvider<Torg29RecordBase, TradeReportProperties>
    {
        public TradeReportDataProvider()
            : this(null, null)
        {
        }


        public TradeReportDataProvider(List<Torg29RecordBase> items, TradeReportProperties properties)
            : base(items, properties)
        {
        }


        public override List<IModelTemplate> ConvertToModels()
        {
            var lst = new List<IModelTemplate>();
            foreach (var container in Containers)
            {
                // Each container yields one report model with its own header and item list.
                var model = new ModelTradeReport();
                var collection = container.Key;
                var property = container.Value;
                model.Properties.DateFrom = property.DateFrom;
                model.Properties.DateTo = property.DateTo;
                model.Properties.IncomeSum = property.IncomeSum;
                model.Properties.OutcomeSum = property.OutcomeSum;
                model.Properties.StartSum = property.StartSum;
                model.Properties.EndSum = property.EndSum;

                foreach (var item in collection)
                {
                    // HasProceeds is true only for sales documents and outgoing invoices; every
                    // other document type gets false.
                    var newItem = new ModelTradeReportItem
                                      {
                                          IsIncome = item.IsIncome,
                                          Document = new ModelTradeReportItem.DocumentInfo
                                                         {
                                                             Comment = item.DocumentComment,
                                                             Date = item.DocumentDate,
                                                             Num = item.DocumentNumber,
                                                             IncomeNum = item.IncomingDocumentNumber,
                                                             Type = ConverterToEntity.ToModelDocumentType(item.DocumentType)
                                                         },
                                          HasProceeds = (Equals(item.DocumentType, Brarovo.Data.DocumentType.SALES_DOCUMENT) ||
                                                         Equals(item.DocumentType, Brarovo.Data.DocumentType.OUTGOING_INVOICE)),                                         
                                          RevenueAccount = ConverterToEntity.ToModelAccount(item.RevenueAccount),
                                          ExpenseAccount = ConverterToEntity.ToModelAccount(item.ExpenseAccount),
                                          TransactionType = ConverterToEntity.ToModelTransactionType(item.TransactionType),
                                          IncomeStore = ConverterToEntity.ToModelStore(item.IncomeStore),
                                          OutgoneStore = ConverterToEntity.ToModelStore(item.OutgoneStore)
                                      };

                    // Torg29Record rows carry document-level values: the name, the report name,
                    // and the goods, container and document sums.
                    var baseRecord = item as Torg29Record;
                    if (baseRecord!=null)
                    {   
                        newItem.Name = baseRecord.Name;
                        newItem.ReportName = baseRecord.ReportName;
                        newItem.ProductSum = baseRecord.GoodsSumm;
                        newItem.ContainerSum = baseRecord.ContainerSumm;
                        newItem.DocumentSum = baseRecord.DocumentSum;
                    }
                    else
                    {   
                        // Any record that is not a Torg29Record is cast to Torg29GoodsRecord, so
                        // another subclass of Torg29RecordBase would throw InvalidCastException
                        // here; items must be one of these two types.
                        var goodsBaseRecord = (Torg29GoodsRecord) item;
                        // Goods rows fill the product, the amount in measure unit, the cost per
                        // unit, the cost with and without NDS, and the NDS sum and percent; the
                        // document-level fields are not assigned.
                        newItem.Product = ConverterToEntity.ToModelProduct(goodsBaseRecord.Nomenclature);
                        newItem.AmountInMeasureUnit = goodsBaseRecord.AmountInMeasureUnit;
                        newItem.CostPricePerUnit = goodsBaseRecord.CostPricePerUnit;
                        newItem.CostPrice = goodsBaseRecord.CostPrice;
                        newItem.CostPriceWithoutNds = goodsBaseRecord.CostPriceWithoutNDS;
                        newItem.NdsSum = goodsBaseRecord.NDSSum;
                        newItem.NdsPercent = goodsBaseRecord.NDSPercent;
                    }
                    // Items are added in input order, which keeps the record sequence of the
                    // report.
                    model.Items.Add(newItem);
                }
                lst.Add(model);
            }
            return lst;
        }
    }
}
