/*
 * Covers the game, channel, news and room stored procedures through Entities against a live
 * database. The tests check listings, join checks, VPN address hand-out, joining and leaving
 * rooms, and the room's VPN server details. NewRoom builds the whole chain a room needs and saves
 * at each level so that generated keys can be copied into the next row; members come from
 * SessionTests.SignIn. The join-check result and the handed-out address come back through
 * ObjectParameter outputs, not result sets.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Model;
using Xunit;

namespace BackEnd.Tests
{
    public class RoomTests
    {
        /// <summary>
        /// Every call creates its own game, VPN server and channel, so each room is independent;
        /// the optional arguments set capacity, minimum level, required VIP tier and room status.
        /// </summary>
        public static GameRoom NewRoom(Entities db, int maxMember = 4, int? minLevel = null, int vipTier = 0, byte status = 1)
        {
            var now = DateTime.Now;
            var game = db.Games.Add(new Game { GameName = "AOE", GameStatus = 1, CreatedDate = now, UpdatedDate = now });
            var server = db.VPNServers.Add(new VPNServer { VPNServerName = "vpn", IP = "127.0.0.1", Port = 5555, UserName = "u", Password = "p", MaskIP = "10.8.0.0", CreatedDate = now, UpdatedDate = now });
            // The game and server keys are only known after this save, and the channel and room
            // below use them as foreign keys.
            db.SaveChanges();
            var channel = db.Channels.Add(new Channel { GameID = game.GameID, ChannelName = "Main", ChannelStatus = 1, CreatedDate = now, UpdatedDate = now });
            db.SaveChanges();
            var room = db.GameRooms.Add(new GameRoom { ChannelID = channel.ChannelID, VPNServerID = server.VPNServerID, GameRoomName = "R", GameRoomStatus = status,
                MaxMember = maxMember, JoinMinLevel = minLevel, VipTierRequired = vipTier, CreatedDate = now, UpdatedDate = now });
            db.SaveChanges();
            return room;
        }

        static long Member(Entities db)
        {
            return SessionTests.SignIn(db, Guid.NewGuid().ToString()).MemberID;
        }

        /// <summary>
        /// Reads the joinStatus output after the call. Codes seen in these tests: 0 allowed, 1
        /// missing or closed room, 2 full, 3 level too low, 4 VIP tier too low.
        /// </summary>
        static int CanJoin(Entities db, long member, long room)
        {
            var status = new ObjectParameter("joinStatus", typeof(int));
            db.spMember_CanJoinRoom(member, room, status);
            return (int)status.Value;
        }

        /// <summary>
        /// Returns the address the procedure assigns to this member in this room, read from the iP
        /// output parameter.
        /// </summary>
        static string Address(Entities db, long room, long member)
        {
            var ip = new ObjectParameter("iP", typeof(string));
            db.spGameRoom_GetAvailableIP(room, member, ip);
            return (string)ip.Value;
        }

        [Fact]
        public void GamesChannelsAndNews()
        {
            var now = DateTime.Now;
            var tag = Guid.NewGuid().ToString("N");
            using (var db = new Entities())
            {
                var room = NewRoom(db);
                var channel = db.Channels.Find(room.ChannelID);
                // A channel with status 0 is added to the same game, and the channel listing below
                // must leave it out.
                db.Channels.Add(new Channel { GameID = channel.GameID, ChannelName = "Closed", ChannelStatus = 0, CreatedDate = now, UpdatedDate = now });
                db.Set<News>().Add(new News { Title = tag + "c", NewsStatus = 1, CreatedDate = now });
                // The titles share the GUID prefix; the expected order follows NewsOrder, with the
                // item that has no NewsOrder last, and the status-0 item is left out.
                db.Set<News>().Add(new News { Title = tag + "b", NewsStatus = 1, NewsOrder = 2, CreatedDate = now });
                db.Set<News>().Add(new News { Title = tag + "a", NewsStatus = 1, NewsOrder = 1, CreatedDate = now });
                db.Set<News>().Add(new News { Title = tag + "x", NewsStatus = 0, NewsOrder = 0, CreatedDate = now });
                db.SaveChanges();
                // The GameVersion row is inserted with raw SQL, and @p0 binds to the game ID
                // argument.
                db.Database.ExecuteSqlCommand("INSERT INTO \"GameVersion\" (\"GameID\", \"Status\", \"DownloadLink\", \"CheckSumZip\", \"ExecuteFile\") VALUES (@p0, 1, 'http://dl/aoe.zip', 'abc', 'aoe.exe')", channel.GameID);

                var game = db.spGame_GetGameList().Single(g => g.GameID == channel.GameID);
                Assert.Equal("http://dl/aoe.zip", game.DownloadLink);
                // The game list exposes the version's CheckSumZip value under the name CheckSum.
                Assert.Equal("abc", game.CheckSum);
                Assert.Equal("aoe.exe", game.ExecuteFile);
                Assert.Equal("Main", db.spGame_GetChanelListOfGame(channel.GameID).Single().ChannelName);
                // Substring(32) strips the 32-character GUID prefix and leaves only the trailing
                // letter.
                Assert.Equal(new[] { "a", "b", "c" }, db.spGame_GetNews().Select(n => n.Title).Where(t => t.StartsWith(tag)).Select(t => t.Substring(32)));
                Assert.Equal(-1, db.spChannel_GetRoomListOfChannel(channel.ChannelID));
            }
        }

        [Fact]
        public void ListCheckTakeAddressJoinListMembersLeave()
        {
            using (var db = new Entities())
            {
                var room = NewRoom(db);
                long ann = Member(db), bob = Member(db);
                var listed = db.spGameRoom_GetRoomListOfChannel(room.ChannelID).Single();
                Assert.Equal(room.GameRoomID, listed.GameRoomID);
                Assert.Equal(0, listed.MemberInRoom);
                Assert.Equal(db.Channels.Find(room.ChannelID).GameID, (long)listed.GameID);
                Assert.Equal(0, CanJoin(db, ann, room.GameRoomID));
                var annIp = Address(db, room.GameRoomID, ann);
                // The first member receives the server's mask base plus two and the second plus
                // three; asking again for the same member returns the same address, both before
                // and after joining.
                Assert.Equal("10.8.0.2", annIp);
                Assert.Equal(annIp, Address(db, room.GameRoomID, ann));
                db.spMember_JoinRoom(ann, room.GameRoomID, annIp);
                Assert.Equal(annIp, Address(db, room.GameRoomID, ann));
                var bobIp = Address(db, room.GameRoomID, bob);
                Assert.Equal("10.8.0.3", bobIp);
                db.spMember_JoinRoom(bob, room.GameRoomID, bobIp);
                Assert.Equal(2, db.spGameRoom_GetRoomListOfChannel(room.ChannelID).Single().MemberInRoom);

                var members = db.spRoom_GetMemberInTheRoom(room.GameRoomID, ann).OrderBy(m => m.MemberID).ToList();
                // Each joined member is listed with the VPN address it joined with.
                Assert.Equal(new[] { annIp, bobIp }, members.Select(m => m.VPNIP));
                db.spMember_AddFriend(ann, bob, null);
                db.spMember_AddFriend(bob, ann, true);
                db.spMember_BlockFriend(ann, bob, true);
                // Once the first member blocks the second, the first member's view of the room
                // hides the blocked member, while the second member still sees both.
                Assert.Equal(ann, db.spRoom_GetMemberInTheRoom(room.GameRoomID, ann).Single().MemberID);
                Assert.Equal(2, db.spRoom_GetMemberInTheRoom(room.GameRoomID, bob).Count());

                // Leaving the room lowers the member count by one.
                db.spMember_LeaveRoom(bob, room.GameRoomID);
                Assert.Equal(1, db.spGameRoom_GetRoomListOfChannel(room.ChannelID).Single().MemberInRoom);
                var info = db.spGameRoom_GetVPNServerInfo(room.GameRoomID).Single();
                // The server details come back as NewRoom stored them: IP, port, user name and
                // password.
                Assert.Equal("127.0.0.1:5555 u p", info.IP + ":" + info.Port + " " + info.UserName + " " + info.Password);
            }
        }

        [Fact]
        public void CanJoinRoomRefusals()
        {
            using (var db = new Entities())
            {
                var member = Member(db);
                // Room ID -1 matches no room and returns the same code as a closed room.
                Assert.Equal(1, CanJoin(db, member, -1));
                Assert.Equal(1, CanJoin(db, member, NewRoom(db, status: 0).GameRoomID));
                var full = NewRoom(db, maxMember: 1);
                // Another member takes the single slot, so the room is full for this one.
                db.spMember_JoinRoom(Member(db), full.GameRoomID, "10.8.0.2");
                Assert.Equal(2, CanJoin(db, member, full.GameRoomID));
                // A new member passes a minimum level of 3 but not 4.
                Assert.Equal(3, CanJoin(db, member, NewRoom(db, minLevel: 4).GameRoomID));
                Assert.Equal(0, CanJoin(db, member, NewRoom(db, minLevel: 3).GameRoomID));
                var vip = NewRoom(db, vipTier: 2);
                Assert.Equal(4, CanJoin(db, member, vip.GameRoomID));
                // VipLevel 2 falls in VIP tier 2 by the bands tested on Member, so the refusal is
                // lifted.
                db.Members.Find(member).VipLevel = 2;
                db.SaveChanges();
                Assert.Equal(0, CanJoin(db, member, vip.GameRoomID));
            }
        }

        [Fact]
        public void JoiningASecondRoomLeavesTheFirst()
        {
            using (var db = new Entities())
            {
                GameRoom first = NewRoom(db), second = NewRoom(db);
                var member = Member(db);
                // Joining a second room with the same address removes the membership in the first
                // room.
                db.spMember_JoinRoom(member, first.GameRoomID, "10.8.0.2");
                db.spMember_JoinRoom(member, second.GameRoomID, "10.8.0.2");
                Assert.Empty(db.spRoom_GetMemberInTheRoom(first.GameRoomID, member));
                Assert.Equal(member, db.spRoom_GetMemberInTheRoom(second.GameRoomID, member).Single().MemberID);
            }
        }
    }
}
