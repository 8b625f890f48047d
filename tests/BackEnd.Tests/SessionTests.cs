/*
 * Integration tests that run the member stored procedures through the Entities context against a
 * live database and check the rows they leave. Each test signs a member in through SignIn with a
 * new GUID token, and with a GUID-based name where the name matters, so that runs do not collide
 * with earlier rows. Assertions read the database, either through a new Entities context or
 * through Reload on a tracked entity, because the procedures change rows outside change tracking.
 */
using System;
using System.Data.Entity.Core.Objects;
using System.Linq;
using Model;
using Xunit;

namespace BackEnd.Tests
{
    public class SessionTests
    {
        public static Member SignIn(Entities db, string token, string name = null)
        {
            return db.spMember_UpdateUserLogin(token, name ?? "m" + Guid.NewGuid().ToString("N"), "a@example.org", "Nick", "a.png", 3, 1, "ext-1", 1500).Single();
        }

        [Fact]
        public void SignInPingAndLogOut()
        {
            var token = Guid.NewGuid().ToString();
            long id;
            using (var db = new Entities())
            {
                var member = SignIn(db, token);
                id = member.MemberID;
                Assert.Equal("ext-1", member.gtvUserID);
                Assert.Equal(1500, member.gtvCoin);
                Assert.Equal((byte)1, member.LoginStatus);
                Assert.NotNull(member.LastLoginDate);
                var session = db.MemberSessions.Find(token);
                Assert.Equal(id, session.MemberID);
                // The session's AliveTime is set an hour back, so the later check that it falls
                // within the last minute can pass only if spMember_PingAlive refreshed it.
                session.AliveTime = DateTime.Now.AddHours(-1);
                db.SaveChanges();
                db.spMember_PingAlive(token);
                // spMember_Login stores the status passed in, 2 here, over the 1 that sign-in set.
                db.spMember_Login(id, 2);
            }
            // A new context makes Find query the database instead of returning the session and
            // member entities the first context still tracks.
            using (var db = new Entities())
            {
                Assert.True(db.MemberSessions.Find(token).AliveTime > DateTime.Now.AddMinutes(-1));
                Assert.Equal((byte)2, db.Members.Find(id).LoginStatus);
                // A null second argument still ends the session: the next context finds no session
                // row and LoginStatus 0.
                db.spMember_Logout(id, null);
            }
            using (var db = new Entities())
            {
                Assert.Null(db.MemberSessions.Find(token));
                Assert.Equal((byte)0, db.Members.Find(id).LoginStatus);
            }
        }

        [Fact]
        public void SecondSignInOfTheSameNameUpdates()
        {
            var name = "m" + Guid.NewGuid().ToString("N");
            using (var db = new Entities())
            {
                var first = SignIn(db, Guid.NewGuid().ToString(), name);
                // Email, avatar and several other arguments are null. OverwriteChanges lets the
                // returned row replace the Member entity the context already tracks under the same
                // key. Avatar stays "a.png" while nick and coin take the new values, which shows
                // that null arguments keep the stored columns.
                var second = db.spMember_UpdateUserLogin(Guid.NewGuid().ToString(), name, null, "Other", null, null, null, "ext-2", 7, MergeOption.OverwriteChanges).Single();
                Assert.Equal(first.MemberID, second.MemberID);
                Assert.Equal("Other", second.NickName);
                Assert.Equal("a.png", second.Avatar);
                Assert.Equal(7, second.gtvCoin);
                // The name still matches one member row, but each of the two tokens left its own
                // session row.
                Assert.Single(db.Members.Where(m => m.MemberName == name));
                Assert.Equal(2, db.MemberSessions.Where(s => s.MemberID == first.MemberID).ToList().Count);
            }
        }

        [Fact]
        public void CanLoginFollowsSysConfig()
        {
            using (var db = new Entities())
            {
                // spMember_CanLogin answers through an output parameter, so each call builds a new
                // ObjectParameter and reads its boxed Value afterwards.
                Func<object> canLogin = () => { var p = new ObjectParameter("canLogin", typeof(bool)); db.spMember_CanLogin(p); return p.Value; };
                // With no "CanLogin" row in SysConfigs, the procedure reports true.
                Assert.Equal(true, canLogin());
                db.SysConfigs.Add(new SysConfig { ConfigKey = "CanLogin", Value = "0" });
                db.SaveChanges();
                Assert.Equal(false, canLogin());
                db.SysConfigs.Find("CanLogin").Value = "1";
                db.SaveChanges();
                Assert.Equal(true, canLogin());
                // The row is removed so that the next run starts again from the state with no row.
                db.SysConfigs.Remove(db.SysConfigs.Find("CanLogin"));
                db.SaveChanges();
            }
        }

        [Fact]
        public void CheckAliveUserEndsOnlyStaleSessions()
        {
            string fresh = Guid.NewGuid().ToString(), stale = Guid.NewGuid().ToString();
            long freshId, staleId;
            using (var db = new Entities())
            {
                freshId = SignIn(db, fresh).MemberID;
                staleId = SignIn(db, stale).MemberID;
                // Only the second session is moved ten minutes back. spSystem_CheckAliveUser must
                // then delete that session and set LoginStatus to 0 for that member alone.
                db.MemberSessions.Find(stale).AliveTime = DateTime.Now.AddMinutes(-10);
                db.SaveChanges();
                db.spSystem_CheckAliveUser();
            }
            using (var db = new Entities())
            {
                Assert.NotNull(db.MemberSessions.Find(fresh));
                Assert.Null(db.MemberSessions.Find(stale));
                Assert.Equal((byte)1, db.Members.Find(freshId).LoginStatus);
                Assert.Equal((byte)0, db.Members.Find(staleId).LoginStatus);
            }
        }

        [Fact]
        public void ExpOnlineRaisesTheLevelAtTheThreshold()
        {
            using (var db = new Entities())
            {
                var member = SignIn(db, Guid.NewGuid().ToString());
                // Level 2 with 70 experience: the first call adds 1, giving 71 with no level
                // change. The second call reaches the threshold, so the level rises to 3 and
                // experience resets to 0.
                member.MemberLevel = 2;
                member.Experience = 70;
                db.SaveChanges();
                db.spMember_ExpOnline(member.MemberID);
                db.Entry(member).Reload();
                Assert.Equal(2, member.MemberLevel);
                Assert.Equal(71, member.Experience);
                db.spMember_ExpOnline(member.MemberID);
                db.Entry(member).Reload();
                Assert.Equal(3, member.MemberLevel);
                Assert.Equal(0, member.Experience);
            }
        }

        [Fact]
        public void UpdateUserKeepsColumnsGivenAsNull()
        {
            var name = "m" + Guid.NewGuid().ToString("N");
            using (var db = new Entities())
            {
                var member = SignIn(db, Guid.NewGuid().ToString(), name);
                // Only the nick and the level are given. The nulls leave email, avatar and login
                // status as SignIn stored them.
                db.spMember_UpdateUser(name, null, "New", null, 9, null);
                db.Entry(member).Reload();
                Assert.Equal("New", member.NickName);
                Assert.Equal(9, member.MemberLevel);
                Assert.Equal("a@example.org", member.EmailAddress);
                Assert.Equal("a.png", member.Avatar);
                Assert.Equal((byte)1, member.LoginStatus);
            }
        }
    }
}
