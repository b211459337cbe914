/*
 * Header of the transformation act print model: the usual number, date, conception and comment,
 * two stores, and a description of the source product.
 */
using System;
using System.ComponentModel;
using Brarovo.UI.PrintTemplates.Models.Entity;

namespace Brarovo.UI.PrintTemplates.Models.Documents.Transformation
{
    /// <summary>
    /// Шапка документа «Акт переработки» для печати
    /// </summary>
    [Description("Документ")]
    public class ModelTransformationProperties
    {
        [Description("Номер")]
        public string Number { get; set; }

        [Description("Дата")]
        public DateTime Date { get; set; }

        [Description("Концепция")]
        public ModelConception Conception { get; set; }

        [Description("Комментарий")]
        public string Comment { get; set; }

        [Description("Склад-отправитель")]
        public ModelStore StoreFrom { get; set; }

        [Description("Склад-получатель")]
        public ModelStore StoreTo { get; set; }

        /// <summary>
        /// The source product has the same BaseModelDocumentItem shape as a line, so product,
        /// quantity, container and cost of the input are reached the same way as in the Items rows.
        /// </summary>
        [Description("Исходный продукт")]
        public BaseModelDocumentItem ProductInfo { get; set; }
    }
}
