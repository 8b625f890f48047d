/*
 * Holds one game room of a channel as a data-contract row, plus display values derived from it for
 * binding. DisplayMemberInRoom and MemberPc both compute the ratio MemberInRoom / MaxMember, take
 * its absolute value and cap it at 1. The first gives a percentage text and the second picks a
 * signal-bar image. Setting MemberInRoom raises change notifications for those two. RoomIcon
 * builds a BitmapImage from Avatar on first read and caches it.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows.Media.Imaging;
using System.Windows.Media.Animation;
using DalriRio.Streamer.Model;

namespace Model
{
    [DataContract(IsReference = true)]
    public class spGameRoom_GetRoomListOfChannel_Result : INotifyPropertyChanged
    {
        [DataMember]
        public Int64 GameRoomID { get; set; }
        [DataMember]
        public string GameRoomName { get; set; }
        [DataMember]
        public byte GameRoomStatus { get; set; }
        [DataMember]
        public Int32 MaxMember { get; set; }
        [DataMember]
        public string Avatar { get; set; }
        [DataMember]
        public Int64 VPNServerID { get; set; }
        [DataMember]
        public Nullable<Int32> JoinMinLevel { get; set; }
        [DataMember]
        public Int32 VipTierRequired { get; set; }
        [DataMember]
        public string Description { get; set; }
        [DataMember]
        public int VIP { get; set; }
        [DataMember]
        public bool ChecksumGame { get; set; }

        Nullable<Int32> _MemberInRoom;
        [DataMember]
        public Nullable<Int32> MemberInRoom
        {
            get { return _MemberInRoom; }
            set
            {
                // DisplayMemberInRoom and MemberPc are announced here; bindings to MemberInRoom
                // get no change notification from this setter.
                _MemberInRoom = value;
                OnPropertyChanged("DisplayMemberInRoom");
                OnPropertyChanged("MemberPc");
            }
        }

        /// <summary>
        /// RoomIcon fills this once. A later change to Avatar does not rebuild it.
        /// </summary>
        BitmapImage _roomIcon = null;

        public string DisplayMemberInRoom
        {
            get
            {
                // A null member count shows "0%", but a MaxMember of 0 or less shows "-%".
                if (MemberInRoom == null)
                {
                    return "0%";
                }
                else
                {
                    if (MaxMember > 0)
                    {
                        // Math.Abs then the cap: 45 of 30 members gives 1.5, capped to 1, shown as
                        // "100%". -3 of 10 gives 0.3, shown as "30%".
                        float per = System.Math.Abs(((float)(MemberInRoom.Value) / MaxMember));
                        if (per > 1)
                        {
                            per = 1;
                        }

                        return (per * 100).ToString("N0") + "%";
                    }
                    else
                    {
                        return "-%";
                    }
                }
            }
        }

        public string MemberPc
        {
            get
            {
                if (MemberInRoom == null)
                {
                    // A null count selects the one-bar image, the same as a nearly empty room.
                    return ("/Images/signal-bar/1.png");
                }
                else
                {
                    if (MaxMember > 0)
                    {
                        float per = System.Math.Abs(((float)(MemberInRoom.Value) / MaxMember));
                        if (per > 1)
                        {
                            per = 1;
                        }

                        // Above 0.9 gives four bars, below 0.2 one, below 0.5 two, otherwise
                        // three. For example, 12 of 20 members gives 0.6 and the three-bar image.
                        // Exactly 0.9 still falls to three bars.
                        if (per > 0.9)
                        {
                            return ("/Images/signal-bar/4.png");
                        }
                        else
                        {
                            if (per < 0.2)
                            {
                                return ("/Images/signal-bar/1.png"); // 1 vạch
                            }
                            else
                            {
                                if (per < 0.5)
                                {
                                    return ("/Images/signal-bar/2.png"); // 2 vạch
                                }
                                else
                                {
                                    return ("/Images/signal-bar/3.png"); // 3 vạch
                                }
                            }
                        }


                    }
                    else
                    {
                        // A MaxMember of 0 or less selects four bars, while DisplayMemberInRoom
                        // shows "-%" for the same case.
                        return ("/Images/signal-bar/4.png");
                    }
                }
            }
        }

        public BitmapImage RoomIcon
        {
            get
            {
                // A null Avatar returns null and leaves the cache empty, so a later non-null
                // Avatar still gets an image.
                if (Avatar == null)
                {
                    return null;
                }
                else
                {
                    if (_roomIcon == null)
                    {
                        _roomIcon = new BitmapImage();
                        // BitmapImage takes UriSource only between BeginInit and EndInit. EndInit
                        // applies the settings, and a relative path is accepted because of
                        // UriKind.RelativeOrAbsolute.
                        _roomIcon.BeginInit();

                        _roomIcon.UriSource = new Uri(Avatar, UriKind.RelativeOrAbsolute);

                        _roomIcon.EndInit();
                    }

                    return _roomIcon;
                }
            }
        }

        [DataMember]
        public Int64 ChannelID { get; set; }
        [DataMember]
        public GameSelection GameID { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Raises the event only when a handler is attached. The property name passed must match a
        /// property for a binding to refresh.
        /// </summary>
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
