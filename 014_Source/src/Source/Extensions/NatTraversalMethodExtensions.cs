/*
 * Maps the stored NAT traversal choice to the library method and separately reports whether
 * automatic detection was requested.
 */
using System.Collections.Generic;
using JetBrains.Annotations;
using MDNatTraversalMethod = Brarovo.Data.NatTraversalMethod;
using OzNatTraversalMethod = Ozeki.Network.NatTraversalMethod;

namespace Brarovo.Softphone.Extensions
{
    static class NatTraversalMethodExtensions
    {
        /// <summary>
        /// AUTO and NONE both map to None; only UseAutoNatDetect tells them apart, so callers need
        /// both results.
        /// </summary>
        static readonly Dictionary<MDNatTraversalMethod, OzNatTraversalMethod> NatTraversalMethodsMapping = new Dictionary<MDNatTraversalMethod, OzNatTraversalMethod>()
        {
            { MDNatTraversalMethod.AUTO, OzNatTraversalMethod.None },
            { MDNatTraversalMethod.STUN, OzNatTraversalMethod.STUN },
            { MDNatTraversalMethod.TURN, OzNatTraversalMethod.TURN },
            { MDNatTraversalMethod.NONE, OzNatTraversalMethod.None },
        };

        public static OzNatTraversalMethod ToOzeki(
            [NotNull] this MDNatTraversalMethod natTraversalMethod)
        {
            // Unmapped values throw KeyNotFoundException from the dictionary indexer.
            return NatTraversalMethodsMapping[natTraversalMethod];
        }

        public static bool UseAutoNatDetect(
            [NotNull] this MDNatTraversalMethod natTraversalMethod)
        {
            return natTraversalMethod == MDNatTraversalMethod.AUTO;
        }
    }
}
