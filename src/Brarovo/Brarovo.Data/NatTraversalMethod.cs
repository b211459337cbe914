namespace Brarovo.Data
{
    /// <summary>
    /// Способ прохождения NAT для SIP-линии
    /// </summary>
    public enum NatTraversalMethod
    {
        AUTO,
        STUN,
        TURN,
        NONE
    }
}
