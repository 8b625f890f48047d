/*
 * Describes one game entry: ID, name, avatar and description, plus download link, checksum,
 * executable file, game arguments, folder and key, all held as strings.
 */
namespace Model
{
    public class spGame_GetGameList_Result
    {
        public long GameID { get; set; }
        public string GameName { get; set; }
        public string Avatar { get; set; }
        public string Description { get; set; }
        public string DownloadLink { get; set; }
        public string CheckSum { get; set; }
        public string ExecuteFile { get; set; }
        public string GameArg { get; set; }
        public string GameFolder { get; set; }
        public string GameKey { get; set; }
    }
}
