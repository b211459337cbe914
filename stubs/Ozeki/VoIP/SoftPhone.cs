// Stand-in for the softphone of Ozeki.VoIP of the Ozeki VoIP SIP SDK: softphones, their phone lines and calls, over an
// in-memory SIP server. A line registers its account at the server "host:port" of the account; a call to a user
// name rings every line of the same server registered under that name whose source identifier takes the INVITE.
// Like the SDK, everything happens on one SIP thread of its own, where every event is raised, in order: registering is
// queued there; a call started reaches the server after a network round trip, as over a real network (so whoever
// subscribes to its states right after starting it sees them all); answering, hanging up and rejecting change the
// call on that thread at once, and return when its events have been raised (a handler that waits for the caller's
// thread deadlocks).
// A call that no line takes is rejected (404), as is one cancelled or refused before it is answered.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace Ozeki.VoIP
{
    public enum RegState
    {
        NotRegistered,
        RegistrationSucceeded,
        Error
    }

    public class RegistrationStateChangedArgs : EventArgs
    {
        public RegistrationStateChangedArgs(RegState state)
        {
            State = state;
        }

        public RegState State { get; private set; }
    }

    public interface IPhoneLine : IDisposable
    {
        event EventHandler<RegistrationStateChangedArgs> RegistrationStateChanged;

        SIPAccount SIPAccount { get; }
    }

    public interface ISoftPhone
    {
        event EventHandler<VoIPEventArgs<IPhoneCall>> IncomingCall;

        IPhoneLine CreatePhoneLine(PhoneLineConfiguration configuration);

        void RegisterPhoneLine(IPhoneLine line);

        void UnregisterPhoneLine(IPhoneLine line);

        IPhoneCall CreateCallObject(IPhoneLine line, string dialedNumber);

        void Close();
    }

    public static class SoftPhoneFactory
    {
        public static ISoftPhone CreateSoftPhone()
        {
            return new SoftPhone(SipNetwork.NextPort());
        }
    }

    /// <summary>SIP-сервер в памяти и поток SIP, на котором идут все запросы и события</summary>
    static class SipNetwork
    {
        public const string LocalHost = "127.0.0.1";
        static readonly TimeSpan RoundTrip = TimeSpan.FromMilliseconds(50);

        static readonly BlockingCollection<Action> requests = new BlockingCollection<Action>();
        /// <summary>Зарегистрированные линии по адресу "пользователь@сервер:порт"</summary>
        static readonly Dictionary<string, List<PhoneLine>> bindings = new Dictionary<string, List<PhoneLine>>();
        static readonly Thread thread = new Thread(Run) { IsBackground = true, Name = "SIP" };
        static int lastPort = 5060;

        static SipNetwork()
        {
            thread.Start();
        }

        public static int NextPort()
        {
            return Interlocked.Increment(ref lastPort);
        }

        public static void Post(Action request)
        {
            requests.Add(request);
        }

        /// <summary>Запрос, который дойдёт до сервера через время сетевого обмена</summary>
        public static void PostAfterRoundTrip(Action request)
        {
            Task.Delay(RoundTrip).ContinueWith(_ => Post(request));
        }

        /// <summary>Выполнить на потоке SIP и дождаться</summary>
        public static void Send(Action request)
        {
            if (Thread.CurrentThread == thread)
            {
                request();
                return;
            }
            using (var done = new ManualResetEventSlim())
            {
                Post(() =>
                {
                    try { request(); }
                    finally { done.Set(); }
                });
                done.Wait();
            }
        }

        static void Run()
        {
            foreach (var request in requests.GetConsumingEnumerable())
            {
                try
                {
                    request();
                }
                catch (Exception e)
                {
                    Console.Error.WriteLine("SIP thread: " + e);
                }
            }
        }

        static string AddressOfRecord(string userName, SIPAccount account)
        {
            return userName + "@" + account.DomainServerHost + ":" + account.DomainServerPort;
        }

        public static bool Register(PhoneLine line)
        {
            if (string.IsNullOrEmpty(line.SIPAccount.DomainServerHost)) { return false; }

            var key = AddressOfRecord(line.SIPAccount.UserName, line.SIPAccount);
            List<PhoneLine> lines;
            if (!bindings.TryGetValue(key, out lines)) { bindings[key] = lines = new List<PhoneLine>(); }
            if (!lines.Contains(line)) { lines.Add(line); }
            return true;
        }

        public static void Unregister(PhoneLine line)
        {
            List<PhoneLine> lines;
            if (bindings.TryGetValue(AddressOfRecord(line.SIPAccount.UserName, line.SIPAccount), out lines)) { lines.Remove(line); }
        }

        /// <summary>INVITE: по контакту каждой привязки вызываемого, пока его не примет линия</summary>
        public static SIPCall Invite(SIPCall caller, PhoneLine from, string dialedNumber)
        {
            List<PhoneLine> lines;
            if (!bindings.TryGetValue(AddressOfRecord(dialedNumber, from.SIPAccount), out lines)) { return null; }

            var callerAddress = new SIPAddress(from.SIPAccount.UserName, from.SIPAccount.DomainServerHost, from.SIPAccount.DomainServerPort);
            return lines.ToList()
                .Select(line => line.SoftPhone.ReceiveInvite(new SIPRequestInfo(line.Contact), callerAddress, caller))
                .FirstOrDefault(call => call != null);
        }
    }

    sealed class SoftPhone : ISoftPhone
    {
        readonly int port;
        readonly List<PhoneLine> lines = new List<PhoneLine>();

        public SoftPhone(int port)
        {
            this.port = port;
        }

        public event EventHandler<VoIPEventArgs<IPhoneCall>> IncomingCall;

        public IPhoneLine CreatePhoneLine(PhoneLineConfiguration configuration)
        {
            var contact = new SIPAddress(configuration.SIPAccount.UserName, SipNetwork.LocalHost, port);
            contact.SetParam("rinstance", Guid.NewGuid().ToString("N").Substring(0, 16));
            var line = new PhoneLine(this, configuration, contact);
            lock (lines) { lines.Add(line); }
            return line;
        }

        public void RegisterPhoneLine(IPhoneLine line)
        {
            var phoneLine = (PhoneLine)line;
            SipNetwork.Post(() => phoneLine.SetRegState(SipNetwork.Register(phoneLine) ? RegState.RegistrationSucceeded : RegState.Error));
        }

        public void UnregisterPhoneLine(IPhoneLine line)
        {
            var phoneLine = (PhoneLine)line;
            SipNetwork.Post(() =>
            {
                SipNetwork.Unregister(phoneLine);
                phoneLine.SetRegState(RegState.NotRegistered);
            });
        }

        public IPhoneCall CreateCallObject(IPhoneLine line, string dialedNumber)
        {
            var phoneLine = (PhoneLine)line;
            var account = phoneLine.SIPAccount;
            return new SIPCall(phoneLine, new SIPAddress(dialedNumber, account.DomainServerHost, account.DomainServerPort), dialedNumber, Guid.NewGuid().ToString());
        }

        /// <summary>Закрыть софтфон: все его линии освобождаются</summary>
        public void Close()
        {
            List<PhoneLine> closing;
            lock (lines) { closing = lines.ToList(); }
            closing.ForEach(line => line.Dispose());
        }

        public void Remove(PhoneLine line)
        {
            lock (lines) { lines.Remove(line); }
        }

        /// <summary>Входящий INVITE: звонок на первую зарегистрированную линию, которая опознала запрос</summary>
        public SIPCall ReceiveInvite(SIPRequestInfo request, SIPAddress callerAddress, SIPCall caller)
        {
            PhoneLine line;
            lock (lines) { line = lines.FirstOrDefault(l => l.RegState == RegState.RegistrationSucceeded && l.Identify(request)); }
            if (line == null) { return null; }

            var call = new SIPCall(line, callerAddress, null, caller.CallID);
            caller.Link(call);
            var handler = IncomingCall;
            if (handler != null) { handler(this, new VoIPEventArgs<IPhoneCall>(call)); }
            return call;
        }
    }

    sealed class PhoneLine : IPhoneLine
    {
        readonly PhoneLineConfiguration configuration;
        readonly SIPUAInstanceInfo instanceInfo;

        public PhoneLine(SoftPhone softPhone, PhoneLineConfiguration configuration, SIPAddress contact)
        {
            SoftPhone = softPhone;
            this.configuration = configuration;
            Contact = contact;
            instanceInfo = new SIPUAInstanceInfo(contact);
        }

        public event EventHandler<RegistrationStateChangedArgs> RegistrationStateChanged;

        public SoftPhone SoftPhone { get; private set; }

        public SIPAddress Contact { get; private set; }

        public SIPAccount SIPAccount { get { return configuration.SIPAccount; } }

        public RegState RegState { get; private set; }

        public bool Identify(SIPRequestInfo request)
        {
            return configuration.SourceIdentifier != null
                ? configuration.SourceIdentifier.Identify(instanceInfo, request)
                : Contact.ContactCompare(request.RequestURI);
        }

        /// <summary>Освободить линию: она снимается с сервера и больше не принимает звонков</summary>
        public void Dispose()
        {
            SoftPhone.Remove(this);
            SipNetwork.Post(() => SipNetwork.Unregister(this));
        }

        public void SetRegState(RegState state)
        {
            RegState = state;
            var handler = RegistrationStateChanged;
            if (handler != null) { handler(this, new RegistrationStateChangedArgs(state)); }
        }
    }

    /// <summary>Звонок одной стороны; другая сторона — peer. Состояния меняются на потоке SIP у обеих сторон сразу.</summary>
    sealed class SIPCall : IPhoneCall
    {
        readonly PhoneLine line;
        /// <summary>Набранный номер исходящего звонка; null у входящего</summary>
        readonly string dialedNumber;
        SIPCall peer;

        public SIPCall(PhoneLine line, SIPAddress otherParty, string dialedNumber, string callId)
        {
            this.line = line;
            this.dialedNumber = dialedNumber;
            OtherParty = otherParty;
            CallID = callId;
        }

        public event EventHandler<CallStateChangedArgs> CallStateChanged;

        public string CallID { get; private set; }

        public CallState CallState { get; private set; }

        public SIPAddress OtherParty { get; private set; }

        bool Ended
        {
            get { return CallState == CallState.Completed || CallState == CallState.Rejected || CallState == CallState.Error; }
        }

        public void Start()
        {
            SipNetwork.PostAfterRoundTrip(() =>
            {
                if (dialedNumber == null || CallState != CallState.Setup) { return; }
                if (line.RegState != RegState.RegistrationSucceeded)
                {
                    SetState(CallState.Error);
                    return;
                }

                var callee = SipNetwork.Invite(this, line, dialedNumber);
                if (callee == null)
                {
                    SetState(CallState.Rejected);
                    return;
                }
                if (callee.CallState == CallState.Setup)
                {
                    callee.SetState(CallState.Ringing);
                    SetState(CallState.Ringing);
                }
            });
        }

        public void Answer()
        {
            SipNetwork.Send(() =>
            {
                if (dialedNumber != null || CallState != CallState.Ringing) { return; }
                SetStates(CallState.Answered);
            });
        }

        public void HangUp()
        {
            SipNetwork.Send(() =>
            {
                if (Ended) { return; }
                SetStates(CallState == CallState.Answered ? CallState.Completed : CallState.Rejected);
            });
        }

        public void Reject()
        {
            SipNetwork.Send(() =>
            {
                if (Ended || CallState == CallState.Answered) { return; }
                SetStates(CallState.Rejected);
            });
        }

        public void Link(SIPCall callee)
        {
            peer = callee;
            callee.peer = this;
        }

        void SetStates(CallState state)
        {
            SetState(state);
            if (peer != null) { peer.SetState(state); }
        }

        void SetState(CallState state)
        {
            CallState = state;
            var handler = CallStateChanged;
            if (handler != null) { handler(this, new CallStateChangedArgs(state)); }
        }
    }
}
