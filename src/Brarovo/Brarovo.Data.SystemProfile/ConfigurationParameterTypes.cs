namespace Brarovo.Data.SystemProfile
{
    /// <summary>
    /// Типы значений параметров конфигурации сервера (те же, что у настроек сервера, <see cref="SettingsItemType"/>)
    /// </summary>
    public enum ConfigurationParameterTypes
    {
        Integer,
        String,
        Password
    }
}
