/*
 * Holds one banner: image, link, default image, default link and a position number.
 */
namespace Model.ViewDemo
{
    public class DataImage
    {
        public string UrlImage { get; set; } = "";
        public string UrlWeb { get; set; } = "";
        public string UrlImageDefault { get; set; } = "";
        public string UrlWebDefaul { get; set; }
        public int Position { get; set; } 
    }
}
