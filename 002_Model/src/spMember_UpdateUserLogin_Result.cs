/*
 * Holds the member record returned on login update: identity, status, channel, credentials, level
 * and experience, contact details, dates, rank, rating, token and the callania account link with
 * its coin balance.
 */
namespace Model
{
    using System;
    
    public class spMember_UpdateUserLogin_Result
    {
        public long MemberID { get; set; }
        public string MemberName { get; set; }
        /// <summary>
        /// MemberType, ChannelID, Rank and TokenID are nullable, while MemberStatus and LoginStatus
        /// always hold a byte, 0 by default.
        /// </summary>
        public byte? MemberType { get; set; }
        public byte MemberStatus { get; set; }
        public long? ChannelID { get; set; }
        public string Password { get; set; }
        public string Salt { get; set; }
        public byte LoginStatus { get; set; }
        public int Experience { get; set; }
        public int MemberLevel { get; set; }
        public string NickName { get; set; }
        public string Signature { get; set; }
        public string EmailAddress { get; set; }
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string Phone { get; set; }
        /// <summary>
        /// LastLoginDate and CreatedDate are nullable, but UpdatedDate is not and reads
        /// DateTime.MinValue when unset.
        /// </summary>
        public Nullable<System.DateTime> LastLoginDate { get; set; }
        public Nullable<System.DateTime> CreatedDate { get; set; }
        public System.DateTime UpdatedDate { get; set; }
        public string Avatar { get; set; }
        public long? Rank { get; set; }
        public string PlayingGame { get; set; }
        public string Title { get; set; }
        public Nullable<double> Rating { get; set; }
        public long? TokenID { get; set; }
        /// <summary>
        /// Link to the external account; null means no balance is expected in callaniaCoin either.
        /// </summary>
        public string callaniaUserID { get; set; }
        public Nullable<long> callaniaCoin { get; set; }
    }
}
