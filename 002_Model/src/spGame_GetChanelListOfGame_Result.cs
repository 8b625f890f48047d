/*
 * Describes one channel: numeric ID, name, avatar path and description; DataDemo builds its
 * samples from it.
 */
namespace Model
{
    public class spGame_GetChanelListOfGame_Result
    {
        public long ChannelID { get; set; }
        public string ChannelName { get; set; }
        public string Avatar { get; set; }
        public string Description { get; set; }
    }
}
