/*
 * Turns assembly chart data into print template models, one ModelAssemblyChart per input entry.
 * ConvertToModels runs ConvertToModel over every entry. ConvertToModel copies the chart header,
 * converts each ingredient item and adds per-item cost figures taken from the chart entry.
 * ModelCount reports how many models a conversion will produce.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.Common.Extensions;
using Brarovo.Common.Models;
using Brarovo.Framework.Common;
using Brarovo.UI.PrintTemplates.Core.Converter;
using Brarovo.UI.PrintTemplates.Models.Common;
using Brarovo.UI.PrintTemplates.Models.Reports.AssemblyChart;

namespace Brarovo.UI.PrintTemplates.Core.Providers
{
    public class AssemblyChartDataProvider : ITemplateDataProvider
    {
        private readonly IEnumerable<IAssemblyChartData> assemblyChartData;

        public AssemblyChartDataProvider(IEnumerable<IAssemblyChartData> assemblyChartData)
        {
            this.assemblyChartData = assemblyChartData;
        }

        /// <summary>
        /// Convenience constructor for a single chart: the entry is turned into a one-element
        /// sequence with AsSequence, so the rest of the class only deals with sequences.
        /// </summary>
        public AssemblyChartDataProvider(IAssemblyChartData assemblyChartDatum)
            : this(assemblyChartDatum.AsSequence())
        {
        }

        public int ModelCount
        {
            // Count() walks the stored sequence, so a lazy sequence is enumerated again on every
            // read and again later in ConvertToModels.
            get 
            {
                return assemblyChartData.Count();
            }
        }

        /// <summary>
        /// Builds one chart model: the header fields are copied from the chart entry, then each
        /// entry in Items becomes a ModelAssemblyChartItem with its cost fields filled in, in the
        /// same order as Items.
        /// </summary>
        private IModelTemplate ConvertToModel(IAssemblyChartData assemblyChartDatum)
        {
            var modelAssemblyChart = new ModelAssemblyChart();
            modelAssemblyChart.AssemblyChart.Product = ConverterToEntity.ToModelProduct(assemblyChartDatum.ProductSizeKey.Product);

            // A missing ProductSize gives an empty size name rather than null, while
            // ProductNameWithSize still comes from the size key's ToString.
            modelAssemblyChart.AssemblyChart.ProductSizeName = assemblyChartDatum.ProductSizeKey.ProductSize == null
                                                                ? string.Empty : assemblyChartDatum.ProductSizeKey.ProductSize.NameLocal;

            modelAssemblyChart.AssemblyChart.ProductNameWithSize = assemblyChartDatum.ProductSizeKey.ToString();
            modelAssemblyChart.AssemblyChart.Department = ConverterToEntity.ToModelDepartment(assemblyChartDatum.Department);
            modelAssemblyChart.AssemblyChart.FullOut = assemblyChartDatum.FullOut;
            modelAssemblyChart.AssemblyChart.AssembledAmount = assemblyChartDatum.AssembledAmount;
            modelAssemblyChart.AssemblyChart.TechnologyDescription = assemblyChartDatum.TechnologyDescription;
            modelAssemblyChart.AssemblyChart.Appearance = assemblyChartDatum.Appearance;
            modelAssemblyChart.AssemblyChart.Organoleptic = assemblyChartDatum.Organoleptic;
            modelAssemblyChart.AssemblyChart.OutputComment = assemblyChartDatum.OutputComment;
            modelAssemblyChart.AssemblyChart.AlleregenGroups = assemblyChartDatum.AllergenGroups;

            foreach (var assemblyChartItem in assemblyChartDatum.Items)
            {
                var modelAssemblyChartItem = new ModelAssemblyChartItem()
                {
                    Product = ConverterToEntity.ToModelProduct(assemblyChartItem.Product),
                    TreeLevel = new ModelTreeLevel(assemblyChartItem.TreeLevel),
                    Package = ConverterToEntity.ToModelContainer(assemblyChartItem.Package),
                    PackageCount = assemblyChartItem.PackageCount,
                    AmountIn = assemblyChartItem.AmountIn,
                    AmountInMU = assemblyChartItem.AmountInMU,
                    AmountMiddleMU = assemblyChartItem.AmountMiddleMU,
                    AmountOutMU = assemblyChartItem.AmountOutMU,
                    AmountInGrammOnePortion = assemblyChartItem.AmountInGrammOnePortion,
                    AmountMiddleGrammOnePortion = assemblyChartItem.AmountMiddleGrammOnePortion,
                    AmountOutGrammOnePortion = assemblyChartItem.AmountOutGrammOnePortion,
                    ColdLossPercent = assemblyChartItem.ColdLossPercent,
                    HotLossPercent = assemblyChartItem.HotLossPercent,
                    AllergenGroups = assemblyChartItem.AllergenGroups
                };

                // The per-unit cost is looked up on the whole chart entry by the item's product,
                // so items that share a product get the same per-unit cost.
                var costDecimal = assemblyChartDatum.GetCostPricePerUnit(assemblyChartItem.Product);
                modelAssemblyChartItem.CostPricePerUnit = costDecimal.Value.GetValueOrFakeDefault();

                // The item's total cost is the per-unit cost value combined through Multiply with
                // AmountIn; this combined value is also the base for the per-mass-unit figure
                // below.
                var costPrice = costDecimal.Multiply(assemblyChartItem.AmountIn);
                modelAssemblyChartItem.CostPrice = costPrice.Value.GetValueOrFakeDefault();

                // The zero check means Divide is never given a zero divisor; when AmountInMU is 0,
                // CostPricePerMassUnit keeps whatever value the new model item starts with.
                if (assemblyChartItem.AmountInMU != 0)
                {
                    modelAssemblyChartItem.CostPricePerMassUnit = costPrice.Divide(assemblyChartItem.AmountInMU).Value.GetValueOrFakeDefault();
                }
                modelAssemblyChart.AssemblyChartItem.Add(modelAssemblyChartItem);  
            }  
            return modelAssemblyChart;
        }

        public List<IModelTemplate> ConvertToModels()
        {
            return assemblyChartData.Select(ConvertToModel).ToList();
        }
    }
}
