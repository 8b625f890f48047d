/*
 * The concrete request SocketClient fills and passes to the hub's SendMessage method.
 */
namespace TelraTia
{
    public class ClientRequest : IClientRequest
    {
        public string OperationCode { get; set; }
        public long UserId { get; set; }
        public string Data { get; set; }
    }
}
