/*
 * Records that a member holds an order on a game room until the Expired time. It has no separate
 * id and no navigation properties.
 */
namespace Model
{
    using System;
    using System.Data.Entity;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class GameRoomOrder
    {
        [DataMember()]
        public long MemberID { get; set; }
        [DataMember()]
        public long GameRoomID { get; set; }
        [DataMember()]
        public System.DateTime Expired { get; set; }
    }
}
