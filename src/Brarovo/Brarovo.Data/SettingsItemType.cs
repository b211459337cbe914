namespace Brarovo.Data
{
    /// <summary>
    /// Тип значения настройки сервера
    /// </summary>
    public enum SettingsItemType
    {
        Integer,
        String,
        Password
    }
}
