/*
 * Describes a channel that belongs to one game and groups game rooms and members, shaped for both
 * Entity Framework and data contract serialization. The constructor seeds both collections, so a
 * new instance can be added to without null checks. The virtual navigation properties let Entity
 * Framework put in lazy-loading proxies.
 */
namespace Model
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Data.Entity;
    using System.Runtime.Serialization;
    
    /// <summary>
    /// IsReference makes the serializer write each object once and refer back to it, which the
    /// Channel, Game and GameRoom cycles need. KnownType lists the related types it may meet.
    /// </summary>
    [DataContract(IsReference=true)]
    [KnownType(typeof(Game))]
    [KnownType(typeof(GameRoom))]
    [KnownType(typeof(Member))]
    public class Channel
    {

        public Channel()
        {

            this.GameRooms = new HashSet<GameRoom>();

            this.Members = new HashSet<Member>();

        }

        [DataMember()]
        public long ChannelID { get; set; }

        [DataMember()]
        public long GameID { get; set; }

        /// <summary>
        /// ParentID may be null, so a channel can have no parent id.
        /// </summary>
        [DataMember()]
        public Nullable<long> ParentID { get; set; }

        [DataMember()]
        public string ChannelName { get; set; }

        [DataMember()]
        public string Avatar { get; set; }

        [DataMember()]
        public byte ChannelStatus { get; set; }

        [DataMember()]
        public System.DateTime CreatedDate { get; set; }

        [DataMember()]
        public long CreatedBy { get; set; }

        [DataMember()]
        public System.DateTime UpdatedDate { get; set; }

        [DataMember()]
        public Nullable<long> UpdatedBy { get; set; }

        [DataMember()]
        public string Description { get; set; }

        [DataMember()]
        public virtual Game Game { get; set; }

        [DataMember()]
        public virtual ICollection<GameRoom> GameRooms { get; set; }

        [DataMember()]
        public virtual ICollection<Member> Members { get; set; }
    }
}
