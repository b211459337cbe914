using System;

namespace Brarovo.BackApi.Core.Plugin
{
    /// <summary>
    /// Адаптер для загруженного в RMS/BackOffice плагина.
    /// </summary>
    [Obsolete]
    public interface IPluginAdapter
    {
        /// <summary>
        /// Поддерживает ли данный адаптер переданый плагин?
        /// </summary>
        bool IsSupportedPlugin(IPlugin plugin);

        /// <summary>
        /// Вызывается при активации плагина.
        /// Адаптер в таком случае должен перейти в режим поиска/открытия страниц плагина.
        /// </summary>
        /// <param name="plugin">Переданый в момент активации плагин</param>
        void Activate(IPlugin plugin);


        /// <summary>
        /// Вызывается при деактивации плагина.
        /// Адаптер в таком случае должен закрыть все страницы плагина и перейти в слепой режим.
        /// </summary>
        void Deactivate();
    }
}
