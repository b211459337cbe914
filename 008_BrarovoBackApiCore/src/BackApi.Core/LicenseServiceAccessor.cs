using System;

namespace Brarovo.BackApi.Core
{
    /// <summary>
    /// Accessor for ApiLicenseService
    /// </summary>
    public static class LicenseServiceAccessor
    {
        /// <summary>
        /// Proceed function for ApiLicenseService
        /// </summary>
        public static Func<int, bool> CheckExistingConnectionOrGetNew { get; set; }

        /// <summary>
        /// Release connection function for ApiLicenseService
        /// </summary>
        public static Action<int> ReleaseLicenseConnection { get; set; }
    }
}
