/*
 * Drives the Phone softphone class over a SIP server whose name is unique to each test instance.
 * Tests register phones on it, place calls between them, and poll with a bound until call and
 * phone states settle. IncomingCalls pairs every incoming call with the ordered list of states it
 * reports, so whole state sequences can be compared. The cases cover answering, rejecting, hanging
 * up from either side, calling a phone already on a call, a refused registration, and how
 * InviteCallSourceIdentifier matches request URIs against a line's contact.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Threading;
using Brarovo.Data;
using Brarovo.Softphone;
using Brarovo.Softphone.Exceptions;
using Ozeki.VoIP;
using Xunit;

namespace Brarovo.Tests
{
    /// <summary>Softphone (part 014) over the in-memory SIP server of the Ozeki stand-in.</summary>
    public class SoftphoneTests
    {
        /// <summary>
        /// Five seconds bound every connect, take and wait in these tests.
        /// </summary>
        static readonly TimeSpan Timeout = TimeSpan.FromSeconds(5);

        /// <summary>A SIP server of its own for each test, so no test sees another's accounts.</summary>
        readonly string server = "sip-" + Guid.NewGuid().ToString("N");

        Phone Connected(string number)
        {
            // Registers the number on this test's server at port 5060, with automatic NAT
            // traversal and register keep-alive. Connect throws on failure, so callers only ever
            // receive connected phones.
            var phone = new Phone(server, 5060, number, "secret", "Phone " + number, NatTraversalMethod.AUTO, Brarovo.Data.KeepAliveMode.REGISTER);
            phone.Connect(Timeout);
            return phone;
        }

        /// <summary>Incoming calls of a phone, each with the states it goes through (subscribed as it arrives).</summary>
        static BlockingCollection<Tuple<IIncomingPhoneCall, List<CallState>>> IncomingCalls(Phone phone)
        {
            // TryTake on this collection lets the test thread block until the subscription below
            // hands over a call.
            var calls = new BlockingCollection<Tuple<IIncomingPhoneCall, List<CallState>>>();
            phone.IncomingCalls.Subscribe(call =>
            {
                var states = new List<CallState>();
                // A call's states are subscribed before it is handed to the test, so its first
                // state is not missed. Adds happen under a lock because the handler may run on
                // another thread.
                call.StateChanges.Subscribe(state => { lock (states) { states.Add(state); } });
                calls.Add(Tuple.Create(call, states));
            });
            return calls;
        }

        static void WaitFor(Func<bool> condition)
        {
            // SpinUntil polls the condition until it holds or the timeout passes; a false result
            // fails the test.
            Assert.True(SpinWait.SpinUntil(condition, Timeout));
        }

        [Fact]
        public void IncomingCall_Answered_AndEndsOnCompletion()
        {
            using (var caller = Connected("101"))
            using (var callee = Connected("102"))
            {
                // Subscribe before dialing so the incoming call cannot arrive unseen.
                var incoming = IncomingCalls(callee);

                var outgoing = caller.Call("102");
                Tuple<IIncomingPhoneCall, List<CallState>> call;
                Assert.True(incoming.TryTake(out call, Timeout));
                Assert.Equal("101", call.Item1.Party.UserName);
                // Both ends of one call report the same CallId.
                Assert.Equal(outgoing.CallId, call.Item1.CallId);

                call.Item1.Accept();
                WaitFor(() => callee.State == PhoneState.Talking && caller.State == PhoneState.Talking);

                // Disposing the outgoing call hangs up from the caller's side; afterwards both
                // phones fall back to Connected.
                outgoing.Dispose();
                WaitFor(() => callee.State == PhoneState.Connected && caller.State == PhoneState.Connected);
                // The callee's call must report exactly Ringing, Answered and Completed, in that
                // order.
                Assert.Equal(new[] { CallState.Ringing, CallState.Answered, CallState.Completed }, call.Item2.ToArray());
            }
        }

        [Fact]
        public void IncomingCall_Rejected_EndsTheCallerToo()
        {
            using (var caller = Connected("101"))
            using (var callee = Connected("102"))
            {
                var incoming = IncomingCalls(callee);
                var outgoing = caller.Call("102");
                var outgoingStates = new List<CallState>();
                // The caller's call states are collected to see the rejection arrive on that side.
                outgoing.StateChanges.Subscribe(state => { lock (outgoingStates) { outgoingStates.Add(state); } });
                Tuple<IIncomingPhoneCall, List<CallState>> call;
                Assert.True(incoming.TryTake(out call, Timeout));
                // Waiting for Ringing makes sure the call is ringing before it is refused.
                WaitFor(() => call.Item2.Contains(CallState.Ringing));

                // Disposing an incoming call that was never accepted rejects it.
                call.Item1.Dispose();
                WaitFor(() => outgoingStates.Contains(CallState.Rejected) && caller.State == PhoneState.Connected);
                Assert.Equal(new[] { CallState.Ringing, CallState.Rejected }, call.Item2.ToArray());
                // Rejecting a call leaves the callee registered and idle.
                Assert.Equal(PhoneState.Connected, callee.State);
            }
        }

        [Fact]
        public void OutgoingCall_RingsIsAnsweredAndHungUp()
        {
            using (var caller = Connected("101"))
            using (var callee = Connected("102"))
            {
                var incoming = IncomingCalls(callee);
                var outgoing = caller.Call("102");
                // Right after dialing, before any answer, the caller reports Calling.
                Assert.Equal(PhoneState.Calling, caller.State);
                Assert.Equal("102", outgoing.Party.UserName);
                var outgoingStates = new List<CallState>();
                outgoing.StateChanges.Subscribe(state => { lock (outgoingStates) { outgoingStates.Add(state); } });
                Tuple<IIncomingPhoneCall, List<CallState>> call;
                Assert.True(incoming.TryTake(out call, Timeout));

                call.Item1.Accept();
                WaitFor(() => caller.State == PhoneState.Talking);
                // This time the callee ends the call, by disposing the call it accepted.
                call.Item1.Dispose();
                WaitFor(() => caller.State == PhoneState.Connected && callee.State == PhoneState.Connected);
                // Only the last two states are compared, so whatever the caller's call reported
                // before the answer is ignored.
                Assert.Equal(new[] { CallState.Answered, CallState.Completed }, outgoingStates.GetRange(outgoingStates.Count - 2, 2).ToArray());
            }
        }

        [Fact]
        public void CallToAPhoneOnACall_EndsRejected()
        {
            using (var caller = Connected("101"))
            using (var busy = Connected("102"))
            using (var third = Connected("103"))
            {
                var incoming = IncomingCalls(busy);
                // The caller and 102 are put into a call first, which makes 102 busy.
                caller.Call("102");
                Tuple<IIncomingPhoneCall, List<CallState>> call;
                Assert.True(incoming.TryTake(out call, Timeout));
                call.Item1.Accept();
                WaitFor(() => busy.State == PhoneState.Talking);

                var busyStates = new List<CallState>();
                // The third phone dials the busy number; its states are collected to check how
                // that call ends.
                third.Call("102").StateChanges.Subscribe(state => { lock (busyStates) { busyStates.Add(state); } });
                WaitFor(() => third.State == PhoneState.Connected && busyStates.Count > 0);
                // Only the final state is checked, and it must be Rejected, while the busy phone
                // keeps talking.
                Assert.Equal(CallState.Rejected, busyStates[busyStates.Count - 1]);
                Assert.Equal(PhoneState.Talking, busy.State);
            }
        }

        [Fact]
        public void Connect_ServerRefuses_ThrowsAndStaysDisconnected()
        {
            // An empty server name, no NAT traversal and no keep-alive make registration fail.
            using (var phone = new Phone("", 5060, "101", "secret", "Phone 101", NatTraversalMethod.NONE, Brarovo.Data.KeepAliveMode.NONE))
            {
                Assert.Throws<ConnectionException>(() => phone.Connect(Timeout));
                Assert.Equal(PhoneState.Disconnected, phone.State);
            }
        }

        [Fact]
        public void InviteCallSourceIdentifier_MatchesContact_OrUserNameWhenNoInstance()
        {
            // The identifier is created through reflection with non-public constructors allowed,
            // because the test reaches the type only by its full name.
            var identifier = (ISourceIdentifier)Activator.CreateInstance(
                typeof(Phone).Assembly.GetType("Brarovo.Softphone.InviteCallSourceIdentifier"), true);
            var contact = new SIPAddress("102", "desk.example", 5062);
            contact.SetParam("rinstance", "a1");
            var line = new SIPUAInstanceInfo(contact);
            // Each check wraps a URI in a request and asks whether it comes from the line whose
            // contact is 102 at desk.example:5062 with rinstance a1.
            Func<SIPAddress, bool> identify = uri => identifier.Identify(line, new SIPRequestInfo(uri));

            var sameContact = new SIPAddress("102", "desk.example", 5062);
            sameContact.SetParam("rinstance", "a1");
            var otherInstance = new SIPAddress("102", "desk.example", 5062);
            otherInstance.SetParam("rinstance", "b2");

            // A URI with the same user, host, port and rinstance matches. A URI with no rinstance
            // matches by user name alone, even on another host and port. A different rinstance or
            // another user name does not match.
            Assert.True(identify(sameContact));
            Assert.True(identify(new SIPAddress("102", "mobile.example", 5060)));
            Assert.False(identify(otherInstance));
            Assert.False(identify(new SIPAddress("103", "desk.example", 5062)));
        }
    }
}
