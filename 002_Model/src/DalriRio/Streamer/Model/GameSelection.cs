/*
 * Byte-backed enum of game identifiers, with each member marked for data-contract serialization.
 */
using System.Runtime.Serialization;

namespace DalriRio.Streamer.Model
{
    #region
    [DataContract]
    public enum GameSelection : byte
    {
        [EnumMember]
        L4D2 = 2,
        [EnumMember]
        AOE = 3,
        [EnumMember]
        CS = 4,
        [EnumMember]
        DOTA = 5,
        [EnumMember]
        AOE2 = 9,
        [EnumMember]
        HERO3 = 13,
        /// <summary>
        /// Declaration order does not follow numeric order: STARCRAFT is 10 but is listed after
        /// HERO3, which is 13.
        /// </summary>
        [EnumMember]
        STARCRAFT = 10,
        [EnumMember]
        PEAKPLAYER = 14,
        [EnumMember]
        WINNING = 16,
        [EnumMember]
        CHESS = 17,
        [EnumMember]
        DIABLO2 = 19,
        [EnumMember]
        ChickenInvaders5 = 18,

        [EnumMember]
        MOTOGP2 = 20,
        [EnumMember]
        RA2 = 30,
    }
    #endregion
}
