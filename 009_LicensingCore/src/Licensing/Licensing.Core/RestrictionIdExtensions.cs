/*
 * Turns a restriction id into a display string read from the project's resources, one resource per
 * known member, with a shared fallback for anything else.
 */
using Brarovo.Licensing.Core.Properties;

namespace Brarovo.Licensing.Core
{
    public static class RestrictionIdExtensions
    {
        public static string GetName(this RestrictionId restrictionId)
        {
            // The aliases ExpiredDate and ConnectionsNumber have the same values as ExpireDate and
            // MaxConnections, so they land in those cases; a value outside the enum, such as
            // (RestrictionId)5, reaches default.
            switch (restrictionId)
            {
                case RestrictionId.ConnectionsAndExpirations:
                    return Resources.RestrictionConnectionsAndExpirations;
                case RestrictionId.MaxConnections:
                    return Resources.RestrictionMaxConnections;
                case RestrictionId.ExpireDate:
                    return Resources.RestrictionExpireDate;
                case RestrictionId.Edition:
                    return Resources.RestrictionEdition;
                case RestrictionId.MaxRevenueForDemo:
                    return Resources.RestrictionMaxRevenueForDemo;
                case RestrictionId.CheckRevenuePeriodForDemo:
                    return Resources.RestrictionCheckRevenuePeriodForDemo;
                case RestrictionId.Demo:
                    return Resources.RestrictionDemo;
                default:
                    return Resources.RestrictionUnknown;    
            }
        }
    }
}
