/*
 * Payload shapes for private, channel and join-channel requests. Each implements IMessageData
 * directly, so it can go wherever an IMessageData payload is expected.
 */
namespace TelraTia
{
    public class PrivateMessageRequestData : IMessageData
    {
        public long FromUserId { get; set; }
        public long ToUserId { get; set; }
        public string Message { get; set; }
    }
    public class ChannelMessageRequestData : IMessageData
    {
        public string Channel { get; set; }
        public string Message { get; set; }
    }

    public class JoinChannelRequestData : IMessageData
    {
        public string Channel { get; set; }
    }
}
