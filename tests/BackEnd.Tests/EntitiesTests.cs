/*
 * Checks the Entity Framework context Entities against a live database. It covers adding,
 * querying, finding, changing and removing Game rows; loading navigation properties eagerly,
 * explicitly and lazily; aggregates, string matching and IN lists translated to SQL; and the
 * failure when a plain connection string is passed in. Each test works through several short-lived
 * contexts, so later reads come from the database and not from objects an earlier context still
 * tracks. Names are tagged with GUIDs to keep rows apart from other runs.
 */
using System;
using System.Data.Entity;
using System.Data.Entity.Infrastructure;
using System.Linq;
using Model;
using Xunit;

namespace BackEnd.Tests
{
    public class EntitiesTests
    {
        [Fact]
        public void DbSetsAddQueryFindChangeRemove()
        {
            var name = "g" + Guid.NewGuid().ToString("N");
            long id;
            using (var db = new Entities())
            {
                db.Games.Add(new Game { GameName = name, GameStatus = 1, CreatedDate = DateTime.Now, UpdatedDate = DateTime.Now });
                // The two rows share a name and differ in status, which lets the query below order
                // them and leaves exactly one row after the removal.
                db.Games.Add(new Game { GameName = name, GameStatus = 2, Description = "second", CreatedDate = DateTime.Now, UpdatedDate = DateTime.Now });
                db.SaveChanges();
            }
            using (var db = new Entities())
            {
                // The UpdatedBy == null comparison becomes IS NULL in SQL; neither row sets it, so
                // both are returned.
                var games = db.Games.Where(g => g.GameName == name && g.UpdatedBy == null).OrderByDescending(g => g.GameStatus).ToList();
                Assert.Equal(new byte[] { 2, 1 }, games.Select(g => g.GameStatus));
                Assert.Equal("second", games[0].Description);
                // Because of the descending sort, the second element is the row with status 1.
                id = games[1].GameID;
                // The context tracks the entity returned by Find, so SaveChanges writes the new
                // description without an explicit update call.
                var game = db.Games.Find(id);
                Assert.Equal(1, game.GameStatus);
                game.Description = "changed";
                db.SaveChanges();
            }
            using (var db = new Entities())
            {
                Assert.Equal("changed", db.Games.Find(id).Description);
                db.Games.Remove(db.Games.Find(id));
                db.SaveChanges();
                // After SaveChanges the removed entity is no longer tracked, so Find goes to the
                // database and returns null.
                Assert.Null(db.Games.Find(id));
                Assert.Single(db.Games.Where(g => g.GameName == name));
            }
        }

        [Fact]
        public void NavigationPropertiesLoadByIncludeExplicitAndLazily()
        {
            var now = DateTime.Now;
            Channel channel;
            Member member;
            using (var db = new Entities())
            {
                var game = db.Games.Add(new Game { GameName = "Nav", CreatedDate = now, UpdatedDate = now });
                // The game's generated GameID is only known after this save, and it is copied into
                // the channel's foreign key; the channel is saved for the same reason before the
                // rooms and the member.
                db.SaveChanges();
                channel = db.Channels.Add(new Channel { GameID = game.GameID, ChannelName = "c" + Guid.NewGuid().ToString("N"), CreatedDate = now, UpdatedDate = now });
                db.SaveChanges();
                db.GameRooms.Add(new GameRoom { ChannelID = channel.ChannelID, GameRoomName = "A", CreatedDate = now, UpdatedDate = now });
                db.GameRooms.Add(new GameRoom { ChannelID = channel.ChannelID, GameRoomName = "B", CreatedDate = now, UpdatedDate = now });
                member = db.Members.Add(new Member { ChannelID = channel.ChannelID, CreatedDate = now, UpdatedDate = now, VipExpireDate = now });
                db.SaveChanges();
            }
            using (var db = new Entities())
            {
                var room = db.GameRooms.Include(r => r.Channel).First(r => r.ChannelID == channel.ChannelID);
                Assert.Equal(channel.ChannelName, room.Channel.ChannelName);
                var rooms = db.Channels.Include(c => c.GameRooms).Single(c => c.ChannelID == channel.ChannelID).GameRooms;
                Assert.Equal(new[] { "A", "B" }, rooms.Select(r => r.GameRoomName).OrderBy(n => n));
            }
            using (var db = new Entities())
            {
                var plain = db.Members.Find(member.MemberID);
                // With the parameterless constructor, Channel stays null after Find, and the Entry
                // Reference Load call fills it with an explicit query.
                Assert.Null(plain.Channel);
                db.Entry(plain).Reference(m => m.Channel).Load();
                Assert.Equal(channel.ChannelName, plain.Channel.ChannelName);
            }
            // With true passed to the constructor, the test expects Channel to load on first
            // access, with no Include and no Entry call.
            using (var db = new Entities(true))
            {
                Assert.Equal(channel.ChannelName, db.Members.Find(member.MemberID).Channel.ChannelName);
            }
        }

