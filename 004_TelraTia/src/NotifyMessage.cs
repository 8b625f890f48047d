/*
 * Payload types that SocketClient's request methods build and JSON-encode into ClientRequest.Data.
 * Several types are reused across operations, such as SendMessageData for avatar, signature,
 * status, room and global messages. The operation code, not the type, tells those requests apart,
 * and any property left unset is serialized as null, false or 0.
 */
namespace TelraTia
{
    public class SendMessageData : MessageData
    {
        public string Message { get; set; }
    }
    public class MemberMessageData : MessageData
    {
        public long MemberId { get; set; }
        public string MemberName { get; set; }
        public string Message { get; set; }
    }
    public class InitializeUserData : MessageData
    {
        public bool IsCafe { get; set; }
    }
    public class JoinRoomData : MessageData
    {
        public string RoomId { get; set; }
        public string ChannelName { get; set; }
        public string RoomName { get; set; }
        public string VPNIP { get; set; }
    }

    public class ChangeStatusData : MessageData
    {
        public long MemberId { get; set; }
        public string Avatar { get; set; }
        public byte LoginStatus { get; set; }
        public string Signature { get; set; }
        public string Nickname { get; set; }
    }

    /// <summary>
    /// KickMember sets only MemberId, so Reason is serialized as null.
    /// </summary>
    public class KickMemberData : MessageData
    {
        public long MemberId { get; set; }
        public string Reason { get; set; }
    }
    /// <summary>
    /// ADD_FRIEND leaves Accept at false and ACCEPT_FRIEND sets it. Both send this same shape.
    /// </summary>
    public class AddFriendData : MessageData
    {
        public long MemberId { get; set; }
        public bool Accept { get; set; }
        public string MemberName { get; set; }
    }

    public class GamePlayingStatusData : MessageData
    {
        public long MemberId { get; set; }
        public string Game { get; set; }
    }
    /// <summary>
    /// Serializes to {}, for requests where the operation code alone carries the meaning.
    /// </summary>
    public class EmptyMessageData : MessageData
    {

    }
    /// <summary>
    /// Empty base that ties every payload to IMessageData, the type SendMessage accepts. It adds no
    /// JSON properties.
    /// </summary>
    public class MessageData : IMessageData
    {

    }
}
