/*
 * Holds one pending friend request: member ID, nickname and level.
 */
namespace Model
{
    public class spMember_GetWaitingAcceptFriendListOfMember_Result
    {
        public long MemberID { get; set; }
        public string NickName { get; set; }
        public int MemberLevel { get; set; }
    }
}
