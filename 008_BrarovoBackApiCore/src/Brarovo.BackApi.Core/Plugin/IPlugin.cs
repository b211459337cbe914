namespace Brarovo.BackApi.Core.Plugin
{
    /// <summary>
    /// Плагин RMS/BackOffice
    /// </summary>
    public interface IPlugin
    {
        /// <summary>
        /// Сохраняет ссылку на адаптер.
        /// Плагин должен сохранить ссылку в своём экземпляре в любом случае.
        /// </summary>
        /// <param name="adapter">Адаптер для плагина, поддерживающего именно данный адаптер</param>
        void SetAdapter(IPluginAdapter adapter);
    }
}
