using System;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Поле данных сервера имеет значение по умолчанию (задано инициализатором поля)
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class HasDefaultValueAttribute : Attribute
    {
    }
}
