/*
 * Holds the displayable article fields of News, without ID, dates, authorship, order or status.
 */
namespace Model
{
    public class spGame_GetNews_Result
    {
        public string Title { get; set; }
        public string ShortDesc { get; set; }
        public string NewsContent { get; set; }
        public string Url { get; set; }
        public string ImageUrl { get; set; }
    }
}
