/*
 * Data contract pairing a restriction id with an untyped threshold; KnownType lets that threshold
 * deserialize as a ConnectionsAndExpirations object.
 */
using System.Runtime.Serialization;
using Brarovo.Licensing.Core.Restrictions;

namespace Brarovo.Licensing.Core
{
    [DataContract(Namespace = "")]
    [KnownType(typeof(ConnectionsAndExpirations))]
    public sealed class Restriction
    {
        [DataMember] private RestrictionId id;
        [DataMember] private object threshold;

        public RestrictionId Id
        {
            get { return id; }
        }

        public object Threshold
        {
            get { return threshold; }
        }
    }
}
