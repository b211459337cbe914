// Stand-in for Ozeki.Network of the Ozeki VoIP SIP SDK: the NAT traversal method of a phone line. Nothing is
// traversed in memory; the line keeps what it was given.
namespace Ozeki.Network
{
    public enum NatTraversalMethod
    {
        None,
        STUN,
        TURN
    }

    public class NatConfiguration
    {
        public NatConfiguration(NatTraversalMethod traversalMethod)
        {
            TraversalMethod = traversalMethod;
        }

        public NatTraversalMethod TraversalMethod { get; private set; }

        /// <summary>Определять NAT самостоятельно</summary>
        public bool AutoDetect { get; set; }
    }
}
