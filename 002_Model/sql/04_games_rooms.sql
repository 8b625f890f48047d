-- Games, channels, news, rooms and VPN addresses. Status 1 marks an active game, channel, news
-- item or open room.

-- The active games, each with the launch data of its newest active GameVersion.
CREATE FUNCTION "spGame_GetGameList"()
RETURNS TABLE ("GameID" bigint, "GameName" text, "Avatar" text, "Description" text, "DownloadLink" text, "CheckSum" text,
    "ExecuteFile" text, "GameArg" text, "GameFolder" text, "GameKey" text) LANGUAGE sql AS $$
    SELECT g."GameID", g."GameName", g."Avatar", g."Description", v."DownloadLink", v."CheckSumZip", v."ExecuteFile", v."GameArg", v."GameFolder", v."GameKey"
    FROM "Game" g LEFT JOIN LATERAL (SELECT * FROM "GameVersion" x WHERE x."GameID" = g."GameID" AND x."Status" = 1
        ORDER BY x."GameVersionId" DESC LIMIT 1) v ON true
    WHERE g."GameStatus" = 1;
$$;

CREATE FUNCTION "spGame_GetChanelListOfGame"("gameID" bigint)
RETURNS TABLE ("ChannelID" bigint, "ChannelName" text, "Avatar" text, "Description" text) LANGUAGE sql AS $$
    SELECT "ChannelID", "ChannelName", "Avatar", "Description" FROM "Channel" WHERE "GameID" = "gameID" AND "ChannelStatus" = 1;
$$;

-- The active news in NewsOrder, unordered last.
CREATE FUNCTION "spGame_GetNews"()
RETURNS TABLE ("Title" text, "ShortDesc" text, "NewsContent" text, "Url" text, "ImageUrl" text) LANGUAGE sql AS $$
    SELECT "Title", "ShortDesc", "NewsContent", "Url", "ImageUrl" FROM "News" WHERE "NewsStatus" = 1 ORDER BY "NewsOrder" NULLS LAST, "NewsID";
$$;

CREATE FUNCTION "spChannel_GetRoomListOfChannel"("channelID" bigint) RETURNS SETOF "GameRoom" LANGUAGE sql AS $$
    SELECT * FROM "GameRoom" WHERE "ChannelID" = "channelID";
$$;

-- The channel's rooms, with the members now in each and the channel's game as a GameSelection code.
CREATE FUNCTION "spGameRoom_GetRoomListOfChannel"("channelID" bigint)
RETURNS TABLE ("GameRoomID" bigint, "GameRoomName" text, "GameRoomStatus" smallint, "MaxMember" integer, "Avatar" text, "VPNServerID" bigint,
    "JoinMinLevel" integer, "VipTierRequired" integer, "Description" text, "VIP" integer, "ChecksumGame" boolean, "MemberInRoom" integer,
    "ChannelID" bigint, "GameID" smallint) LANGUAGE sql AS $$
    SELECT r."GameRoomID", r."GameRoomName", r."GameRoomStatus", r."MaxMember", r."Avatar", r."VPNServerID", r."JoinMinLevel", r."VipTierRequired",
        r."Description", r."VIP", r."ChecksumGame", (SELECT count(*)::integer FROM "MemberJoinRoom" j WHERE j."GameRoomID" = r."GameRoomID"),
        r."ChannelID", c."GameID"::smallint
    FROM "GameRoom" r JOIN "Channel" c ON c."ChannelID" = r."ChannelID" WHERE r."ChannelID" = "channelID";
$$;

