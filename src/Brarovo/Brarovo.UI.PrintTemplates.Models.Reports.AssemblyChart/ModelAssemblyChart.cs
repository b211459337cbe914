/*
 * Builds the print model for a technological chart. It creates an empty header and an empty
 * ingredient list once and hands both to the base class under fixed names.
 */
using System.Collections.Generic;
using Brarovo.UI.PrintTemplates.Models.Common;

namespace Brarovo.UI.PrintTemplates.Models.Reports.AssemblyChart
{
    /// <summary>
    /// Модель печати технологической карты: шапка (AssemblyChart) и ингредиенты (AssemblyChartItem)
    /// </summary>
    public class ModelAssemblyChart : ModelTemplateBase
    {
        public ModelAssemblyChart()
            : base(TemplateModelType.AssemblyChart)
        {
            AssemblyChart = new ModelAssemblyChartInfo();
            AssemblyChartItem = new List<ModelAssemblyChartItem>();
            // Registration follows the assignments so that the base receives the live instances.
            // Private setters keep these as the objects the properties return, so callers fill
            // them in place.
            AddBusinessObject("AssemblyChart", typeof(ModelAssemblyChartInfo), AssemblyChart);
            AddBusinessObject("AssemblyChartItem", typeof(ModelAssemblyChartItem), AssemblyChartItem);
        }

        /// <summary>Шапка</summary>
        public ModelAssemblyChartInfo AssemblyChart { get; private set; }

        /// <summary>Ингредиенты</summary>
        public IList<ModelAssemblyChartItem> AssemblyChartItem { get; private set; }
    }
}
