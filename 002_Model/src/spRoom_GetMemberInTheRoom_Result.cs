/*
 * Holds one member present in a room as a data-contract row. Each string setter swaps a null for a
 * default: an empty string for most, a fixed address literal for VPNIP, and "..." for Ping. Only
 * VPNIP, PlayingGame and Ping raise change notifications. NickName, MemberName, Avatar, Signature
 * and ChannelName change without notifying bindings.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;
using System.Windows;
using System.Windows.Media.Animation;

namespace Model
{
    [DataContract(IsReference = true)]
    public class spRoom_GetMemberInTheRoom_Result : INotifyPropertyChanged
    {
        [DataMember]
        public Int64 MemberID { get; set; }
        string _NickName;
        [DataMember]
        public string NickName
        {
            get { return _NickName; }
            // A null becomes "" with no notification, so a bound view keeps showing the old value
            // until it rereads the property.
            set { _NickName = value == null ? "" : value; }
        }
        string _MemberName;
        [DataMember]
        public string MemberName
        {
            get { return _MemberName; }
            set { _MemberName = value == null ? "" : value; }
        }

        string _Avatar;
        [DataMember]
        public string Avatar
        {
            get { return _Avatar; }
            set { _Avatar = value == null ? "" : value; }
        }

        string _Signature;
        [DataMember]
        public string Signature
        {
            get { return _Signature; }
            set { _Signature = value == null ? "" : value; }
        }

        [DataMember]
        public Int32 MemberLevel { get; set; }
        string _ChannelName;
        [DataMember]
        public string ChannelName
        {
            get { return _ChannelName; }
            set { _ChannelName = value == null ? "" : value; }
        }

       
        string _VPNIP;
        [DataMember]
        public string VPNIP {
            get { return _VPNIP; }
            set { _VPNIP = value == null ? "8.8.8.8" : value; OnPropertyChanged("VPNIP"); }
        }
         
        string _PlayingGame;
        [DataMember]
        public string PlayingGame
        {
            get { return _PlayingGame; }
            set { _PlayingGame = value == null ? "" : value; OnPropertyChanged("PlayingGame"); }
        }
      
        string _ping;
        [DataMember]
        public string Ping
        {
            get { return _ping; }
            // A null is shown as "..." so a view has text to show until a real ping value is
            // assigned.
            set { _ping = value; if (_ping == null) { _ping = "..."; } OnPropertyChanged("Ping"); }
        }

        /// <summary>
        /// This has no DataMember attribute, so it is left out of the contract. Its setter raises
        /// no notification either.
        /// </summary>
        public string PingColor { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        private void OnPropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
            {
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
