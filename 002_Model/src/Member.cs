/*
 * Represents a member record that is serialized with DataContract attributes and linked to a
 * channel, friends, joined rooms and per-game settings. The constructor fills the three
 * collections, and the setters of gtvCoin and ChannelName raise PropertyChanged so that bound
 * views refresh. VipTier and Coin are computed on read from other properties.
 */
namespace Model
{
    using System.Collections.Generic;
    using System;
    using System.Runtime.Serialization;
    using System.ComponentModel;
    /// <summary>
    /// IsReference = true makes the serializer write each shared object once and point to it
    /// afterwards, instead of copying it at each reference.
    /// </summary>
    [DataContract(IsReference = true), KnownType(typeof(Channel)), KnownType(typeof(MemberFriend)), KnownType(typeof(MemberJoinRoom)), KnownType(typeof(MemberSettingOnGame))]
    public class Member : INotifyPropertyChanged
    {
        /// <summary>
        /// The three collections start as empty sets so callers can add entries without checking
        /// for null.
        /// </summary>
        public Member()
        {
            MemberFriends = new HashSet<MemberFriend>();
            MemberJoinRooms = new HashSet<MemberJoinRoom>();
            MemberSettingOnGames = new HashSet<MemberSettingOnGame>();
        }
        #region Property

        [DataMember]
        public long MemberID { get; set; }
        [DataMember]
        public string MemberName { get; set; }
        [DataMember]
        public Nullable<byte> MemberType { get; set; }
        [DataMember]
        public byte MemberStatus { get; set; }
        [DataMember]
        public Nullable<long> ChannelID { get; set; }
        /// <summary>
        /// Password and Salt have no DataMember attribute, so the DataContractSerializer leaves
        /// them out of serialized output.
        /// </summary>
        public string Password { get; set; }
        public string Salt { get; set; }
        [DataMember]
        public byte LoginStatus { get; set; }
        [DataMember]
        public int Experience { get; set; }
        [DataMember]
        public int MemberLevel { get; set; }
        [DataMember]
        public string NickName { get; set; }
        [DataMember]
        public string Signature { get; set; }
        [DataMember]
        public string EmailAddress { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public Nullable<System.DateTime> LastLoginDate { get; set; }
        [DataMember]
        public Nullable<System.DateTime> CreatedDate { get; set; }
        [DataMember]
        public System.DateTime UpdatedDate { get; set; }
        [DataMember]
        public string Avatar { get; set; }
        [DataMember]
        public Nullable<long> Rank { get; set; }
        [DataMember]
        public string PlayingGame { get; set; }
        [DataMember]
        public string Title { get; set; }
        [DataMember]
        public Nullable<double> Rating { get; set; }
        [DataMember]
        public Nullable<long> TokenID { get; set; }

        #region Gtv User

        [DataMember]
        public string gtvUserID { get; set; }
        /// <summary>
        /// The backing field lets the setter raise a notification.
        /// </summary>
        private long? _gtvCoin;
        [DataMember]
        public long? gtvCoin 
        { 
            get
            {
                return _gtvCoin;
            }
            set
            {
                _gtvCoin = value;
                // This raises "Coin" rather than "gtvCoin" because Coin is computed from this
                // field and gets no notification of its own, so views bound to Coin would
                // otherwise show a stale value.
                OnPropertyChanged("Coin");
            }
        }

        public string Coin
        {
            // A null coin value counts as 0, and the "#,##0" format adds group separators for the
            // current culture, so 1234567 becomes "1,234,567" under en-US.
            get { return _gtvCoin.GetValueOrDefault().ToString("#,##0"); }
        }

        [DataMember]
        public byte VipLevel { get; set; }
        [DataMember]
        public long Silver { get; set; }
        [DataMember]
        public DateTime VipExpireDate { get; set; }

        /// <summary>
        /// VipTier groups VipLevel into bands: 0 gives 0, 1 gives 1, 2–4 give 2, 5–11 give 3, 12–26
        /// give 4, and 27 and above give 5. For example, VipLevel 7 gives tier 3.
        /// </summary>
        public byte VipTier
        {
            get
            {
                byte v = this.VipLevel;

                if (v < 1) return 0;
                else if (v == 1) return 1;
                else if (v < 5) return 2;
                else if (v < 12) return 3;
                else if (v < 27) return 4;
                else return 5;
            }
        }

        [DataMember]
        public bool NewYearReward { get; set; }

        #endregion

        #region Navigation Property

        [DataMember]
        public virtual Channel Channel { get; set; }
        [DataMember]
        public virtual ICollection<MemberFriend> MemberFriends { get; set; }
        [DataMember]
        public virtual ICollection<MemberJoinRoom> MemberJoinRooms { get; set; }
        [DataMember]
        public virtual ICollection<MemberSettingOnGame> MemberSettingOnGames { get; set; }

        #endregion
        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// When the event has no subscribers, nothing is raised.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        #endregion

        #region Function
        /// <summary>
        /// ChannelName is not a DataMember, so it is not serialized; its setter raises a
        /// notification for bound views.
        /// </summary>
        public string ChannelName
        {
            get
            {
                return _ChannelName;
            }
            set
            {
                _ChannelName = value;
                OnPropertyChanged("ChannelName");
            }
        }
        string _ChannelName;

        public bool IsAdmin(string channelID)
        {
            // The comparison is on the decimal text of ChannelID and is exact, so ChannelID 42
            // matches "42" but not "042".
            return ChannelID.ToString() == channelID;
        }
        #endregion
    }
}
