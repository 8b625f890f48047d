/*
 * Represents a chat member as a data contract whose properties raise PropertyChanged when their
 * value changes, so bindings can follow edits. Each setter of a notifying property returns early
 * when the new value equals the stored one, then stores it (some replacing null or zero with a
 * default) and calls OnPropertyChanged with the property's name. Serialization covers only members
 * marked DataMember, and IsReference keeps shared Person instances as single references. The
 * member carries its friends in lsFriend, and Clone gives a shallow copy.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace ChatModel
{
    [DataContract(IsReference=true)]
    public class Person : INotifyPropertyChanged{
        /// <summary>
        /// Active has no DataMember attribute, so it is not serialized and raises no change event.
        /// </summary>
        public bool Active;
        private string _Avatar;
        private string _MemberName;
        private string _NickName;
        private int _MemberLevel;
        private string _ChannelName;
        private string _Signature;
        private Byte _LoginStatus;
        private long _MemberID;
        private string _PlayingGame;
        private long _GameRoomID;
        private string _GameRoomName;
        private string _VPNIP;

        [DataMember]
        public string Avatar
        {
            get
            {
                return _Avatar;
            }
            set
            {
                // The equality test runs before the null substitution, so assigning null while the
                // field is still null (as after the parameterless constructor) returns here and
                // the field stays null; only replacing a non-null avatar with null stores the
                // fixed default image address.
                if (_Avatar == value)
                {
                    return;
                }

                _Avatar = value == null ? "http://ws.example/Images/default-avatar.png" : value;
                OnPropertyChanged("Avatar");
            }
        }

        [DataMember]
        public string MemberName
        {
            get
            {
                return _MemberName;
            }
            set
            {
                if (_MemberName == value)
                {
                    return;
                }

                _MemberName = value == null ? "" : value;
                OnPropertyChanged("MemberName");
            }
        }

        [DataMember]
        public string NickName
        {
            get
            {
                // Unlike MemberName, the getter also turns a never-set null into an empty string.
                return _NickName == null ? "" : _NickName;
            }
            set
            {
                if (_NickName == value)
                {
                    return;
                }

                _NickName = value == null ? "" : value;
                OnPropertyChanged("NickName");
            }
        }

        [DataMember]
        public int MemberLevel
        {
            get
            {
                return _MemberLevel;
            }
            set
            {
                if (_MemberLevel == value)
                {
                    return;
                }

                // Zero is stored as 1, so setting 5 then 0 leaves 1; but setting 0 on a fresh
                // instance returns at the equality check and leaves 0.
                _MemberLevel = value == 0 ? 1 : value;
                OnPropertyChanged("MemberLevel");
            }
        }

        [DataMember]
        public string ChannelName
        {
            get
            {
                return _ChannelName;
            }
            set
            {
                if (_ChannelName == value)
                {
                    return;
                }

                _ChannelName = value == null ? "" : value;
                OnPropertyChanged("ChannelName");
            }
        }

        [DataMember]
        public string Signature
        {
            get
            {
                return _Signature;
            }
            set
            {
                if (_Signature == value)
                {
                    return;
                }

                _Signature = value == null ? "" : value;
                OnPropertyChanged("Signature");
            }
        }

        [DataMember]
        public Byte LoginStatus
        {
            get
            {
                return _LoginStatus;
            }
            set
            {
                if (_LoginStatus == value)
                {
                    return;
                }

                _LoginStatus = value;
                OnPropertyChanged("LoginStatus");
            }
        }

        [DataMember]
        public long MemberID
        {
            get
            {
                return _MemberID;
            }
            set
            {
                if (_MemberID == value)
                {
                    return;
                }

                _MemberID = value;
                OnPropertyChanged("MemberID");
            }
        }

        [DataMember]
        public string PlayingGame
        {
            get
            {
                return _PlayingGame;
            }
            set
            {
                if (_PlayingGame == value)
                {
                    return;
                }

                _PlayingGame = value == null ? "" : value;
                OnPropertyChanged("PlayingGame");
            }
        }

        [DataMember]
        public long GameRoomID
        {
            get
            {
                return _GameRoomID;
            }
            set
            {
                if (_GameRoomID == value)
                {
                    return;
                }

                _GameRoomID = value;
                OnPropertyChanged("GameRoomID");
            }
        }

        [DataMember]
        public string GameRoomName
        {
            get
            {
                return _GameRoomName;
            }
            set
            {
                if (_GameRoomName == value)
                {
                    return;
                }

                // Null is stored as given here and in VPNIP, unlike the other string setters.
                _GameRoomName = value;
                OnPropertyChanged("GameRoomName");
            }
        }

        [DataMember]
        public string VPNIP
        {
            get
            {
                return _VPNIP;
            }
            set
            {
                if (_VPNIP == value)
                {
                    return;
                }

                _VPNIP = value;
                OnPropertyChanged("VPNIP");
            }
        }

        /// <summary>
        /// VipLevel and VipExpireDate are auto-properties, so their changes raise no
        /// PropertyChanged.
        /// </summary>
        [DataMember]
        public byte VipLevel { get; set; }

        [DataMember]
        public DateTime VipExpireDate { get; set; }

        /// <summary>
        /// Public field, serialized as a data member; adding or removing friends raises no change
        /// event.
        /// </summary>
        [DataMember]
        public List<Friend> lsFriend = new List<Friend>();

        public Person() {}
        /// <summary>
        /// Assigns through the properties so their null defaults apply; no handler can be attached
        /// yet, so no event is observed. A null avatar stays null here, because the field is still
        /// null at the equality check.
        /// </summary>
        public Person(string avatar, string nickName, string signature, Byte loginStatus)
        {
            Avatar = avatar;
            NickName = nickName;
            Signature = signature;
            LoginStatus = loginStatus;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// propertyName must match the property's name exactly, or bindings listening for that name
        /// are not updated.
        /// </summary>
        protected void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }

        public Person Clone()
        {
            // MemberwiseClone copies fields shallowly: the clone shares the same lsFriend list and
            // Friend objects, and the copied event field keeps the original's PropertyChanged
            // subscribers, so changes on the clone notify them with the clone as sender.
            return (Person)MemberwiseClone();
        }
    }
}
