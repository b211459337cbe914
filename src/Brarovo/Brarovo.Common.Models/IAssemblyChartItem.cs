using System;
using Brarovo.Data;

namespace Brarovo.Common.Models
{
    /// <summary>
    /// Ингредиент технологической карты
    /// </summary>
    public interface IAssemblyChartItem
    {
        /// <summary>Продукт-ингредиент</summary>
        Product Product { get; }

        /// <summary>Уровень в дереве ингредиентов (0 - верхний)</summary>
        int TreeLevel { get; }

        /// <summary>Фасовка</summary>
        Container Package { get; }

        /// <summary>Количество фасовок</summary>
        decimal PackageCount { get; }

        /// <summary>Брутто, в единицах продукта</summary>
        decimal AmountIn { get; }

        /// <summary>Брутто, кг</summary>
        decimal AmountInMU { get; }

        /// <summary>Нетто, кг</summary>
        decimal AmountMiddleMU { get; }

        /// <summary>Выход, кг</summary>
        decimal AmountOutMU { get; }

        /// <summary>Брутто на порцию, г</summary>
        decimal AmountInGrammOnePortion { get; }

        /// <summary>Нетто на порцию, г</summary>
        decimal AmountMiddleGrammOnePortion { get; }

        /// <summary>Выход на порцию, г</summary>
        decimal AmountOutGrammOnePortion { get; }

        /// <summary>Потери при холодной обработке, %</summary>
        decimal ColdLossPercent { get; }

        /// <summary>Потери при горячей обработке, %</summary>
        decimal HotLossPercent { get; }

        /// <summary>Группы аллергенов</summary>
        string AllergenGroups { get; }
    }
}
