/*
 * Shape that SignalR builds from each RESPONSE or NOTIFY hub message.
 */
namespace TelraTia
{
    public class ServerResponse : IServerResponse
    {
        public string OperationCode { get; set; }
        public string ErrorCode { get; set; }
        public string Data { get; set; }
    }
}
