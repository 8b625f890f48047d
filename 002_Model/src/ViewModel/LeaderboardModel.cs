/*
 * Mixes leaderboard display settings (size, font, colors, opacity, top image URL) with one row's
 * rank label, username and three long scores.
 */
namespace Model.ViewModel
{
   public class LeaderboardModel
    {
        public int Height { get; set; }
        public string BackgroundColor { get; set; }
        /// <summary>
        /// Opacity is held as a string, as is TopNumber below.
        /// </summary>
        public string BackgroundOpacity { get; set; }
        public int Width { get; set; }
        public int FontSize { get; set; }
        public string TopUrl { get; set; }
        public string RowColor { get; set; }
        public string TopNumber { get; set; }
        public string Username { get; set; }
        public long  Score { get; set; }
        public long Score2 { get; set; }
        public long Score3 { get; set; }
    }
}
