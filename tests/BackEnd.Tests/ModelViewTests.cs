/*
 * Checks display-oriented members of the model classes in memory: coin formatting and the admin
 * check on Member, VIP tier bands, level experience percentages, room fill text and signal-bar
 * images, and the cached room icon. It also checks that credential fields stay out of DataContract
 * XML and that stored-procedure result types fill in defaults for null values. Tests that format
 * numbers first set the thread culture to invariant, so group separators and decimal points are
 * predictable.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Runtime.Serialization;
using System.Threading;
using System.Xml;
using Model;
using Xunit;

namespace BackEnd.Tests
{
    public class ModelViewTests
    {
        [Fact]
        public void MemberShowsCoinTierAndAdmin()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var m = new Member { ChannelID = 7 };
            var seen = new List<string>();
            m.PropertyChanged += (s, e) => seen.Add(e.PropertyName);
            // Coin is gtvCoin formatted with group separators, and setting gtvCoin raises a
            // notification for Coin instead of for gtvCoin.
            Assert.Equal("0", m.Coin);
            m.gtvCoin = 1234567;
            Assert.Equal("1,234,567", m.Coin);
            m.ChannelName = "ch";
            Assert.Equal(new[] { "Coin", "ChannelName" }, seen);
            // IsAdmin compares the argument with the ChannelID as text, so a zero-padded form is
            // rejected, and a default member given null returns false.
            Assert.True(m.IsAdmin("7"));
            Assert.False(m.IsAdmin("007"));
            Assert.False(new Member().IsAdmin(null));
        }

        [Theory]
        [InlineData(0, 0)] [InlineData(1, 1)] [InlineData(2, 2)] [InlineData(4, 2)] [InlineData(5, 3)]
        [InlineData(11, 3)] [InlineData(12, 4)] [InlineData(26, 4)] [InlineData(27, 5)] [InlineData(255, 5)]
        public void VipTierBands(byte level, byte tier)
        {
            Assert.Equal(tier, new Member { VipLevel = level }.VipTier);
            Assert.Equal(tier, new spMember_GetProfile_Result { VipLevel = level }.VipTier);
        }

        [Fact]
        public void LevelExpShowsPercentAndTooltip()
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var e = new LevelExp { Level = 2, Exp = 36 };
            // Setting Exp to 36 at level 2 reads back 50, the percentage that the tooltip shows as
            // 180 out of 360.
            Assert.Equal(50, e.Exp);
            Assert.Equal("Kinh nghiệm: 180/360 (50.00%)", e.ExpTooltip);
            e.Level = 0;
            // A level of 0 is raised to 1, and Exp then reads 100; a default LevelExp reads 0.
            Assert.Equal(1, e.Level);
            Assert.Equal(100, e.Exp);
            Assert.Equal(0, new LevelExp().Exp);
        }

        /// <summary>
        /// A null count is treated as 0, a zero maximum shows a dash with four bars, and a count
        /// above the maximum is capped at 100%; otherwise the bars rise from 1 at 10% through 2 at
        /// 30% and 3 at 90% to 4 when full.
        /// </summary>
        [Theory]
        [InlineData(null, 10, "0%", "/Images/signal-bar/1.png")]
        [InlineData(3, 0, "-%", "/Images/signal-bar/4.png")]
        [InlineData(1, 10, "10%", "/Images/signal-bar/1.png")]
        [InlineData(3, 10, "30%", "/Images/signal-bar/2.png")]
        [InlineData(9, 10, "90%", "/Images/signal-bar/3.png")]
        [InlineData(12, 10, "100%", "/Images/signal-bar/4.png")]
        public void RoomFillTextAndSignalBars(int? inRoom, int max, string text, string bars)
        {
            Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
            var r = new spGameRoom_GetRoomListOfChannel_Result { MaxMember = max, MemberInRoom = inRoom };
            Assert.Equal(text, r.DisplayMemberInRoom);
            Assert.Equal(bars, r.MemberPc);
        }

        [Fact]
        public void RoomIconIsBuiltOnceFromAvatar()
        {
            var r = new spGameRoom_GetRoomListOfChannel_Result();
            // RoomIcon is null until Avatar is set; the first read builds a BitmapImage from
            // Avatar, and later reads return that same object even after Avatar changes.
            Assert.Null(r.RoomIcon);
            r.Avatar = "/images/room.png";
            var icon = r.RoomIcon;
            Assert.Equal("/images/room.png", icon.UriSource.OriginalString);
            r.Avatar = "/images/other.png";
            Assert.Same(icon, r.RoomIcon);
            var changed = new List<string>();
            r.PropertyChanged += (s, e) => changed.Add(e.PropertyName);
            // Changing MemberInRoom notifies the two derived display properties, in this order,
            // and raises nothing under its own name.
            r.MemberInRoom = 1;
            Assert.Equal(new[] { "DisplayMemberInRoom", "MemberPc" }, changed);
        }

        [Fact]
        public void CredentialsStayOutOfSerializedEntities()
        {
            // Each entity has a recognizable name and the same marker in every credential field;
            // the name must appear in the XML and the marker must not, so every one of those
            // fields has to be left out of the data contract.
            foreach (var entity in new object[] {
                new VPNServer { VPNServerName = "ann", UserName = "secret", Password = "secret", RemotePassword = "secret" },
                new User { UserName = "ann", Password = "secret", Salt = "secret" },
                new Member { MemberName = "ann", Password = "secret", Salt = "secret" } })
            {
                var xml = new StringWriter();
                using (var writer = XmlWriter.Create(xml))
                {
                    new DataContractSerializer(entity.GetType()).WriteObject(writer, entity);
                }
                Assert.Contains("ann", xml.ToString());
                Assert.DoesNotContain("secret", xml.ToString());
            }
        }

        [Fact]
        public void FriendAndRoomMemberResultsFillNullDefaults()
        {
            // A whitespace Avatar is replaced by a packaged default image path, a null LoginStatus
            // becomes 0 and null strings become empty strings.
            var f = new spMember_GetFriendListOfMember_Result { LoginStatus = null, Signature = null, Avatar = " ", NickName = null, CustomizeName = null };
            Assert.Equal((byte)0, f.LoginStatus);
            Assert.Equal("", f.Signature);
            Assert.Equal("pack://application:,,,/TelraTia;component/Images/PlusV3/Level/abc.png", f.Avatar);
            Assert.Equal("", f.NickName);
            Assert.Equal("", f.CustomizeName);
            var m = new spRoom_GetMemberInTheRoom_Result { NickName = null, MemberName = null, Avatar = null, Signature = null, ChannelName = null, VPNIP = null, PlayingGame = null, Ping = null };
            Assert.Equal("", m.NickName + m.MemberName + m.Avatar + m.Signature + m.ChannelName + m.PlayingGame);
            // Null VPNIP and Ping are not left empty: each is given a fixed placeholder value.
            Assert.Equal("8.8.8.8", m.VPNIP);
            Assert.Equal("...", m.Ping);
        }
    }
}
