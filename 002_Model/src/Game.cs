/*
 * Describes a game as the root of the channel tree: it owns a set of channels and a set of
 * per-member settings. Each of these points back through its own GameID and Game navigation
 * property. Both collections are created empty in the constructor, so callers can add to them
 * straight away.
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
    [KnownType(typeof(MemberSettingOnGame))]
    public class Game
    {

        public Game()
        {

            this.Channels = new HashSet<Channel>();

            this.MemberSettingOnGames = new HashSet<MemberSettingOnGame>();

        }

        [DataMember()]
        public long GameID { get; set; }

        [DataMember()]
        public string GameName { get; set; }

        [DataMember()]
        public string Avatar { get; set; }

        [DataMember()]
        public byte GameStatus { get; set; }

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

        /// <summary>
        /// This is virtual so Entity Framework can load the channels on first access instead of
        /// together with the game.
        /// </summary>
        [DataMember()]
        public virtual ICollection<Channel> Channels { get; set; }

        [DataMember()]
        public virtual ICollection<MemberSettingOnGame> MemberSettingOnGames { get; set; }
    }
}
