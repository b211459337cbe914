using Brarovo.Data;

namespace Brarovo.Common.Localization
{
    /// <summary>
    /// Названия значений на языке пользователя
    /// </summary>
    public static class LocalNameExtensions
    {
        public static string GetLocalName(this ExternalDocumentType type)
        {
            return type.ToString();
        }

        public static string GetLocalName(this DocumentType type)
        {
            return type.ToString();
        }
    }
}
