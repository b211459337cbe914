using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Условие отбора строк отчёта OLAP по значению поля
    /// </summary>
    [DataClass("FilterCriteria")]
    public abstract class FilterCriteria
    {
    }
}
