/*
 * Holds one member search hit: ID, member name, nickname, email address and avatar.
 */
namespace Model
{
    public class spMember_FindFriend_Result
    {
        public long MemberID { get; set; }
        public string MemberName { get; set; }
        public string NickName { get; set; }
        public string EmailAddress { get; set; }
        public string Avatar { get; set; }
    }
}
