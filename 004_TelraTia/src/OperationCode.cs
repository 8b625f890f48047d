/*
 * String names for hub operations. Request codes are paired with NOTIFY_ codes of the same stem.
 * SocketClient copies a request code into ClientRequest.OperationCode, and
 * ServerResponse.OperationCode arrives as a plain string that can be matched against these
 * constants. The constants are compile-time, so callers inline the literal values.
 */
namespace TelraTia
{
    public static class OperationCode
    {
        /// <summary>
        /// Each value equals its constant name, and it is this string that crosses the wire.
        /// Changing a value changes what the server receives, even if every caller still compiles.
        /// </summary>
        public const string SEND_ROOM_MESSAGE = "SEND_ROOM_MESSAGE";
        /// <summary>
        /// SocketClient never sends NOTIFY_ codes. Matching them against
        /// ServerResponse.OperationCode needs exact, case-sensitive string equality.
        /// </summary>
        public const string NOTIFY_SEND_ROOM_MESSAGE = "NOTIFY_SEND_ROOM_MESSAGE";
        public const string CHAT_HISTORY = "CHAT_HISTORY";

        public const string JOIN_ROOM = "JOIN_ROOM";
        public const string NOTIFY_JOIN_ROOM = "NOTIFY_JOIN_ROOM";
        public const string NOTIFY_FRIEND_JOIN_ROOM = "NOTIFY_FRIEND_JOIN_ROOM";
        public const string LEAVE_ROOM = "LEAVE_ROOM";
        public const string NOTIFY_LEAVE_ROOM = "NOTIFY_LEAVE_ROOM";
        public const string NOTIFY_FRIEND_LEAVE_ROOM = "NOTIFY_FRIEND_LEAVE_ROOM";

        public const string SEND_GLOBAL_MESSAGE = "SEND_GLOBAL_MESSAGE";
        public const string NOTIFY_SEND_GLOBAL_MESSAGE = "NOTIFY_SEND_GLOBAL_MESSAGE";

        public const string KICK_FROM_ROOM = "KICK_FROM_ROOM";
        public const string NOTIFY_KICK_FROM_ROOM = "NOTIFY_KICK_FROM_ROOM";


        public const string GAME_PLAYING_STATUS = "GAME_PLAYING_STATUS";
        public const string NOTIFY_GAME_PLAYING_STATUS = "NOTIFY_GAME_PLAYING_STATUS";
        public const string NOTIFY_FORCE_SIGN_OUT = "NOTIFY_FORCE_SIGN_OUT";
        public const string CHANGE_AVATAR = "CHANGE_AVATAR";
        public const string CHANGE_STATUS = "CHANGE_STATUS";
        public const string CHANGE_LOGIN_STATUS = "CHANGE_LOGIN_STATUS";
        public const string CHANGE_SIGNATURE = "CHANGE_SIGNATURE";

        public const string NOTIFY_CHANGE_AVATAR = "NOTIFY_CHANGE_AVATAR";
        public const string NOTIFY_CHANGE_STATUS = "NOTIFY_CHANGE_STATUS";
        public const string NOTIFY_CHANGE_LOGIN_STATUS = "NOTIFY_CHANGE_LOGIN_STATUS";
        public const string NOTIFY_CHANGE_SIGNATURE = "NOTIFY_CHANGE_SIGNATURE";

        public const string SEND_PRIVATE_MESSAGE = "SEND_PRIVATE_MESSAGE";
        public const string NOTIFY_SEND_PRIVATE_MESSAGE = "NOTIFY_SEND_PRIVATE_MESSAGE";
        public const string ADD_FRIEND = "ADD_FRIEND";
        public const string NOTIFY_ADD_FRIEND = "NOTIFY_ADD_FRIEND";
        /// <summary>
        /// ACCEPT_FRIEND and ADD_FRIEND share the AddFriendData payload, so only this code
        /// distinguishes them.
        /// </summary>
        public const string ACCEPT_FRIEND = "ACCEPT_FRIEND";
        public const string NOTIFY_ACCEPT_FRIEND = "NOTIFY_ACCEPT_FRIEND";
        public const string DELETE_FRIEND = "DELETE_FRIEND";
        public const string NOTIFY_DELETE_FRIEND = "NOTIFY_DELETE_FRIEND";
        public const string BLOCK_FRIEND = "BLOCK_FRIEND";
        public const string NOTIFY_BLOCK_FRIEND = "NOTIFY_BLOCK_FRIEND";
        public const string UNBLOCK_FRIEND = "UNBLOCK_FRIEND";
        public const string NOTIFY_UNBLOCK_FRIEND = "NOTIFY_UNBLOCK_FRIEND";

        /// <summary>
        /// FRIEND_STATUS and UPDATE_FRIEND_LIST are sent with an empty {} payload.
        /// </summary>
        public const string FRIEND_STATUS = "FRIEND_STATUS";

        public const string UPDATE_FRIEND_LIST = "UPDATE_FRIEND_LIST";

        public const string INITIALIZE_USER = "INITIALIZE_USER";
    }
}
