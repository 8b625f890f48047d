/*
 * Pins the behaviour of the chat model's Person and Friend types and the MessageType numbering,
 * all in memory with no database. It covers change notification, the null defaults applied by the
 * constructor and by setters, DataContract round trips that keep a shared instance shared, shallow
 * cloning, and fixed enum values.
 */
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using ChatModel;
using Xunit;

namespace BackEnd.Tests
{
    public class ChatModelTests
    {
        [Fact]
        public void PersonNotifiesEachChangeOnceUnderItsOwnName()
        {
            var p = new Person();
            var seen = new List<string>();
            p.PropertyChanged += (s, e) => seen.Add(e.PropertyName);
            // Setting the same value twice must raise only one notification, so MemberName appears
            // once in the expected list.
            p.MemberName = "ann"; p.MemberName = "ann";
            p.NickName = "A"; p.MemberLevel = 3; p.ChannelName = "c"; p.Signature = "s";
            p.LoginStatus = 2; p.MemberID = 7; p.PlayingGame = "g"; p.GameRoomID = 9;
            p.GameRoomName = "r"; p.VPNIP = "10.0.0.1"; p.Avatar = "a.png";
            // VipLevel is set but is not in the expected list, so any notification for it would
            // fail the test; the list also fixes the order of the events.
            p.VipLevel = 4;
            Assert.Equal(new[] { "MemberName", "NickName", "MemberLevel", "ChannelName", "Signature", "LoginStatus",
                "MemberID", "PlayingGame", "GameRoomID", "GameRoomName", "VPNIP", "Avatar" }, seen);
        }

        [Fact]
        public void PersonFillsNullDefaults()
        {
            // Through the constructor a null avatar stays null while a null nick name becomes
            // empty; the setters below behave differently and substitute a default avatar URL.
            var p = new Person(null, null, null, 0);
            Assert.Null(p.Avatar);
            Assert.Equal("", p.NickName);
            p = new Person("a", "n", "s", 0);
            p.Avatar = null; p.NickName = null; p.Signature = null;
            Assert.Equal("http://ws.example/Images/default-avatar.png", p.Avatar);
            Assert.Equal("", p.NickName + p.Signature);
            p.MemberName = "m"; p.PlayingGame = "g";
            p.MemberName = null; p.PlayingGame = null;
            Assert.Equal("", p.MemberName + p.PlayingGame);
            // GameRoomName is the one string here whose null is kept as null instead of being
            // turned into an empty string.
            p.GameRoomName = "r"; p.GameRoomName = null;
            Assert.Null(p.GameRoomName);
            // A level of zero is raised to one.
            p.MemberLevel = 5; p.MemberLevel = 0;
            Assert.Equal(1, p.MemberLevel);
        }

        [Fact]
        public void SerializationKeepsSharedPersonAndFriends()
        {
            var shared = new Person("x.png", "Bob", "hi", 1) { MemberID = 2 };
            shared.lsFriend.Add(new Friend { MemberID = 5, IsBlock = true, PlayingGame = "aoe" });
            // The same Person is listed twice, and the identity assertion below passes only if its
            // data contract preserves object references, so the instance is written once and the
            // second entry points to it.
            var list = new List<Person> { shared, shared };
            var ser = new DataContractSerializer(typeof(List<Person>));
            var ms = new MemoryStream();
            ser.WriteObject(ms, list);
            // The stream is rewound before reading, or ReadObject would start at the end and find
            // no data.
            ms.Position = 0;
            var back = (List<Person>)ser.ReadObject(ms);
            Assert.Same(back[0], back[1]);
            Assert.Equal("Bob", back[0].NickName);
            Assert.True(back[0].lsFriend[0].IsBlock);
            Assert.Equal("aoe", back[0].lsFriend[0].PlayingGame);
        }

        [Fact]
        public void CloneIsShallow()
        {
            var p = new Person("a", "b", "c", 1);
            var c = p.Clone();
            Assert.NotSame(p, c);
            // The clone shares the original's friend list, so adding to either list shows through
            // both, while scalar properties such as NickName change independently.
            Assert.Same(p.lsFriend, c.lsFriend);
            c.NickName = "z";
            Assert.Equal("b", p.NickName);
        }

        [Fact]
        public void MessageTypeNumberingIsTheWireContract()
        {
            // Because the integer values are fixed here, renumbering the enum or inserting members
            // ahead of these fails the test.
            Assert.Equal(0, (int)MessageType.Receive);
            Assert.Equal(7, (int)MessageType.ChangeStatus);
            Assert.Equal(15, (int)MessageType.ReceiveGlobal);
        }
    }
}
