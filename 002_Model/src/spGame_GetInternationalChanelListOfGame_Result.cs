/*
 * Same four fields as spGame_GetChanelListOfGame_Result, yet a distinct type with no conversion
 * between them.
 */
namespace Model
{
    public class spGame_GetInternationalChanelListOfGame_Result
    {
        public long ChannelID { get; set; }
        public string ChannelName { get; set; }
        public string Avatar { get; set; }
        public string Description { get; set; }
    }
}
