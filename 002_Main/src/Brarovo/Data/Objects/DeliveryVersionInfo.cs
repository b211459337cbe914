/*
 * Holds version constants as static readonly fields, which are read at run time rather than copied
 * into callers as const values would be.
 */
namespace Brarovo.Data { 
    public class DeliveryVersionInfo { 
        public static readonly long MAJOR = 5; 
        public static readonly long MINOR = 3; 
        public static readonly long BUILD = 2022; 
        public static readonly long REVISION = 0; 
        public static readonly long BUILD_DATE_MILLIS = 1498704661505; 
        /// <summary>
        /// These strings are literals, not built from the numeric fields, so a change to MAJOR,
        /// MINOR, BUILD or REVISION has to be repeated here by hand.
        /// </summary>
        public static readonly string OFFICIAL_VERSION = "2017"; 
        public static readonly string FULL_VERSION = "2017 (5.3.2022.0 built on 29 Jun 2017)"; 
        public static readonly string INTERNAL_VERSION = "5.3.2022.0 built on 29 Jun 2017"; 
    } 
} 
