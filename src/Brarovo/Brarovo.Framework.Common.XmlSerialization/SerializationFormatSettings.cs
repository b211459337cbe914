namespace Brarovo.Framework.Common.XmlSerialization
{
    /// <summary>
    /// Оформление XML-текста, который пишет <see cref="Serializer"/>
    /// </summary>
    public class SerializationFormatSettings
    {
        /// <summary>
        /// Одной строкой, без отступов
        /// </summary>
        public static readonly SerializationFormatSettings Default = new SerializationFormatSettings(false);

        public SerializationFormatSettings(bool indent)
        {
            Indent = indent;
        }

        /// <summary>
        /// Элементы с новой строки с отступами
        /// </summary>
        public bool Indent { get; private set; }
    }
}
