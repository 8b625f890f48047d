namespace ChatModel
{
    /// <summary>
    /// Members take implicit values from 0 in declaration order. Inserting or reordering members
    /// shifts the number of every member after that point.
    /// </summary>
    public enum MessageType
    {
        Receive,//\u6d88\u606f\u63a5\u6536
        ReceiveWhisper,//\u79c1\u804a\u63a5\u6536
        JoinRoom,//\u52a0\u5165\u623f\u95f4
        LeaveRoom,//\u79bb\u5f00\u623f\u95f4
        AddFriend,//\u52a0\u4e3a\u597d\u53cb
        DeleteFriend,//\u5220\u9664\u597d\u53cb
        KickOut,//\u4ece\u670d\u52a1\u5668\u4f5c\u8e22
        ChangeStatus,//\u6539\u53d8\u72b6\u6001 \u9690\u8eab,\u5728\u7ebf,\u7a7a\u95f2
        ChangeSignature,//\u4fee\u6539\u4e2a\u6027\u7b7e\u540d
        ChangeAvatar,//\u4fee\u6539\u5934\u50cf
        BlockFriend,//\u5c4f\u853d\u597d\u53cb
        UnblockFriend,//\u53d6\u6d88\u5c4f\u853d
        PlayingGame,//\u6b63\u5728\u73a9\u4e50\u7684\u6e38\u620f
        KickOutRoom,//\u4eceTeamServer\u53bb\u9664\u623f\u95f4
        SystemMessage,//\u7cfb\u7edf\u6d88\u606f
        ReceiveGlobal,//\u5168\u670d\u6d88\u606f\u63a5\u6536
    }
}
