/*
 * Registers every print model and maps each model type to a server-side type record built from its
 * enum name and current version. The static dictionary is filled once, when the class is first
 * used, by calling GetModels. GetTypeByModelType reverses the mapping by parsing the stored name
 * back into the enum. A model added to GetModels therefore also appears in Types.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.Data;
using Brarovo.UI.PrintTemplates.Models.Documents.Disassemble;
using Brarovo.UI.PrintTemplates.Models.Documents.IncomingInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.InternalTransfer;
using Brarovo.UI.PrintTemplates.Models.Documents.Inventory;
using Brarovo.UI.PrintTemplates.Models.Documents.OutgoingInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.Production;
using Brarovo.UI.PrintTemplates.Models.Documents.ReturnedInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.SalesInvoice;
using Brarovo.UI.PrintTemplates.Models.Documents.Transformation;
using Brarovo.UI.PrintTemplates.Models.Documents.Writeoff;
using Brarovo.UI.PrintTemplates.Models.Reports.AssemblyChart;
using Brarovo.UI.PrintTemplates.Models.Reports.GoodsMove;
using Brarovo.UI.PrintTemplates.Models.Reports.MenuReport;
using Brarovo.UI.PrintTemplates.Models.Reports.Nomenclature;
using Brarovo.UI.PrintTemplates.Models.Reports.PriceTag;
using Brarovo.UI.PrintTemplates.Models.Reports.Trade;

namespace Brarovo.UI.PrintTemplates.Models.Common
{
    /// <summary>
    /// Все модели печати и их типы на сервере
    /// </summary>
    public static class TemplateModelTypes
    {
        /// <summary>
        /// ToDictionary throws ArgumentException if two models report the same Type. That exception
        /// would make the type initializer fail, and then no member of this class could be used.
        /// </summary>
        private static readonly IDictionary<TemplateModelType, TemplateReportModelType> types =
            GetModels().ToDictionary(model => model.Type, model => new TemplateReportModelType(model.Type.ToString(), model.Version));

        /// <summary>
        /// Пустые модели всех типов (для выбора типов шаблона)
        /// </summary>
        public static List<IModelTemplate> GetModels()
        {
            // Builds a new list with new model instances on every call, so a caller can change it
            // without affecting Types.
            return new List<IModelTemplate>
            {
                new ModelIncomingInvoice(),
                new ModelOutgoingInvoice(),
                new ModelInternalTransfer(),
                new ModelProduction(),
                new ModelDisassemble(),
                new ModelTransformation(),
                new ModelWriteoff(),
                new ModelReturnedInvoice(),
                new ModelSalesInvoice(),
                new ModelInventory(),
                new ModelAssemblyChart(),
                new ModelGoodsMoveReport(),
                new ModelMenuReport(),
                new ModelNomenclatureItem(),
                new ModelPriceTag(),
                new ModelTradeReport()
            };
        }

        /// <summary>
        /// Тип модели на сервере (с текущей версией модели) по типу модели
        /// </summary>
        public static IDictionary<TemplateModelType, TemplateReportModelType> Types
        {
            get { return types; }
        }

        /// <summary>
        /// Тип модели по типу модели на сервере
        /// </summary>
        public static TemplateModelType GetTypeByModelType(TemplateReportModelType modelType)
        {
            // Enum.Parse is case-sensitive here and throws ArgumentException for a name that is
            // not a TemplateModelType member.
            return (TemplateModelType)Enum.Parse(typeof(TemplateModelType), modelType.Name);
        }
    }
}
