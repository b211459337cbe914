/*
 * Immutable value that identifies a licensing connection by module id, connection Guid and a local
 * flag. Equality and hashing cover all three fields, so two instances with the same values act as
 * the same key in a dictionary or set.
 */
using System;

namespace Brarovo.Licensing.Client
{
    public struct ConnectionInfo : IEquatable<ConnectionInfo>
    {
        private readonly int moduleId;
        private readonly Guid connectionId;
        private readonly bool isLocal;

        public ConnectionInfo(int moduleId, Guid connectionId, bool isLocal)
        {
            this.moduleId = moduleId;
            this.connectionId = connectionId;
            this.isLocal = isLocal;
        }

        public int ModuleId
        {
            get { return moduleId; }
        }

        public Guid ConnectionId
        {
            get { return connectionId; }
        }

        public bool IsLocal
        {
            get { return isLocal; }
        }

        public bool Equals(ConnectionInfo other)
        {
            // Equal only when all three fields match, so the same Guid under a different module
            // id, or with a different local flag, is a different connection.
            return moduleId == other.moduleId && connectionId.Equals(other.connectionId) && isLocal.Equals(other.isLocal);
        }

        public override bool Equals(object obj)
        {
            if (ReferenceEquals(null, obj)) return false;
            return obj is ConnectionInfo && Equals((ConnectionInfo) obj);
        }

        public override int GetHashCode()
        {
            unchecked
            {
                // Mixes the fields with the multiplier 397 inside unchecked, so overflow wraps
                // instead of throwing. Equal values always give equal hashes because both methods
                // use the same three fields.
                int hashCode = moduleId;
                hashCode = (hashCode*397) ^ connectionId.GetHashCode();
                hashCode = (hashCode*397) ^ isLocal.GetHashCode();
                return hashCode;
            }
        }
    }
}
