-- Profile and friends. A MemberFriend row goes from MemberID to FriendID: FriendStatus 0 is a
-- request waiting for FriendID's answer, 1 an accepted friendship (one row each way).

CREATE FUNCTION "spMember_GetProfile"("MemberID" bigint)
RETURNS TABLE ("MemberID" bigint, "MemberName" text, "NickName" text, "Avatar" text, "MemberLevel" integer, "Experience" integer, "Signature" text,
    "PlayingGame" text, "ChannelName" text, "Rating" double precision, "Title" text, "EmailAddress" text, "VipLevel" smallint) LANGUAGE sql AS $$
    SELECT m."MemberID", m."MemberName", m."NickName", m."Avatar", m."MemberLevel", m."Experience", m."Signature",
        m."PlayingGame", c."ChannelName", m."Rating", m."Title", m."EmailAddress", m."VipLevel"
    FROM "Member" m LEFT JOIN "Channel" c ON c."ChannelID" = m."ChannelID" WHERE m."MemberID" = $1;
$$;

CREATE FUNCTION "spMember_UpdateAvatar"("memberID" bigint, "urlAvatar" text) RETURNS void LANGUAGE sql AS $$
    UPDATE "Member" SET "Avatar" = "urlAvatar", "UpdatedDate" = now() WHERE "MemberID" = "memberID";
$$;

CREATE FUNCTION "spMember_UpdateSignature"("memberID" bigint, "Signature" text) RETURNS void LANGUAGE sql AS $$
    UPDATE "Member" SET "Signature" = $2, "UpdatedDate" = now() WHERE "MemberID" = "memberID";
$$;

CREATE FUNCTION "spMember_PlayingGame"("memberID" bigint, "Game" text) RETURNS void LANGUAGE sql AS $$
    UPDATE "Member" SET "PlayingGame" = "Game", "UpdatedDate" = now() WHERE "MemberID" = "memberID";
$$;

-- isAccept NULL: memberID asks friendID (once); true: memberID accepts friendID's waiting request
-- and both become friends; false: memberID declines it and the request goes.
CREATE FUNCTION "spMember_AddFriend"("memberID" bigint, "friendID" bigint, "isAccept" boolean) RETURNS void LANGUAGE plpgsql AS $$
BEGIN
    IF "isAccept" IS NULL THEN
        INSERT INTO "MemberFriend" ("MemberID", "FriendID", "CreatedDate", "FriendStatus", "isBlock")
        SELECT "memberID", "friendID", now(), 0, false
        WHERE NOT EXISTS (SELECT 1 FROM "MemberFriend" WHERE "MemberID" = "memberID" AND "FriendID" = "friendID");
    ELSIF "isAccept" THEN
        UPDATE "MemberFriend" SET "FriendStatus" = 1 WHERE "MemberID" = "friendID" AND "FriendID" = "memberID" AND "FriendStatus" = 0;
        IF FOUND THEN
            DELETE FROM "MemberFriend" WHERE "MemberID" = "memberID" AND "FriendID" = "friendID";
            INSERT INTO "MemberFriend" ("MemberID", "FriendID", "CreatedDate", "FriendStatus", "isBlock") VALUES ("memberID", "friendID", now(), 1, false);
        END IF;
    ELSE
        DELETE FROM "MemberFriend" WHERE "MemberID" = "friendID" AND "FriendID" = "memberID" AND "FriendStatus" = 0;
    END IF;
END $$;

CREATE FUNCTION "spMember_BlockFriend"("memberID" bigint, "friendID" bigint, "isBlock" boolean) RETURNS void LANGUAGE sql AS $$
    UPDATE "MemberFriend" SET "isBlock" = $3 WHERE "MemberID" = "memberID" AND "FriendID" = "friendID";
$$;

CREATE FUNCTION "spMember_DeleteFrend"("memberID" bigint, "friendID" bigint) RETURNS void LANGUAGE sql AS $$
    DELETE FROM "MemberFriend" WHERE ("MemberID" = "memberID" AND "FriendID" = "friendID") OR ("MemberID" = "friendID" AND "FriendID" = "memberID");
$$;

-- Other members whose MemberName, NickName or EmailAddress contains Search, in any case.
CREATE FUNCTION "spMember_FindFriend"("LoginID" bigint, "Search" text)
RETURNS TABLE ("MemberID" bigint, "MemberName" text, "NickName" text, "EmailAddress" text, "Avatar" text) LANGUAGE sql AS $$
    SELECT "MemberID", "MemberName", "NickName", "EmailAddress", "Avatar" FROM "Member"
    WHERE "MemberID" <> "LoginID" AND (strpos(lower("MemberName"), lower("Search")) > 0
        OR strpos(lower("NickName"), lower("Search")) > 0 OR strpos(lower("EmailAddress"), lower("Search")) > 0);
$$;

CREATE FUNCTION "spMember_GetFriendListOfMember"("memberID" bigint)
RETURNS TABLE ("MemberID" bigint, "MemberName" text, "MemberLevel" integer, "LoginStatus" smallint, "Signature" text, "Avatar" text,
    "NickName" text, "CustomizeName" text, "isBlock" boolean, "EmailAddress" text) LANGUAGE sql AS $$
    SELECT m."MemberID", m."MemberName", m."MemberLevel", m."LoginStatus", m."Signature", m."Avatar", m."NickName", f."CustomizeName", f."isBlock", m."EmailAddress"
    FROM "MemberFriend" f JOIN "Member" m ON m."MemberID" = f."FriendID"
    WHERE f."MemberID" = "memberID" AND f."FriendStatus" = 1;
$$;

CREATE FUNCTION "spMember_GetFriendList"("memberID" bigint)
RETURNS TABLE ("MemberID" bigint, "MemberName" text, "MemberLevel" integer, "LoginStatus" smallint, "Signature" text, "Avatar" text,
    "NickName" text, "CustomizeName" text) LANGUAGE sql AS $$
    SELECT "MemberID", "MemberName", "MemberLevel", "LoginStatus", "Signature", "Avatar", "NickName", "CustomizeName"
    FROM "spMember_GetFriendListOfMember"("memberID");
$$;

-- Who asked memberID and waits for an answer.
CREATE FUNCTION "spMember_GetWaitingAcceptFriendListOfMember"("memberID" bigint)
RETURNS TABLE ("MemberID" bigint, "NickName" text, "MemberLevel" integer) LANGUAGE sql AS $$
    SELECT m."MemberID", m."NickName", m."MemberLevel" FROM "MemberFriend" f JOIN "Member" m ON m."MemberID" = f."MemberID"
    WHERE f."FriendID" = "memberID" AND f."FriendStatus" = 0;
$$;

CREATE FUNCTION "spMember_UpdateCustomizeName"("memberID" bigint, "friendID" bigint, "cusName" text) RETURNS void LANGUAGE sql AS $$
    UPDATE "MemberFriend" SET "CustomizeName" = "cusName" WHERE "MemberID" = "memberID" AND "FriendID" = "friendID";
$$;
