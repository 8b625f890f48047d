/*
 * Stores a per-member, per-game RunningPath string with created and updated times. It joins Member
 * and Game: both foreign key ids sit beside virtual navigation properties, and
 * Game.MemberSettingOnGames holds the reverse side.
 */
namespace Model
{
    using System;
    using System.Data.Entity;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    [KnownType(typeof(Game))]
    [KnownType(typeof(Member))]
    public class MemberSettingOnGame
    {
        [DataMember()]
        public long MemberSettingOnGameID { get; set; }
        [DataMember()]
        public long MemberID { get; set; }
        [DataMember()]
        public long GameID { get; set; }
        [DataMember()]
        public string RunningPath { get; set; }
        [DataMember()]
        public System.DateTime CreatedDate { get; set; }
        [DataMember()]
        public System.DateTime UpdatedDate { get; set; }
    
        [DataMember()]
        public virtual Game Game { get; set; }

        [DataMember()]
        public virtual Member Member { get; set; }
    }
}
