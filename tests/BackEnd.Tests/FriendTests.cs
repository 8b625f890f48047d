/*
 * Drives the member profile and friendship stored procedures through a single Entities context.
 * The tests cover profile updates, friend requests that are accepted or declined, blocking, custom
 * names, deletion, and a search that ignores case. Each member is created with SessionTests.SignIn
 * under a fresh GUID login, so every test starts with new rows.
 */
using System;
using System.Linq;
using Model;
using Xunit;

namespace BackEnd.Tests
{
    public class FriendTests
    {
        /// <summary>
        /// Signs in a new member with a GUID login and the given display name, which may be null,
        /// and returns the new member's ID.
        /// </summary>
        static long NewMember(Entities db, string name)
        {
            return SessionTests.SignIn(db, Guid.NewGuid().ToString(), name).MemberID;
        }

        [Fact]
        public void ProfileShowsAvatarSignatureAndGame()
        {
            using (var db = new Entities())
            {
                var id = NewMember(db, null);
                db.spMember_UpdateAvatar(id, "b.png");
                db.spMember_UpdateSignature(id, "gg");
                db.spMember_PlayingGame(id, "AOE");
                var profile = db.spMember_GetProfile(id).Single();
                Assert.Equal("b.png", profile.Avatar);
                Assert.Equal("gg", profile.Signature);
                Assert.Equal("AOE", profile.PlayingGame);
                // A freshly signed-in member is expected to be at level 3.
                Assert.Equal(3, profile.MemberLevel);
            }
        }

        [Fact]
        public void AskAcceptBlockRenameDelete()
        {
            using (var db = new Entities())
            {
                long ann = NewMember(db, null), bob = NewMember(db, null);
                // A request with a null answer stays pending: it appears in the receiver's waiting
                // list and not yet in the sender's friend list.
                db.spMember_AddFriend(ann, bob, null);
                Assert.Equal(ann, db.spMember_GetWaitingAcceptFriendListOfMember(bob).Single().MemberID);
                Assert.Empty(db.spMember_GetFriendList(ann));
                // The reverse call with true accepts the pending request, after which the
                // friendship is listed from both sides.
                db.spMember_AddFriend(bob, ann, true);
                Assert.Empty(db.spMember_GetWaitingAcceptFriendListOfMember(bob));
                Assert.Equal(bob, db.spMember_GetFriendList(ann).Single().MemberID);
                Assert.Equal(ann, db.spMember_GetFriendListOfMember(bob).Single().MemberID);

                // Blocking and the custom name are stored per side: the first member's view of the
                // pair changes, while the second member's view keeps isBlock false.
                db.spMember_BlockFriend(ann, bob, true);
                db.spMember_UpdateCustomizeName(ann, bob, "Bobby");
                var seen = db.spMember_GetFriendListOfMember(ann).Single();
                Assert.True(seen.isBlock);
                Assert.Equal("Bobby", seen.CustomizeName);
                Assert.Equal("Bobby", db.spMember_GetFriendList(ann).Single().CustomizeName);
                Assert.False(db.spMember_GetFriendListOfMember(bob).Single().isBlock);
                db.spMember_BlockFriend(ann, bob, false);
                Assert.False(db.spMember_GetFriendListOfMember(ann).Single().isBlock);

                // Deleting from either side removes the friendship for both members.
                db.spMember_DeleteFrend(bob, ann);
                Assert.Empty(db.spMember_GetFriendList(ann));
                Assert.Empty(db.spMember_GetFriendList(bob));
            }
        }

        [Fact]
        public void RepeatedRequestStaysOneAndDeclinedLeavesNoFriendship()
        {
            using (var db = new Entities())
            {
                long ann = NewMember(db, null), bob = NewMember(db, null);
                db.spMember_AddFriend(ann, bob, null);
                // Sending the same request again does not add a second pending row.
                db.spMember_AddFriend(ann, bob, null);
                Assert.Single(db.spMember_GetWaitingAcceptFriendListOfMember(bob));
                // Answering false removes the request without creating a friendship, so a later
                // true has no pending request to accept and leaves both lists empty.
                db.spMember_AddFriend(bob, ann, false);
                Assert.Empty(db.spMember_GetWaitingAcceptFriendListOfMember(bob));
                Assert.Empty(db.spMember_GetFriendList(ann));
                Assert.Empty(db.spMember_GetFriendList(bob));
                db.spMember_AddFriend(bob, ann, true);
                Assert.Empty(db.spMember_GetFriendList(bob));
            }
        }

        [Fact]
        public void FindFriendLeavesOutTheAskerAndMatchesAnyCase()
        {
            var tag = Guid.NewGuid().ToString("N");
            using (var db = new Entities())
            {
                // The two names differ only in case, so the single match below shows the search
                // ignores case.
                long asker = NewMember(db, "Seek" + tag), other = NewMember(db, "SEEK" + tag.ToUpperInvariant());
                // The asker's own name matches the search term, yet only the other member is
                // returned.
                var found = db.spMember_FindFriend(asker, "seek" + tag).ToList();
                Assert.Equal(other, found.Single().MemberID);
                // Asker ID 0 excludes neither member, and an uppercased eight-character piece from
                // inside the tag finds both, so the search matches substrings.
                Assert.Equal(2, db.spMember_FindFriend(0, tag.Substring(4, 8).ToUpperInvariant()).Count());
            }
        }
    }
}
