using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Виды отчётов OLAP
    /// </summary>
    [DataClass("OlapReports")]
    public enum OlapReports
    {
        /// <summary>Продажи</summary>
        SALES
    }
}
