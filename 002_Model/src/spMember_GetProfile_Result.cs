/*
 * Holds a member's profile and a VIP tier derived from VipLevel.
 */
namespace Model
{
    using System;
    
    public class spMember_GetProfile_Result
    {
        public long MemberID { get; set; }
        public string MemberName { get; set; }
        public string NickName { get; set; }
        public string Avatar { get; set; }
        public int MemberLevel { get; set; }
        public int Experience { get; set; }
        public string Signature { get; set; }
        public string PlayingGame { get; set; }
        public string ChannelName { get; set; }
        public Nullable<double> Rating { get; set; }
        public string Title { get; set; }
        public string EmailAddress { get; set; }
        public byte VipLevel { get; set; }

        /// <summary>
        /// Maps VipLevel to a tier by fixed bands: 0 gives 0, 1 gives 1, 2 to 4 give 2, 5 to 11
        /// give 3, 12 to 26 give 4, and 27 to 255 give 5. For example, level 7 fails the checks for
        /// 0, 1 and at most 4, then matches at most 11 and returns 3. Read-only and recomputed on
        /// each get.
        /// </summary>
        public byte VipTier
        {
            get
            {
                var level = VipLevel;
                if (level <= 0) return 0;
                if (level == 1) return 1;
                if (level <= 4) return 2;
                if (level <= 11) return 3;
                if (level <= 26) return 4;
                return 5;
            }
        }
    }
}
