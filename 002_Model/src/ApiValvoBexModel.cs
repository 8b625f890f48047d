/*
 * Holds responses from an external account API: an envelope with status, error code, message and a
 * nested Data profile, plus flat account fields such as coin balance and amount. Unset fields keep
 * their defaults (false, 0 or null), so one class can carry several response shapes.
 */
namespace Model
{
   public class APIValvoBexModel
    {

        public bool status { get; set; }
        public int error_code { get; set; }
        public string message { get; set; }
        public string userid { get; set; }
        /// <summary>
        /// Null until a profile is assigned; its username, email, pin and gcoin are separate from
        /// the same-named top-level fields.
        /// </summary>
        public Data data { get; set; }

        public bool request_code { get; set; }
        public string user_id { get; set; }
        public string username { get; set; }
        public string email { get; set; }
        public string gcoin { get; set; }
        public bool pin { get; set; }
        public string amount { get; set; }
        public string new_money { get; set; }
    }

    public class Data
    {

        public string id { get; set; }
        public string username { get; set; }
        public string email { get; set; }
        public bool pin { get; set; }
        public string name { get; set; }
        public string avatar { get; set; }
        public string gcoin { get; set; }
        public string platform_kimcuong { get; set; }
        public string platform_level { get; set; }
        public string platform_expried { get; set; }
        public string birthday { get; set; }
        public int gender { get; set; }
        public string identifier { get; set; }
        public string address { get; set; }
        public string phone { get; set; }

    }
}
