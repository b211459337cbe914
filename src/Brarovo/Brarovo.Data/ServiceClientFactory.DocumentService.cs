/*
 * Adds a DocumentService client to ServiceClientFactory. It is built once at type initialisation
 * and returned by every property read.
 */
namespace Brarovo.Data
{
    public static partial class ServiceClientFactory
    {
        private static readonly DocumentService documentService = new DocumentService();

        /// <summary>Документы сервера</summary>
        public static DocumentService DocumentService
        {
            get { return documentService; }
        }
    }
}
