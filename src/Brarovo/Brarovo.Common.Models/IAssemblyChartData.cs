using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Технологическая карта для печати: продукт, выход и ингредиенты (дерево)
    /// </summary>
    public interface IAssemblyChartData
    {
        /// <summary>Продукт и размер, для которых составлена карта</summary>
        ProductSizeKey ProductSizeKey { get; }

        /// <summary>Подразделение</summary>
        DepartmentEntity Department { get; }

        /// <summary>Выход готового продукта</summary>
        decimal FullOut { get; }

        /// <summary>Количество, на которое составлена карта</summary>
        decimal AssembledAmount { get; }

        /// <summary>Технология приготовления</summary>
        string TechnologyDescription { get; }

        /// <summary>Внешний вид</summary>
        string Appearance { get; }

        /// <summary>Органолептические показатели</summary>
        string Organoleptic { get; }

        /// <summary>Комментарий к выходу</summary>
        string OutputComment { get; }

        /// <summary>Группы аллергенов</summary>
        string AllergenGroups { get; }

        /// <summary>Ингредиенты по уровням дерева</summary>
        System.Collections.Generic.IEnumerable<IAssemblyChartItem> Items { get; }

        /// <summary>Себестоимость единицы продукта-ингредиента</summary>
        EvaluableDecimalValue GetCostPricePerUnit(Product product);
    }
}
