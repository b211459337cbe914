namespace Brarovo.Softphone
{
    /// <summary>Исходящий звонок</summary>
    public interface IOutcomingPhoneCall : IPhoneCall
    {
    }
}
