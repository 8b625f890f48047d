/*
 * Exercises the lobby database through the Entities context. It adds a game, a channel, a VPN
 * server and a room, and lists the channel's rooms. It then calls the context's sp methods for
 * sign-in, profile, friends, game and room lists, and joining and leaving the room. Rows are added
 * parent first, with SaveChanges between steps, so each key is read only after the row holding it
 * is stored.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Model;

namespace ModelExample
{
    class Program
    {
        static void Main()
        {
            var now = DateTime.Now;
            using (var db = new Entities())
            {
                // The game is saved alone first because the channel below copies game.GameID.
                var game = db.Games.Add(new Game { GameName = "Age of Empires", GameStatus = 1, CreatedDate = now, UpdatedDate = now });
                db.SaveChanges();
                var channel = db.Channels.Add(new Channel { GameID = game.GameID, ChannelName = "Newcomers", ChannelStatus = 1, CreatedDate = now, UpdatedDate = now });
                var server = db.VPNServers.Add(new VPNServer { VPNServerName = "vpn-1", IP = "127.0.0.1", Port = 5555, MaskIP = "10.8.0.0", CreatedDate = now, UpdatedDate = now });
                // The channel and the server go in one save, since the room below needs both of
                // their IDs.
                db.SaveChanges();
                var room = db.GameRooms.Add(new GameRoom { ChannelID = channel.ChannelID, VPNServerID = server.VPNServerID, GameRoomName = "Room 1", GameRoomStatus = 1, MaxMember = 8, CreatedDate = now, UpdatedDate = now });
                db.SaveChanges();

                foreach (var r in db.GameRooms.Where(r => r.ChannelID == channel.ChannelID).OrderBy(r => r.GameRoomName))
                {
                    // VPNServers.Find looks first among entities the context already tracks. The
                    // server was added above, so its name comes from there without another query
                    // while this loop's reader is still open.
                    Console.WriteLine("game {0} '{1}' > channel {2} '{3}' > room {4} '{5}' (max {6}) on VPN server {7} '{8}'",
                        game.GameID, game.GameName, channel.ChannelID, channel.ChannelName, r.GameRoomID, r.GameRoomName, r.MaxMember,
                        server.VPNServerID, db.VPNServers.Find(r.VPNServerID).VPNServerName);
                }

                // Sign-in through the external account, then whether sign-in is open.
                var suffix = now.Ticks.ToString();
                // The ticks suffix makes the token and member name new on each run. Single throws
                // unless the call returns exactly one row.
                var ann = db.spMember_UpdateUserLogin("token-a" + suffix, "ann" + suffix, "ann@example.org", "Ann", "ann.png", 1, 1, "ext-ann", 2500).Single();
                var bob = db.spMember_UpdateUserLogin("token-b" + suffix, "bob" + suffix, "bob@example.org", "Bob", "bob.png", 1, 1, "ext-bob", 0).Single();
                Console.WriteLine("signed in: {0} '{1}' ({2}), coin {3}", ann.MemberID, ann.MemberName, ann.NickName, ann.Coin);
                // This is an output parameter: spMember_CanLogin fills canLogin.Value, so Value is
                // read only after the call returns.
                var canLogin = new ObjectParameter("canLogin", typeof(bool));
                db.spMember_CanLogin(canLogin);
                Console.WriteLine("sign-in open: " + canLogin.Value);

                // Profile, and a friend request with its answer.
                db.spMember_UpdateSignature(ann.MemberID, "Ready to play");
                var profile = db.spMember_GetProfile(ann.MemberID).Single();
                Console.WriteLine("profile: {0}, level {1}, signature '{2}', VIP tier {3}", profile.NickName, profile.MemberLevel, profile.Signature, profile.VipTier);
                db.spMember_AddFriend(ann.MemberID, bob.MemberID, null);
                Console.WriteLine("Bob's waiting requests: " + string.Join(", ", db.spMember_GetWaitingAcceptFriendListOfMember(bob.MemberID).Select(f => f.NickName)));
                db.spMember_AddFriend(bob.MemberID, ann.MemberID, true);
                Console.WriteLine("Ann's friends: " + string.Join(", ", db.spMember_GetFriendList(ann.MemberID).Select(f => f.NickName)));

                // Games, channels, rooms, and the room flow.
                Console.WriteLine("games: " + string.Join(", ", db.spGame_GetGameList().Select(g => g.GameName).Distinct()));
                Console.WriteLine("channels of the game: " + string.Join(", ", db.spGame_GetChanelListOfGame(game.GameID).Select(c => c.ChannelName)));
                foreach (var r in db.spGameRoom_GetRoomListOfChannel(channel.ChannelID).ToList())
                {
                    Console.WriteLine("room '{0}': {1} full", r.GameRoomName, r.DisplayMemberInRoom);
                }
                // joinStatus and iP are output parameters too, filled by the next two calls. The
                // address from spGameRoom_GetAvailableIP is then handed to spMember_JoinRoom.
                var joinStatus = new ObjectParameter("joinStatus", typeof(int));
                db.spMember_CanJoinRoom(ann.MemberID, room.GameRoomID, joinStatus);
                var ip = new ObjectParameter("iP", typeof(string));
                db.spGameRoom_GetAvailableIP(room.GameRoomID, ann.MemberID, ip);
                Console.WriteLine("Ann may join (status {0}) with address {1}", joinStatus.Value, ip.Value);
                db.spMember_JoinRoom(ann.MemberID, room.GameRoomID, (string)ip.Value);
                foreach (var m in db.spRoom_GetMemberInTheRoom(room.GameRoomID, bob.MemberID).ToList())
                {
                    Console.WriteLine("in the room: {0} at {1}", m.NickName, m.VPNIP);
                }
                db.spMember_LeaveRoom(ann.MemberID, room.GameRoomID);
                // Single expects exactly one room in the channel, which holds because the channel
                // was created in this run with only this room. The count is read after LeaveRoom,
                // so it reflects Ann leaving.
                Console.WriteLine("after leaving: {0} members", db.spGameRoom_GetRoomListOfChannel(channel.ChannelID).Single().MemberInRoom);
            }
        }
    }
}
