/*
 * Lists the kinds of print model that a user template can target. Each Description is the Russian
 * label that GetDescriptionAttr returns for display.
 */
using System.ComponentModel;

namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// Типы моделей печати: документы и отчёты, которые можно печатать через пользовательские шаблоны
    /// </summary>
    public enum TemplateModelType
    {
        /// <summary>
        /// TemplateModelTypes stores member names as server type names and parses them back with
        /// Enum.Parse, so renaming a member breaks that round trip. The declaration order sets the
        /// implicit values 0 to 15.
        /// </summary>
        [Description("Приходная накладная")]
        IncomingInvoice,

        [Description("Расходная накладная")]
        OutgoingInvoice,

        [Description("Внутреннее перемещение")]
        InternalTransfer,

        [Description("Акт приготовления")]
        Production,

        [Description("Акт разбора")]
        Disassemble,

        [Description("Акт переработки")]
        Transformation,

        [Description("Акт списания")]
        Writeoff,

        [Description("Возвратная накладная")]
        ReturnedInvoice,

        [Description("Акт реализации")]
        SalesInvoice,

        [Description("Инвентаризация")]
        Inventory,

        [Description("Технологическая карта")]
        AssemblyChart,

        [Description("Движение товаров")]
        GoodsMoveReport,

        [Description("Отчёт по меню")]
        MenuReport,

        [Description("Карточка продукта")]
        NomenclatureItem,

        [Description("Ценник")]
        PriceTag,

        [Description("Товарный отчёт (ТОРГ-29)")]
        TradeReport
    }
}
