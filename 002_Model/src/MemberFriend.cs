/*
 * Stores one friend link from a member to another member, with a status byte, a custom display
 * name and a block flag. Only the owning member has a navigation property, and FriendID is a bare
 * id.
 */
namespace Model
{
    using System;
    using System.Data.Entity;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    [KnownType(typeof(Member))]
    public class MemberFriend
    {
        [DataMember()]
        public long MemberFriendID { get; set; }
        [DataMember()]
        public long MemberID { get; set; }
        [DataMember()]
        public long FriendID { get; set; }
        [DataMember()]
        public System.DateTime CreatedDate { get; set; }
        [DataMember()]
        public byte FriendStatus { get; set; }
        [DataMember()]
        public string CustomizeName { get; set; }
        [DataMember()]
        public bool isBlock { get; set; }

        [DataMember()]
        public virtual Member Member { get; set; }
    }
}
