/*
 * Describes a playable room inside a channel, with capacity, entry limits and the VPN server it
 * runs on. The foreign keys ChannelID and VPNServerID sit beside their matching navigation
 * properties, and MemberJoinRooms links the room to the members that joined it. The object carries
 * only data, and no rule here enforces MaxMember, JoinMinLevel or the VIP fields.
 */
namespace Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    [KnownType(typeof(Channel))]
    [KnownType(typeof(MemberJoinRoom))]
    [KnownType(typeof(VPNServer))]
    public class GameRoom
    {

        /// <summary>
        /// Creates the join set empty, so joins can be added before anything is loaded.
        /// </summary>
        public GameRoom()
        {

            this.MemberJoinRooms = new HashSet<MemberJoinRoom>();

        }

        [DataMember()]
        public long GameRoomID { get; set; }

        [DataMember()]
        public long ChannelID { get; set; }

        [DataMember()]
        public string GameRoomName { get; set; }

        [DataMember()]
        public byte GameRoomStatus { get; set; }

        [DataMember()]
        public int MaxMember { get; set; }

        [DataMember()]
        public string Avatar { get; set; }

        /// <summary>
        /// This is non-nullable, so every room carries a server id, while JoinMinLevel may be left
        /// null.
        /// </summary>
        [DataMember()]
        public long VPNServerID { get; set; }

        [DataMember()]
        public System.DateTime CreatedDate { get; set; }

        [DataMember()]
        public long CreatedBy { get; set; }

        [DataMember()]
        public System.DateTime UpdatedDate { get; set; }

        [DataMember()]
        public Nullable<long> UpdatedBy { get; set; }

        [DataMember()]
        public Nullable<int> JoinMinLevel { get; set; }

        [DataMember()]
        public int VipTierRequired { get; set; }

        [DataMember()]
        public string Description { get; set; }

        [DataMember()]
        public int VIP { get; set; }

        [DataMember()]
        public string VIPPassword { get; set; }

        [DataMember()]
        public bool ChecksumGame { get; set; }

        [DataMember()]
        public virtual Channel Channel { get; set; }

        [DataMember()]
        public virtual ICollection<MemberJoinRoom> MemberJoinRooms { get; set; }

        [DataMember()]
        public virtual VPNServer VPNServer { get; set; }
    }
}
