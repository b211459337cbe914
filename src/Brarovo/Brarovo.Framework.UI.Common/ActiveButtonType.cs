namespace Brarovo.Framework.UI.Common
{
    /// <summary>
    /// Назначение <see cref="ActiveButton"/>
    /// </summary>
    public enum ActiveButtonType
    {
        /// <summary>Обновить данные</summary>
        Refresh,

        /// <summary>То же, что <see cref="Refresh"/> (так его называют старые экраны)</summary>
        Update = Refresh
    }
}
