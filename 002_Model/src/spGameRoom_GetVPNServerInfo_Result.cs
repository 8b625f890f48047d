/*
 * Carries a server's IP, port and login credentials as plain properties.
 */
namespace Model
{
    public class spGameRoom_GetVPNServerInfo_Result
    {
        public string IP { get; set; }
        public int Port { get; set; }
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
