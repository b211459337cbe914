namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// Тип значения, которое вводится в <see cref="BrarovoTextEdit"/>
    /// </summary>
    public enum DataType
    {
        /// <summary>Любой текст</summary>
        String,

        /// <summary>Число</summary>
        Decimal,

        /// <summary>То же, что <see cref="String"/> (так его называют старые экраны)</summary>
        STRING = String
    }
}
