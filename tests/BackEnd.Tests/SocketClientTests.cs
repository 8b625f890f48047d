/*
 * Drives SocketClient against a running chat server. The tests cover connecting with a token,
 * disconnecting, sending every request type, and receiving replies and notifications through the
 * client's two events. Connecting is asynchronous: WaitFor polls a condition, and Connected blocks
 * until the Connect callback fires. Two clients signed in as members 1 and 2 let a private message
 * from one client reach the other as a NOTIFY. ConnectThenDisconnect uses the shared
 * SocketClient.Instance; the other tests build their own clients.
 */
using System;
using System.Collections.Concurrent;
using System.IO;
using System.Reflection;
using System.Security.Authentication;
using System.Threading;
using Newtonsoft.Json.Linq;
using TelraTia;
using Xunit;

namespace BackEnd.Tests
{
    // test.sh starts the chat stand-in with the tokens token-1 (member 1) and token-2 (member 2).
    public class SocketClientTests
    {
        /// <summary>
        /// Polls every 50 ms until the condition holds or the time runs out, then evaluates it once
        /// more, so a condition that turns true at the last moment still counts. With the default
        /// 10000 ms it sleeps at most 200 times.
        /// </summary>
        static bool WaitFor(Func<bool> condition, int milliseconds = 10000)
        {
            for (var waited = 0; !condition() && waited < milliseconds; waited += 50) Thread.Sleep(50);
            return condition();
        }

        /// <summary>
        /// Connect returns before the connection exists. The callback sets the flag, and the test
        /// fails if the flag is not set within ten seconds.
        /// </summary>
        static SocketClient Connected(SocketClient client, string token)
        {
            var connected = false;
            client.Connect(token, () => connected = true);
            Assert.True(WaitFor(() => connected));
            return client;
        }

        [Fact]
        public void ConnectThenDisconnect()
        {
            var client = Connected(SocketClient.Instance, "token-1");
            Assert.True(client.IsConnected);
            client.OnServerResponseHandler += r => { };
            client.OnServerNotifyHandler += r => { };
            client.Disconnect();
            Assert.False(client.IsConnected);
            foreach (var name in new[] { "OnServerResponseHandler", "OnServerNotifyHandler" })
            {
                // Disconnect must also clear both events. Here they are read by reflection as
                // non-public instance fields with the same names. If a field is renamed, GetField
                // returns null and the call throws.
                Assert.Null(typeof(SocketClient).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(client));
            }

            // Disconnect while still connecting stops the connection.
            client.Connect("token-1", () => { });
            client.Disconnect();
            Assert.False(client.IsConnected);

            // Connect while still connecting stops the hub it replaces, so a NOTIFY arrives once.
            var notifies = 0;
            // The handler is added after the Disconnect that cleared the earlier handlers.
            client.OnServerNotifyHandler += r => Interlocked.Increment(ref notifies);
            // This Connect is still in progress when Connected starts another one. The message
            // from the other client must then be counted once; a hub left over from the first
            // attempt would raise the event again.
            client.Connect("token-1", () => { });
            Connected(client, "token-1");
            var other = Connected(new SocketClient(), "token-2");
            other.SendPrivateMessage(1, "one", "once");
            Assert.True(WaitFor(() => notifies > 0));
            // The one-second pause gives a duplicate NOTIFY time to arrive before the count is
            // checked.
            Thread.Sleep(1000);
            Assert.Equal(1, notifies);
            client.Disconnect();
            other.Disconnect();
        }

