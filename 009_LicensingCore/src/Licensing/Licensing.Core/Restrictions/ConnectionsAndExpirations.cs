/*
 * Holds the list of dated connection limits; an instance can serve as a Restriction threshold,
 * since Restriction declares this type as known for deserialization.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Core.Restrictions
{
    [DataContract(Namespace = "", Name = "ConnectionsAndExpirations")]
    public sealed class ConnectionsAndExpirations
    {
        [DataMember] private readonly ConnectionsAndExpirationsList list = new ConnectionsAndExpirationsList();

        public ConnectionsAndExpirations()
        {
        }

        public ConnectionsAndExpirations(IEnumerable<ConnectionsAndExpirationsRestriction> list)
        {
            // List.AddRange copies the items and throws if the sequence itself is null.
            this.list.AddRange(list);
        }

        public ConnectionsAndExpirationsList List
        {
            get { return list; }
        }
    }
}
