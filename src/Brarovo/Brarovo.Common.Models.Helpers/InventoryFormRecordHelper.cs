using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;

namespace Brarovo.Common.Models.Helpers
{
    /// <summary>
    /// Шаги заполнения формы инвентаризации: записи по строкам документа (второй шаг), затем их стоимость
    /// по себестоимости, зафиксированной сервером при проведении (третий шаг)
    /// </summary>
    public static class InventoryFormRecordHelper
    {
        /// <summary>
        /// Записи по строкам инвентаризации: фактический и учётный остаток, фасовка и штрихкод
        /// </summary>
        public static IEnumerable<InventoryFormRecord> GetSecondStepRecords(IncomingInventory inventory)
        {
            return inventory.Items.Select(item => new InventoryFormRecord
            {
                ItemId = item.Id,
                Product = item.Product,
                Container = item.Container,
                Barcode = BarcodeRecord.Of(item.Product, item.Barcode, item.Container),
                FullAmount = item.Amount,
                ContainerCount = item.Container != null && item.Container.Count != 0 ? item.Amount / item.Container.Count : item.Amount,
                BookCount = item.AmountBefore
            }).ToList();
        }

        /// <summary>
        /// Себестоимость строк проведённой инвентаризации: id строки -> себестоимость её фактического остатка
        /// </summary>
        public static Dictionary<Guid, decimal> GetFixedItemsCosts(Guid documentId)
        {
            return ServiceClientFactory.DocumentService.GetDocumentsItemsCosts(new List<Guid> { documentId }).CallSync();
        }

        /// <summary>
        /// Записи инвентаризации склада store на дату date со стоимостью: себестоимость единицы - из себестоимости
        /// строки (costs); у строки без фактического остатка или без себестоимости стоимость ещё не известна
        /// </summary>
        public static IEnumerable<InventoryFormRecord> GetThirdStepRecords(Dictionary<Guid, decimal> costs, IEnumerable<InventoryFormRecord> records,
            DateTime date, Store store, Guid documentId)
        {
            foreach (var record in records)
            {
                decimal cost;
                decimal? unitCost = null;
                if (record.FullAmount != 0 && costs.TryGetValue(record.ItemId, out cost))
                {
                    unitCost = cost / record.FullAmount;
                }

                var known = unitCost != null;
                record.FullAdditionCount = record.FullAmount - record.BookCount;
                record.CostPrice = new EvaluableDecimalValue(!known, unitCost);
                record.SumAfter = new EvaluableDecimalValue(!known, unitCost * record.FullAmount);
                record.SumBefore = new EvaluableDecimalValue(!known, unitCost * record.BookCount);
                record.FullAdditionCostPrice = new EvaluableDecimalValue(!known, unitCost * record.FullAdditionCount);
                yield return record;
            }
        }
    }
}