        [Fact]
        public void QueriesCountAggregateLikeAndIn()
        {
            var tag = Guid.NewGuid().ToString("N");
            var now = DateTime.Now;
            long[] ids;
            using (var db = new Entities())
            {
                var levels = new[] { 2, 5, 7 };
                // The names contain the LIKE wildcards % and _, and the tag sits at the start, end
                // and middle, so StartsWith, EndsWith and Contains each pick out distinct members.
                var names = new[] { tag + "%x", "y_" + tag, "z" + tag + "z" };
                var members = levels.Select((l, i) => db.Members.Add(new Member { NickName = names[i], MemberLevel = l, CreatedDate = now, UpdatedDate = now, VipExpireDate = now })).ToList();
                db.SaveChanges();
                ids = members.Select(m => m.MemberID).ToArray();
            }
            using (var db = new Entities())
            {
                var tagged = db.Members.Where(m => m.NickName.Contains(tag));
                Assert.Equal(3, tagged.Count());
                // Levels 2, 5 and 7 give a maximum of 7, a minimum of 2 and a sum of 14.
                Assert.Equal(7, tagged.Max(m => m.MemberLevel));
                Assert.Equal(2, tagged.Min(m => m.MemberLevel));
                Assert.Equal(14, tagged.Sum(m => m.MemberLevel));
                Assert.True(tagged.Any(m => m.MemberLevel > 6));
                Assert.False(tagged.Any(m => m.MemberLevel > 7));
                Assert.Equal(ids[0], db.Members.Single(m => m.NickName.StartsWith(tag)).MemberID);
                Assert.Equal(ids[1], db.Members.Single(m => m.NickName.EndsWith(tag)).MemberID);
                var wildcard = tag + "_";
                // If the underscore were treated as a wildcard, it would match the % after the tag
                // in the first name; the empty result shows that StartsWith matches it literally.
                Assert.Empty(db.Members.Where(m => m.NickName.StartsWith(wildcard)));
                var some = new[] { ids[0], ids[2] };
                // Contains on a local array is translated to an IN list; it selects the first and
                // third members, whose levels are 2 and 7.
                Assert.Equal(new[] { 2, 7 }, db.Members.Where(m => some.Contains(m.MemberID)).OrderBy(m => m.MemberLevel).Select(m => m.MemberLevel));
            }
        }

        [Fact]
        public void PlainConnectionStringEndsInUnintentionalCodeFirst()
        {
            // A bare provider connection string without model metadata is expected to make the
            // first query, which builds the model, throw UnintentionalCodeFirstException.
            using (var db = new Entities("Data Source=127.0.0.1;Initial Catalog=lobby"))
            {
                Assert.Throws<UnintentionalCodeFirstException>(() => db.Games.ToList());
            }
        }
    }
}
