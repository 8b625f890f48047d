/*
 * Stores one friend's member ID, block flag, login status, room and game.
 */
namespace ChatModel
{
    public class Friend
    {
        public long MemberID { get; set; }
        public bool IsBlock { get; set; }
        public byte LoginStatus { get; set; }
        public string PlayingRoom { get; set; }
        public string PlayingGame { get; set; }
    }
}
