namespace Brarovo.Framework.Common
{
    /// <summary>
    /// Значение с названием для списков: показывается названием
    /// </summary>
    public class NamedValue
    {
        public NamedValue(string name, object value)
        {
            Name = name;
            Value = value;
        }

        public string Name { get; private set; }

        public object Value { get; private set; }

        public override string ToString()
        {
            return Name;
        }
    }
}
