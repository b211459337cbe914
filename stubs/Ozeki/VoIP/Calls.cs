// Stand-in for the calls of Ozeki.VoIP of the Ozeki VoIP SIP SDK: call states and their events, the call interface,
// and the handlers that carry a call's audio. A call between two accounts of the in-memory server is SIPCall
// (SoftPhone.cs); no audio flows.
using System;

namespace Ozeki.VoIP
{
    public enum CallState
    {
        Setup,
        Ringing,
        Answered,
        Completed,
        Rejected,
        Error
    }

    public static class CallStateExtensions
    {
        public static bool IsRinging(this CallState state)
        {
            return state == CallState.Ringing;
        }
    }

    public class CallStateChangedArgs : EventArgs
    {
        public CallStateChangedArgs(CallState state)
        {
            State = state;
        }

        public CallState State { get; private set; }
    }

    public class VoIPEventArgs<T> : EventArgs
    {
        public VoIPEventArgs(T item)
        {
            Item = item;
        }

        public T Item { get; private set; }
    }

    public interface ICall
    {
    }

    public interface IPhoneCall : ICall
    {
        event EventHandler<CallStateChangedArgs> CallStateChanged;

        string CallID { get; }

        CallState CallState { get; }

        /// <summary>Другая сторона звонка</summary>
        SIPAddress OtherParty { get; }

        /// <summary>Начать исходящий звонок</summary>
        void Start();

        void Answer();

        void HangUp();

        void Reject();
    }

    /// <summary>Отправляет в звонок звук, поданный на него (микрофона)</summary>
    public class PhoneCallAudioSender : Media.AudioHandler
    {
        IPhoneCall attachedCall;

        public bool AttachToCall(IPhoneCall call)
        {
            attachedCall = call;
            return call != null;
        }

        public void Detach()
        {
            attachedCall = null;
        }

        public override void Dispose()
        {
            Detach();
        }
    }

    /// <summary>Отдаёт звук звонка дальше (колонкам)</summary>
    public class PhoneCallAudioReceiver : Media.AudioHandler
    {
        IPhoneCall attachedCall;

        public bool AttachToCall(IPhoneCall call)
        {
            attachedCall = call;
            return call != null;
        }

        public void Detach()
        {
            attachedCall = null;
        }

        public override void Dispose()
        {
            Detach();
        }
    }
}
