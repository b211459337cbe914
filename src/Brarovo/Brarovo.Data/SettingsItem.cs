namespace Brarovo.Data
{
    /// <summary>
    /// Описание настройки сервера (метаданные): имя, под которым значение хранится в <see cref="CafeSetup.Settings"/>,
    /// название, категория, описание и тип значения
    /// </summary>
    public class SettingsItem
    {
        private string name;

        private string friendlyName;

        private string categoryName;

        private string description;

        private SettingsItemType type;

        private SettingsItem()
        {
        }

        public SettingsItem(string name, string friendlyName, string categoryName, string description, SettingsItemType type)
        {
            this.name = name;
            this.friendlyName = friendlyName;
            this.categoryName = categoryName;
            this.description = description;
            this.type = type;
        }

        /// <summary>Имя настройки</summary>
        public string Name
        {
            get { return name; }
        }

        /// <summary>Название на языке пользователя</summary>
        public string FriendlyName
        {
            get { return friendlyName; }
        }

        /// <summary>Категория</summary>
        public string CategoryName
        {
            get { return categoryName; }
        }

        /// <summary>Описание</summary>
        public string Description
        {
            get { return description; }
        }

        /// <summary>Тип значения</summary>
        public SettingsItemType Type
        {
            get { return type; }
        }
    }
}
