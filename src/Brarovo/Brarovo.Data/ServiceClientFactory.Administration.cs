/*
 * Part of ServiceClientFactory that exposes three administration service clients. Each client is
 * built once, in a static readonly field, when the class is initialised. Every read of a property
 * then returns that same shared instance.
 */
namespace Brarovo.Data
{
    public static partial class ServiceClientFactory
    {
        private static readonly BrarovoSetupService brarovoSetupService = new BrarovoSetupService();

        private static readonly FranchiseService franchiseService = new FranchiseService();

        /// <summary>
        /// SystemService's constructor is internal, so code outside this assembly can get the
        /// client only through this property.
        /// </summary>
        private static readonly SystemService systemService = new SystemService();

        /// <summary>Настройки сервера</summary>
        public static BrarovoSetupService BrarovoSetupService
        {
            get { return brarovoSetupService; }
        }

        /// <summary>Группы связи франшизы</summary>
        public static FranchiseService FranchiseService
        {
            get { return franchiseService; }
        }

        /// <summary>Журнал системных событий</summary>
        public static SystemService SystemService
        {
            get { return systemService; }
        }
    }
}
