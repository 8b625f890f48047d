/*
 * Supplies fixed sample data for views: a top menu of four channel entries, five channel cards
 * with icons and descriptions, and five banner images with links. All three are public static
 * fields built once before the class is first used and shared by every caller, so any change made
 * through them is seen everywhere for the life of the process.
 */
using System.Collections.Generic;

namespace Model.ViewDemo
{
   public class DataDemo
    {

        
        /// <summary>
        /// Top menu entries reuse the channel result type but set only ChannelName and ChannelID,
        /// leaving Avatar and Description null; they are stored with IDs 4, 1, 2, 3, so list
        /// position and ChannelID do not match.
        /// </summary>
        public static List<spGame_GetChanelListOfGame_Result> DataTopMenu = new List<spGame_GetChanelListOfGame_Result>()
        {

            new spGame_GetChanelListOfGame_Result
            {
                ChannelName="Đế chế VN",
                ChannelID=4
            },

            new spGame_GetChanelListOfGame_Result
            {
                ChannelName="Phú Hộ",
                ChannelID=1
            },

            new spGame_GetChanelListOfGame_Result
            {
                ChannelName="Cao Thủ",
                ChannelID=2
            },

            new spGame_GetChanelListOfGame_Result
            {
                ChannelName="Vinh Danh",
                ChannelID=3
            }

        };

        
        /// <summary>
        /// A fixed-length array of five cards with site-relative Avatar paths; IDs run 3, 4, 5, 9,
        /// 6, so an array index is not a ChannelID and cards have to be matched by ID.
        /// </summary>
        public static spGame_GetChanelListOfGame_Result[] dataChannel = new spGame_GetChanelListOfGame_Result[]
        {
            new spGame_GetChanelListOfGame_Result()
            {
                Avatar="/images/Aoe1.png",
                ChannelName="Age Of Empires I",
                ChannelID=3,
                Description="De che I"

            },

             new spGame_GetChanelListOfGame_Result()
            {
                Avatar="/images/Csgo-icon.png",
                ChannelName="Counter-Strike",
                ChannelID=4,
                Description="Counter-Strike: Global Offensive"

            },

              new spGame_GetChanelListOfGame_Result()
            {
                Avatar="/images/dota.png",
                ChannelName="Dota 2",
                ChannelID=5,
                Description="Dota AllStar 2"

            },
               new spGame_GetChanelListOfGame_Result()
            {
                Avatar="/images/AOE2.png",
                ChannelName="Age Of Empires 2",
                ChannelID=9,
                Description="De che II"

            },
                new spGame_GetChanelListOfGame_Result()
            {
                Avatar="/images/Warcraft.png",
                ChannelName="Warcraft 3",
                ChannelID=6,
                Description="Warcraft 3 Frozen Throne"

            }



        };




        /// <summary>
        /// Banner entries carry Position 1 to 5 in list order. Properties left out fall back to
        /// DataImage's initializers: UrlImageDefault becomes an empty string, but UrlWebDefaul has
        /// no initializer, so the last two entries hold null there.
        /// </summary>
        public static List<DataImage> dataBanners = new List<DataImage>()
        {

            new DataImage
            {
                // The first entry is the only one with both UrlImageDefault and UrlWebDefaul set
                // to addresses; the second sets UrlImageDefault explicitly to empty.
                UrlImage="http://203.0.113.10/img/banner-login-top.png",
                UrlWeb="https://portal.example/news/aoe-xuat-hien-tren-vtv6-chim-se-di-nang-tro-thanh-hien-tuong-cua-thang-3/",
                UrlImageDefault="http://img.cdn.example/photo/Admin/2019/03/44d83ddec33349c934ebe939bd90e918.png",
                UrlWebDefaul="https://portal.example/lien-he",
                Position=1
            },

            new DataImage
            {
                UrlImage="http://203.0.113.10/img/bannerLoginBot.png",
                 UrlWeb="https://plus.example/",
                 UrlImageDefault="",
                 UrlWebDefaul="https://portal.example/lien-he",
                Position=2
                
            },

            new DataImage
            {
                 UrlImage="http://203.0.113.10/img/banner1.png",
                 UrlWeb="https://portal.example/news/lmht-nhung-trang-phuc-dep-tang-ban-gai-trong-ngay-valentine-trang/",
                 UrlWebDefaul="https://portal.example/lien-he",
                 Position=3
            },

            new DataImage
            {
                 UrlImage="http://203.0.113.10/img/banner2.png",
                UrlWeb="https://portal.example/news/lmht-huong-dan-choi-kindred-khi-xa-thu-tro-lai-lam-chu-khu-rung/",
                Position=4
            },
             new DataImage
            {
                UrlImage="http://203.0.113.10/img/banner3.jpg",
                UrlWeb="https://portal.example/news/dota-2-chinh-thuc-ana-quay-tro-lai-og/",
                Position=5

            }


        };







    }
}
