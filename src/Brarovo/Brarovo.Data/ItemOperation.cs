using Brarovo.Framework.Data;

namespace Brarovo.Data
{
    /// <summary>
    /// Операция со строкой документа
    /// </summary>
    [DataClass("ItemOperation")]
    public enum ItemOperation
    {
        /// <summary>Приход</summary>
        ADDITION,

        /// <summary>Расход</summary>
        SUBSTRACTION
    }
}
