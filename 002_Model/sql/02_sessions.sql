-- Sign-in and sessions. Parameter names are those that the wrappers of Entities pass; where one
-- is also a column name, the body reads it by position ($n).

-- Opens (or renews) the session of tokenKey for the member.
CREATE FUNCTION "spMember_CreateSession"("memberID" bigint, "tokenKey" text) RETURNS void LANGUAGE sql AS $$
    INSERT INTO "MemberSession" ("MemberID", "TokenKey", "AliveTime", "CreatedDate") VALUES ("memberID", "tokenKey", now(), now())
    ON CONFLICT ("TokenKey") DO UPDATE SET "MemberID" = EXCLUDED."MemberID", "AliveTime" = now();
$$;

-- The member signing in through the external account is found by MemberName, or created; its
-- details are updated (a NULL argument keeps the column), the external account's id and balance
-- go to gtvUserID and gtvCoin, a session for TokenKey is opened, and the member's row comes back.
CREATE FUNCTION "spMember_UpdateUserLogin"("TokenKey" text, "MemberName" text, "EmailAddress" text, "NickName" text, "Avatar" text,
    "MemberLevel" integer, "LoginStatus" smallint, "callaniaUserID" text, "callaniaCoin" bigint) RETURNS SETOF "Member" LANGUAGE plpgsql AS $$
DECLARE id bigint;
BEGIN
    SELECT m."MemberID" INTO id FROM "Member" m WHERE m."MemberName" = $2;
    IF id IS NULL THEN
        INSERT INTO "Member" ("MemberName", "MemberStatus", "LoginStatus", "Experience", "MemberLevel", "VipLevel", "Silver", "VipExpireDate", "NewYearReward", "CreatedDate", "UpdatedDate")
        VALUES ($2, 0, 0, 0, 1, 0, 0, now(), false, now(), now()) RETURNING "Member"."MemberID" INTO id;
    END IF;
    UPDATE "Member" m SET "EmailAddress" = COALESCE($3, m."EmailAddress"), "NickName" = COALESCE($4, m."NickName"),
        "Avatar" = COALESCE($5, m."Avatar"), "MemberLevel" = COALESCE($6, m."MemberLevel"), "LoginStatus" = COALESCE($7, m."LoginStatus"),
        "gtvUserID" = $8, "gtvCoin" = $9, "LastLoginDate" = now(), "UpdatedDate" = now()
    WHERE m."MemberID" = id;
    PERFORM "spMember_CreateSession"(id, $1);
    RETURN QUERY SELECT * FROM "Member" m WHERE m."MemberID" = id;
END $$;

CREATE FUNCTION "spMember_PingAlive"("tokenKey" text) RETURNS void LANGUAGE sql AS $$
    UPDATE "MemberSession" SET "AliveTime" = now() WHERE "TokenKey" = "tokenKey";
$$;

CREATE FUNCTION "spMember_Login"("memberID" bigint, "status" smallint) RETURNS void LANGUAGE sql AS $$
    UPDATE "Member" SET "LoginStatus" = "status", "LastLoginDate" = now() WHERE "MemberID" = "memberID";
$$;

-- The member goes offline, leaves any room, and all its sessions end (tokenID is not needed for that).
CREATE FUNCTION "spMember_Logout"("memberID" bigint, "tokenID" bigint) RETURNS void LANGUAGE sql AS $$
    UPDATE "Member" SET "LoginStatus" = 0 WHERE "MemberID" = "memberID";
    DELETE FROM "MemberJoinRoom" WHERE "MemberID" = "memberID";
    DELETE FROM "MemberSession" WHERE "MemberID" = "memberID";
$$;

-- Sign-in is open unless SysConfig's CanLogin holds '0' or 'false'.
CREATE FUNCTION "spMember_CanLogin"(OUT "canLogin" boolean) LANGUAGE sql AS $$
    SELECT COALESCE((SELECT lower("Value") NOT IN ('0', 'false') FROM "SysConfig" WHERE "ConfigKey" = 'CanLogin'), true);
$$;

-- Sessions not pinged for 5 minutes end; members left with no session go offline and leave their rooms.
CREATE FUNCTION "spSystem_CheckAliveUser"() RETURNS void LANGUAGE sql AS $$
    DELETE FROM "MemberSession" WHERE "AliveTime" < now() - interval '5 minutes';
    DELETE FROM "MemberJoinRoom" j WHERE NOT EXISTS (SELECT 1 FROM "MemberSession" s WHERE s."MemberID" = j."MemberID");
    UPDATE "Member" m SET "LoginStatus" = 0
    WHERE "LoginStatus" <> 0 AND NOT EXISTS (SELECT 1 FROM "MemberSession" s WHERE s."MemberID" = m."MemberID");
$$;

-- One tick of online experience; at MemberLevel*36 the level is full and rises.
CREATE FUNCTION "spMember_ExpOnline"("MemberID" bigint) RETURNS void LANGUAGE sql AS $$
    UPDATE "Member" SET
        "MemberLevel" = CASE WHEN "Experience" + 1 >= "MemberLevel" * 36 THEN "MemberLevel" + 1 ELSE "MemberLevel" END,
        "Experience" = CASE WHEN "Experience" + 1 >= "MemberLevel" * 36 THEN "Experience" + 1 - "MemberLevel" * 36 ELSE "Experience" + 1 END
    WHERE "MemberID" = $1;
$$;

-- Updates the member named MemberName; a NULL argument keeps its column.
CREATE FUNCTION "spMember_UpdateUser"("MemberName" text, "EmailAddress" text, "NickName" text, "Avatar" text, "MemberLevel" integer, "LoginStatus" smallint)
RETURNS void LANGUAGE sql AS $$
    UPDATE "Member" SET "EmailAddress" = COALESCE($2, "EmailAddress"), "NickName" = COALESCE($3, "NickName"), "Avatar" = COALESCE($4, "Avatar"),
        "MemberLevel" = COALESCE($5, "MemberLevel"), "LoginStatus" = COALESCE($6, "LoginStatus"), "UpdatedDate" = now()
    WHERE "MemberName" = $1;
$$;