-- joinStatus: 0 the member may join; 1 no such open room; 2 the room is full (MaxMember);
-- 3 the member's level is below JoinMinLevel (or no such member); 4 its VIP tier is below VipTierRequired.
CREATE FUNCTION "spMember_CanJoinRoom"("memberID" bigint, "roomID" bigint, OUT "joinStatus" integer) LANGUAGE sql AS $$
    SELECT CASE
        WHEN r."GameRoomID" IS NULL OR r."GameRoomStatus" <> 1 THEN 1
        WHEN (SELECT count(*) FROM "MemberJoinRoom" j WHERE j."GameRoomID" = r."GameRoomID" AND j."MemberID" <> "memberID") >= r."MaxMember" THEN 2
        WHEN m."MemberID" IS NULL OR m."MemberLevel" < COALESCE(r."JoinMinLevel", 0) THEN 3
        WHEN CASE WHEN m."VipLevel" < 1 THEN 0 WHEN m."VipLevel" = 1 THEN 1 WHEN m."VipLevel" < 5 THEN 2
            WHEN m."VipLevel" < 12 THEN 3 WHEN m."VipLevel" < 27 THEN 4 ELSE 5 END < r."VipTierRequired" THEN 4
        ELSE 0 END
    FROM (SELECT 1) one LEFT JOIN "GameRoom" r ON r."GameRoomID" = "roomID" LEFT JOIN "Member" m ON m."MemberID" = "memberID";
$$;

-- The member is in that room, and in no other, with that VPN address.
CREATE FUNCTION "spMember_JoinRoom"("memberID" bigint, "roomID" bigint, "VPNIP" text) RETURNS void LANGUAGE sql AS $$
    DELETE FROM "MemberJoinRoom" WHERE "MemberID" = "memberID";
    INSERT INTO "MemberJoinRoom" ("MemberID", "GameRoomID", "CreatedDate", "JoinRoomStatus", "VPNIP") VALUES ("memberID", "roomID", now(), 1, $3);
$$;

CREATE FUNCTION "spMember_LeaveRoom"("memberID" bigint, "roomID" bigint) RETURNS void LANGUAGE sql AS $$
    DELETE FROM "MemberJoinRoom" WHERE "MemberID" = "memberID" AND "GameRoomID" = "roomID";
$$;

-- The members in the room, less those that memberID has blocked.
CREATE FUNCTION "spRoom_GetMemberInTheRoom"("roomID" bigint, "memberID" bigint)
RETURNS TABLE ("MemberID" bigint, "NickName" text, "MemberName" text, "Avatar" text, "Signature" text, "MemberLevel" integer,
    "ChannelName" text, "VPNIP" text, "PlayingGame" text) LANGUAGE sql AS $$
    SELECT m."MemberID", m."NickName", m."MemberName", m."Avatar", m."Signature", m."MemberLevel", c."ChannelName", j."VPNIP", m."PlayingGame"
    FROM "MemberJoinRoom" j JOIN "Member" m ON m."MemberID" = j."MemberID" LEFT JOIN "Channel" c ON c."ChannelID" = m."ChannelID"
    WHERE j."GameRoomID" = "roomID" AND NOT EXISTS (SELECT 1 FROM "MemberFriend" f
        WHERE f."MemberID" = "memberID" AND f."FriendID" = m."MemberID" AND f."isBlock");
$$;

-- A member already in the room gets its own address back; another gets the first address after
-- the room's VPN server network address (MaskIP), from .2 on, that no member in the room holds.
CREATE FUNCTION "spGameRoom_GetAvailableIP"("gameRoomID" bigint, "memberID" bigint, OUT "iP" text) LANGUAGE sql AS $$
    SELECT COALESCE(
        (SELECT j."VPNIP" FROM "MemberJoinRoom" j WHERE j."GameRoomID" = "gameRoomID" AND j."MemberID" = "memberID"),
        (SELECT host(s."MaskIP"::inet + n) FROM "GameRoom" r JOIN "VPNServer" s ON s."VPNServerID" = r."VPNServerID", generate_series(2, 254) n
         WHERE r."GameRoomID" = "gameRoomID"
             AND NOT EXISTS (SELECT 1 FROM "MemberJoinRoom" j WHERE j."GameRoomID" = "gameRoomID" AND j."VPNIP" = host(s."MaskIP"::inet + n))
         ORDER BY n LIMIT 1));
$$;

CREATE FUNCTION "spGameRoom_GetVPNServerInfo"("gameRoomID" bigint)
RETURNS TABLE ("IP" text, "Port" integer, "UserName" text, "Password" text) LANGUAGE sql AS $$
    SELECT s."IP", s."Port", s."UserName", s."Password" FROM "GameRoom" r JOIN "VPNServer" s ON s."VPNServerID" = r."VPNServerID"
    WHERE r."GameRoomID" = "gameRoomID";
$$;
