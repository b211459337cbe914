namespace Brarovo.Softphone
{
    /// <summary>Входящий звонок</summary>
    public interface IIncomingPhoneCall : IPhoneCall
    {
        /// <summary>Принять звонок</summary>
        void Accept();
    }
}