        [Fact]
        public void EveryRequestReachesTheServerWithItsData()
        {
            var client = Connected(new SocketClient(), "token-2");
            var seen = new ConcurrentDictionary<string, JObject>();
            // Replies are stored by operation code, so the 18 requests below must produce 18
            // distinct codes. The handler runs off the test thread, hence the
            // ConcurrentDictionary.
            client.OnServerResponseHandler += r => seen[r.OperationCode] = JObject.Parse(r.Data);
            client.InitializeUser(true);
            client.ChangeAvatar("a.png");
            client.ChangeSignature("sig");
            client.ChangeStatus(3);
            client.ChangeRoomGamePlayingStatus("AOE");
            client.SendRoomMessage("room");
            client.SendPrivateMessage(9, "nine", "private");
            client.SendGlobalChat("global");
            client.LeaveRoom();
            client.JoinRoom("5", "Room 5", "Main", "10.8.0.7");
            client.KickMember(8);
            client.AddFriend(7);
            client.AcceptFriend(6, true);
            client.GetFriendsStatus();
            client.UpdateFriendList();
            client.DeleteFriend(5);
            client.BlockFriend(4);
            client.UnBlockFriend(3);
            // If the wait times out, the failure message lists the codes seen so far.
            Assert.True(WaitFor(() => seen.Count == 18), string.Join(",", seen.Keys));
            Assert.True((bool)seen[OperationCode.INITIALIZE_USER]["IsCafe"]);
            Assert.Equal("a.png", (string)seen[OperationCode.CHANGE_AVATAR]["Message"]);
            Assert.Equal("sig", (string)seen[OperationCode.CHANGE_SIGNATURE]["Message"]);
            // ChangeStatus(3) arrives as the string "3", not as a number.
            Assert.Equal("3", (string)seen[OperationCode.CHANGE_STATUS]["Message"]);
            Assert.Equal("AOE", (string)seen[OperationCode.GAME_PLAYING_STATUS]["Game"]);
            Assert.Equal("room", (string)seen[OperationCode.SEND_ROOM_MESSAGE]["Message"]);
            // PropertyValues follows the order the properties appear in the payload, so this check
            // fixes both the values and their order.
            Assert.Equal("9 nine private", string.Join(" ", seen[OperationCode.SEND_PRIVATE_MESSAGE].PropertyValues()));
            Assert.Equal("global", (string)seen[OperationCode.SEND_GLOBAL_MESSAGE]["Message"]);
            // Requests without arguments arrive with an empty JSON object as data.
            Assert.Empty(seen[OperationCode.LEAVE_ROOM]);
            Assert.Equal("5 Main Room 5 10.8.0.7", string.Join(" ", seen[OperationCode.JOIN_ROOM].PropertyValues()));
            Assert.Equal(8, (long)seen[OperationCode.KICK_FROM_ROOM]["MemberId"]);
            Assert.Equal(7, (long)seen[OperationCode.ADD_FRIEND]["MemberId"]);
            Assert.Equal("6 True", seen[OperationCode.ACCEPT_FRIEND]["MemberId"] + " " + seen[OperationCode.ACCEPT_FRIEND]["Accept"]);
            Assert.Empty(seen[OperationCode.FRIEND_STATUS]);
            Assert.Empty(seen[OperationCode.UPDATE_FRIEND_LIST]);
            Assert.Equal(5, (long)seen[OperationCode.DELETE_FRIEND]["MemberId"]);
            Assert.Equal(4, (long)seen[OperationCode.BLOCK_FRIEND]["MemberId"]);
            Assert.Equal(3, (long)seen[OperationCode.UNBLOCK_FRIEND]["MemberId"]);
            client.Disconnect();
        }

        [Fact]
        public void NotifyFromAnotherClientReachesTheHandler()
        {
            SocketClient one = Connected(new SocketClient(), "token-1"), two = Connected(new SocketClient(), "token-2");
            IServerResponse notify = null;
            one.OnServerNotifyHandler += r => notify = r;
            // Member 2 writes to member 1, so the event fires on client one and carries the text
            // under "Message".
            two.SendPrivateMessage(1, "one", "psst");
            Assert.True(WaitFor(() => notify != null));
            Assert.Equal(OperationCode.NOTIFY_SEND_PRIVATE_MESSAGE, notify.OperationCode);
            Assert.Equal("psst", (string)JObject.Parse(notify.Data)["Message"]);
            one.Disconnect();
            two.Disconnect();
        }

        [Fact]
        public void WrongTokenPrintsLoginFailedThrowsAndNeverConnects()
        {
            var output = new StringWriter();
            var console = Console.Out;
            // Console output is captured to check the "Login failed" line, and it is restored in
            // finally even if Throws fails.
            Console.SetOut(output);
            var connected = false;
            var client = new SocketClient();
            try
            {
                // A rejected token makes Connect throw AuthenticationException right away rather
                // than later through the callback.
                Assert.Throws<AuthenticationException>(() => client.Connect("wrong", () => connected = true));
            }
            finally
            {
                Console.SetOut(console);
            }
            Assert.Equal("Login failed", output.ToString().Trim());
            // Here WaitFor returning false is the passing result: for three seconds neither the
            // callback nor IsConnected may report a connection.
            Assert.False(WaitFor(() => connected || client.IsConnected, 3000));
        }
    }
}
