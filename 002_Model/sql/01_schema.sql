-- The lobby database: one table for each entity set of Entities (sysdiagrams comes with
-- sp_upgraddiagrams, in 05_diagrams.sql), and GameVersion.

CREATE TABLE "Channel" (
    "ChannelID" bigserial PRIMARY KEY,
    "GameID" bigint,
    "ParentID" bigint,
    "ChannelName" text,
    "Avatar" text,
    "ChannelStatus" smallint,
    "CreatedDate" timestamp,
    "CreatedBy" bigint,
    "UpdatedDate" timestamp,
    "UpdatedBy" bigint,
    "Description" text
);

CREATE TABLE "Game" (
    "GameID" bigserial PRIMARY KEY,
    "GameName" text,
    "Avatar" text,
    "GameStatus" smallint,
    "CreatedDate" timestamp,
    "CreatedBy" bigint,
    "UpdatedDate" timestamp,
    "UpdatedBy" bigint,
    "Description" text
);

CREATE TABLE "GameRoom" (
    "GameRoomID" bigserial PRIMARY KEY,
    "ChannelID" bigint,
    "GameRoomName" text,
    "GameRoomStatus" smallint,
    "MaxMember" integer,
    "Avatar" text,
    "VPNServerID" bigint,
    "CreatedDate" timestamp,
    "CreatedBy" bigint,
    "UpdatedDate" timestamp,
    "UpdatedBy" bigint,
    "JoinMinLevel" integer,
    "VipTierRequired" integer,
    "Description" text,
    "VIP" integer,
    "VIPPassword" text,
    "ChecksumGame" boolean
);

CREATE TABLE "Member" (
    "MemberID" bigserial PRIMARY KEY,
    "MemberName" text,
    "MemberType" smallint,
    "MemberStatus" smallint,
    "ChannelID" bigint,
    "Password" text,
    "Salt" text,
    "LoginStatus" smallint,
    "Experience" integer,
    "MemberLevel" integer,
    "NickName" text,
    "Signature" text,
    "EmailAddress" text,
    "FirstName" text,
    "LastName" text,
    "Phone" text,
    "LastLoginDate" timestamp,
    "CreatedDate" timestamp,
    "UpdatedDate" timestamp,
    "Avatar" text,
    "Rank" bigint,
    "PlayingGame" text,
    "Title" text,
    "Rating" double precision,
    "TokenID" bigint,
    "gtvUserID" text,
    "gtvCoin" bigint,
    "VipLevel" smallint,
    "Silver" bigint,
    "VipExpireDate" timestamp,
    "NewYearReward" boolean
);

CREATE TABLE "MemberFriend" (
    "MemberFriendID" bigserial PRIMARY KEY,
    "MemberID" bigint,
    "FriendID" bigint,
    "CreatedDate" timestamp,
    "FriendStatus" smallint,
    "CustomizeName" text,
    "isBlock" boolean
);

CREATE TABLE "MemberJoinRoom" (
    "MemberJoinRoomID" bigserial PRIMARY KEY,
    "MemberID" bigint,
    "GameRoomID" bigint,
    "CreatedDate" timestamp,
    "JoinRoomStatus" smallint,
    "VPNIP" text
);

CREATE TABLE "MemberSettingOnGame" (
    "MemberSettingOnGameID" bigserial PRIMARY KEY,
    "MemberID" bigint,
    "GameID" bigint,
    "RunningPath" text,
    "CreatedDate" timestamp,
    "UpdatedDate" timestamp
);

CREATE TABLE "News" (
    "NewsID" bigserial PRIMARY KEY,
    "Title" text,
    "ShortDesc" text,
    "NewsContent" text,
    "Url" text,
    "ImageUrl" text,
    "CreatedDate" timestamp,
    "UpdatedDate" timestamp,
    "CreatedBy" bigint,
    "UpdatedBy" bigint,
    "NewsOrder" bigint,
    "NewsStatus" smallint
);

CREATE TABLE "SysConfig" (
    "ConfigKey" text PRIMARY KEY,
    "Value" text
);

CREATE TABLE "User" (
    "UserID" bigserial PRIMARY KEY,
    "UserName" text,
    "Password" text,
    "Salt" text,
    "EmailAddress" text,
    "SecondaryEmailAddress" text,
    "FirstName" text,
    "LastName" text,
    "MailingAddress" text,
    "City" text,
    "Zip" text,
    "Phone" text,
    "AltID" text,
    "UserGroupID" bigint,
    "UserType" text,
    "UserStatus" smallint,
    "LastLoginDate" timestamp,
    "ParentID" bigint,
    "CreatedBy" bigint,
    "UpdatedBy" bigint,
    "CreatedDate" timestamp,
    "UpdatedDate" timestamp
);

CREATE TABLE "UserGroup" (
    "UserGroupID" bigserial PRIMARY KEY,
    "UserGroupStatus" smallint,
    "UserGroupName" text,
    "UserGroupCode" text,
    "CreatedByID" bigint,
    "CreatedDate" timestamp,
    "UpdatedByID" bigint,
    "UpdatedDate" timestamp
);

CREATE TABLE "VPNGroup" (
    "VPNGroupID" bigserial PRIMARY KEY,
    "VPNGroupName" text,
    "VPNGroupStatus" smallint,
    "Remark" text,
    "CreatedByID" bigint,
    "CreatedDate" timestamp,
    "UpdatedByID" bigint,
    "UpdatedDate" timestamp
);

CREATE TABLE "Announcement" (
    "AnnouncementID" bigserial PRIMARY KEY,
    "Message" text,
    "LoopCount" integer,
    "EndDate" timestamp,
    "CreatedDate" timestamp,
    "CreatedBy" bigint,
    "UpdatedDate" timestamp,
    "UpdatedBy" bigint,
    "Enabled" boolean
);

CREATE TABLE "VPNServer" (
    "VPNServerID" bigserial PRIMARY KEY,
    "VPNServerName" text,
    "Desctiption" text,
    "VPNServerStatus" smallint,
    "IP" text,
    "Port" integer,
    "UserName" text,
    "Password" text,
    "CreatedDate" timestamp,
    "CreatedBy" bigint,
    "UpdatedDate" timestamp,
    "UpdatedBy" bigint,
    "VPNGroupID" bigint,
    "RemotePassword" text,
    "MaskIP" text
);

CREATE TABLE "MemberSession" (
    "MemberID" bigint,
    "TokenKey" text PRIMARY KEY,
    "AliveTime" timestamp,
    "CreatedDate" timestamp
);

CREATE TABLE "GameVersion" (
    "GameVersionId" serial PRIMARY KEY,
    "GameID" bigint,
    "VersionName" text,
    "Description" text,
    "DownloadLink" text,
    "Status" integer,
    "CheckSumZip" text,
    "CheckSumExe" text,
    "ExecuteFile" text,
    "GameKey" text,
    "GameArg" text,
    "GameFolder" text
);
