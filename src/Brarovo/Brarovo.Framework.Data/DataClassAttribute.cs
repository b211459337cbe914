using System;

namespace Brarovo.Framework.Data
{
    /// <summary>
    /// Класс или перечисление данных сервера; name - имя типа на сервере
    /// </summary>
    [AttributeUsage(AttributeTargets.Class | AttributeTargets.Enum, Inherited = false)]
    public class DataClassAttribute : Attribute
    {
        public DataClassAttribute(string name)
        {
            Name = name;
        }

        public string Name { get; private set; }
    }
}
