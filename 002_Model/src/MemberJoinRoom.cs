/*
 * Records one member joining one game room, with the join time, a status byte and a VPN IP string.
 * It links Member and GameRoom, holding both foreign keys and both navigation properties.
 */
namespace Model
{
    using System;
    using System.Data.Entity;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    [KnownType(typeof(GameRoom))]
    [KnownType(typeof(Member))]
    public class MemberJoinRoom
    {
        [DataMember()]
        public long MemberJoinRoomID { get; set; }
        [DataMember()]
        public long MemberID { get; set; }
        [DataMember()]
        public long GameRoomID { get; set; }
        [DataMember()]
        public System.DateTime CreatedDate { get; set; }
        [DataMember()]
        public byte JoinRoomStatus { get; set; }
        [DataMember()]
        public string VPNIP { get; set; }
    
        [DataMember()]
        public virtual GameRoom GameRoom { get; set; }

        [DataMember()]
        public virtual Member Member { get; set; }
    }
}
