/*
 * Shapes for the JSON carried in ServerResponse.Data, which a handler deserializes into the type
 * that matches the response's OperationCode. RoomMember, MemberStatus and PrivateMessageMember
 * appear nested inside the notification types or in arrays of them. The other types derive from
 * MessageData.
 */
using System;

namespace TelraTia
{
    public class RoomMember
    {
        public long MemberId { get; set; }
        public string Avatar { get; set; }
        public int MemberLevel { get; set; }
        public string MemberName { get; set; }
        public string ChannelName { get; set; }
        public string VPNIP { get; set; }
    }

    public class MemberStatus
    {
        public long MemberId { get; set; }
        /// <summary>
        /// A byte, so a JSON number outside 0 to 255 fails to deserialize. ChangeStatus sends this
        /// value as text instead.
        /// </summary>
        public byte LoginStatus { get; set; }
        public string Signature { get; set; }
    }
    public class PrivateMessageMember
    {
        public string Avatar { get; set; }
        public long MemberId { get; set; }
        public string MemberName { get; set; }
        public string Nickname { get; set; }
        public byte LoginStatus { get; set; }
        public bool IsVip { get; set; }
        public int VipLevel { get; set; }
    }

    /// <summary>
    /// Json.NET must be able to parse the incoming Timestamp as a date, or deserializing the whole
    /// object fails.
    /// </summary>
    public class NotifySendMessageData : MessageData
    {
        public long UserId { get; set; }
        public string Username { get; set; }
        public string Message { get; set; }
        public DateTime Timestamp { get; set; }
        public int VipLevel { get; set; }
        public bool IsVip { get; set; }

    }

    public class NotifyLeaveRoomData : MessageData
    {
        public long MemberId { get; set; }
        public string Username { get; set; }
        public string StatusMessage { get; set; }
    }

    public class NotifyJoinRoomData : MessageData
    {
        public long MemberId { get; set; }
        public string Username { get; set; }
        public string RoomName { get; set; }
        public RoomMember Profile { get; set; }
    }
    public class NotifySendPrivateMessageData : MessageData
    {
        public string Message { get; set; }
        public PrivateMessageMember FromMember { get; set; }
    }
    public class FriendStatusData : MessageData
    {
        /// <summary>
        /// Null when the JSON lacks the key, and an empty array when the list is empty.
        /// </summary>
        public MemberStatus[] FriendStatuses { get; set; }
    }
}
