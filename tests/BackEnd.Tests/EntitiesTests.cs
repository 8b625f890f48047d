using System;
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
                db.Games.Add(new Game { GameName = name, GameStatus = 2, Description = "second", CreatedDate = DateTime.Now, UpdatedDate = DateTime.Now });
                db.SaveChanges();
            }
            using (var db = new Entities())
            {
                var games = db.Games.Where(g => g.GameName == name && g.UpdatedBy == null).OrderByDescending(g => g.GameStatus).ToList();
                Assert.Equal(new byte[] { 2, 1 }, games.Select(g => g.GameStatus));
                Assert.Equal("second", games[0].Description);
                id = games[1].GameID;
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
                Assert.Null(db.Games.Find(id));
                Assert.Single(db.Games.Where(g => g.GameName == name));
            }
        }

        [Fact]
        public void PlainConnectionStringEndsInUnintentionalCodeFirst()
        {
            using (var db = new Entities("Data Source=127.0.0.1;Initial Catalog=lobby"))
            {
                Assert.Throws<UnintentionalCodeFirstException>(() => db.Games.ToList());
            }
        }
    }
}
