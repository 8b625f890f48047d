/*
 * Exercises the diagram stored procedures exposed on Entities against a live database. One test
 * creates, lists, alters, reads back, renames and drops a diagram; the other checks how the
 * listing procedure filters by name and by owner. Each name carries a fresh GUID and each owner a
 * random ID, so runs don't collide with rows left by earlier runs.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BackEnd.Tests
{
    public class DiagramTests
    {
        [Fact]
        public void CreateListAlterReadRenameDrop()
        {
            var name = "d" + Guid.NewGuid().ToString("N");
            // The lower bound of 1000 keeps the owner minus one, used in the next test, positive.
            var owner = new Random().Next(1000, int.MaxValue);
            var bytes = new byte[] { 0, 1, 2, 255, 0, 128 };
            using (var db = new Entities())
            {
                db.sp_upgraddiagrams();
                db.sp_creatediagram(name, owner, 1, new byte[] { 9 });
                var listed = db.sp_helpdiagrams(name, owner).Single();
                Assert.Equal("lobby", listed.Database);
                Assert.Equal(owner, listed.OwnerID);
                Assert.Equal(listed.ID, db.sysdiagrams.Single(d => d.name == name).diagram_id);
                db.sp_alterdiagram(name, owner, 2, bytes);
                var definition = db.sp_helpdiagramdefinition(name, owner).Single();
                Assert.Equal(2, definition.version);
                // The bytes include zero, 255 and 128, so a round trip that trimmed or re-encoded
                // the definition would fail.
                Assert.Equal(bytes, definition.definition);
                db.sp_renamediagram(name, owner, name + "x");
                // After the rename the old name finds nothing, and the new name is the one the
                // drop must use; the final listing with a null name matches every diagram of that
                // owner.
                Assert.Empty(db.sp_helpdiagrams(name, owner));
                db.sp_dropdiagram(name + "x", owner);
                Assert.Empty(db.sp_helpdiagrams(null, owner));
            }
        }

        [Fact]
        public void HelpDiagramsFiltersByNameAndOwner()
        {
            var name = "d" + Guid.NewGuid().ToString("N");
            var owner = new Random().Next(1000, int.MaxValue);
            using (var db = new Entities())
            {
                db.sp_creatediagram(name, owner, 1, null);
                db.sp_creatediagram(name + "b", owner, 1, null);
                db.sp_creatediagram(name, owner - 1, 1, null);
                // A null name lists every diagram of the owner, here in creation and name order; a
                // null owner lists the name across all owners, and that result is sorted before
                // comparing.
                Assert.Equal(new[] { name, name + "b" }, db.sp_helpdiagrams(null, owner).Select(d => d.Name));
                Assert.Equal(new[] { owner - 1, owner }, db.sp_helpdiagrams(name, null).Select(d => d.OwnerID).OrderBy(o => o));
                Assert.Equal(owner - 1, db.sp_helpdiagrams(name, owner - 1).Single().OwnerID);
                // The count is checked with at least three because other tests and runs leave
                // diagrams in the same database.
                Assert.True(db.sp_helpdiagrams(null, null).Count() >= 3);
            }
        }
    }
}
