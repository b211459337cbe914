/*
 * Composite key of a module number and a restriction id with value equality, so two separately
 * built keys match in hash-based collections.
 */
using System;
using System.Runtime.Serialization;

namespace Brarovo.Licensing.Core
{
    [DataContract(Namespace = "")]
    public sealed class RestrictionKey : IEquatable<RestrictionKey>
    {
        [DataMember] private readonly int moduleId;
        [DataMember] private readonly RestrictionId second;

        public RestrictionKey(int moduleId, RestrictionId second)
        {
            this.moduleId = moduleId;
            this.second = second;
        }

        public override int GetHashCode()
        {
            // Multiplication binds before XOR, and the enum hashes by its underlying value: module
            // 2 with ExpireDate (1) gives 794 ^ 1 = 795.
            return moduleId.GetHashCode()*397 ^ second.GetHashCode();
        }

        /// <summary>
        /// Both fields must match; a null argument gives false instead of throwing.
        /// </summary>
        public bool Equals(RestrictionKey other)
        {
            if (other == null)
            {
                return false;
            }
            return moduleId == other.moduleId && second == other.second;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is RestrictionKey))
            {
                return false;
            }
            return Equals((RestrictionKey) obj);
        }

        public override string ToString()
        {
            return string.Format("[{0}, {1}]", moduleId, second);
        }
    }
}
