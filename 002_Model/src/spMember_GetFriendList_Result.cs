/*
 * Describes one friend entry with level, login status byte, signature, avatar, and both a nickname
 * and a separate CustomizeName field.
 */
namespace Model
{
    public class spMember_GetFriendList_Result
    {
        public long MemberID { get; set; }
        public string MemberName { get; set; }
        public int MemberLevel { get; set; }
        public byte LoginStatus { get; set; }
        public string Signature { get; set; }
        public string Avatar { get; set; }
        public string NickName { get; set; }
        public string CustomizeName { get; set; }
    }
}
