/*
 * Holds one friend of a member as a data-contract row. Its setters replace missing values with
 * defaults and then raise change notifications. A null LoginStatus becomes 0, and a null
 * Signature, NickName or CustomizeName becomes an empty string. An Avatar that is null, empty or
 * whitespace becomes a packaged image URI. MemberID, MemberName, MemberLevel, isBlock and
 * EmailAddress are plain properties with no notification.
 */
using System;
using System.ComponentModel;
using System.Runtime.Serialization;

namespace Model
{
    [DataContract(IsReference = true)]
    public class spMember_GetFriendListOfMember_Result : INotifyPropertyChanged
    {
        [DataMember]
        public Int64 MemberID { get; set; }
        [DataMember]
        public string MemberName { get; set; }
        [DataMember]
        public Int32 MemberLevel { get; set; }

        byte? _LoginStatus;
        [DataMember]
        public Nullable<byte> LoginStatus
        {
            get { return _LoginStatus; }
            set
            {
                _LoginStatus = value;

                // The incoming value is checked after the assignment, so a null never stays in the
                // field once set. On a fresh instance that was never assigned, the getter can
                // still return null.
                if (value == null) { _LoginStatus = 0; }

                OnPropertyChanged("LoginStatus");
            }
        }

        string _Signature;
        [DataMember]
        public string Signature
        {
            get { return _Signature; }
            set
            {
                _Signature = value;
                if (value == null) { _Signature = ""; }
                OnPropertyChanged("Signature");
            }
        }

        string _Avatar;
        [DataMember]
        public string Avatar
        {
            get { return _Avatar; }
            set
            {
                _Avatar = value;

                // This uses IsNullOrWhiteSpace, so "", "  " and null all map to the default image.
                // The other string setters here replace only null.
                if (string.IsNullOrWhiteSpace(value)) { _Avatar = "pack://application:,,,/TelraTia;component/Images/PlusV3/Level/abc.png"; }
                OnPropertyChanged("Avatar");
            }
        }
        string _NickName;
        [DataMember]
        public string NickName
        {
            get { return _NickName; }
            set
            {
                _NickName = value;
                if (value == null) { _NickName = ""; }
                OnPropertyChanged("NickName");
            }
        }

        string _CustomizeName;
        [DataMember]
        public string CustomizeName
        {
            get { return _CustomizeName; }
            set
            {
                // Deserialized members pass through these setters too, so a null coming from the
                // contract is also turned into "".
                _CustomizeName = value; if (value == null) { _CustomizeName = ""; }
                OnPropertyChanged("CustomizeName");
            }
        }
        [DataMember]
        public bool isBlock { get; set; }
        [DataMember]
        public string EmailAddress { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// Notifications go out on every set, even when the new value equals the old one.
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
