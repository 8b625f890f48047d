/*
 * Exposes a database-first Entity Framework 6 context: sixteen DbSet properties over mapped entity
 * types, plus typed wrappers that run store functions through the underlying ObjectContext. Each
 * wrapper turns its C# arguments into ObjectParameter instances, using a typed null parameter when
 * an argument is null, then passes them by name to ExecuteFunction. The parameter names and their
 * order must therefore match the function imports declared in the model. Wrappers typed int return
 * the rows-affected count that ExecuteFunction reports, while the generic ones return an
 * ObjectResult of complex-type or entity rows. Three wrappers instead accept an ObjectParameter
 * built by the caller and pass it through unchanged, the usual way Entity Framework surfaces
 * output parameters.
 */
namespace Model
{
    using System;
    using System.Data.Entity;
    using System.Data.Entity.Core.Objects;
    using System.Data.Entity.Infrastructure;
    
    /// <summary>
    /// Unit of work and query root for the model. Every public constructor ends in one of the two
    /// base calls, so the connection always comes from either a named config entry or a
    /// caller-supplied string. Proxy creation is set explicitly each time, never left at the
    /// DbContext default.
    /// </summary>
    public class Entities : DbContext
    {
        /// <summary>
        /// Parameterless form resolves the named connection and disables proxies, so loaded
        /// entities are plain instances with no lazy loading of navigation properties.
        /// </summary>
        public Entities()
            : this(false)
        {
        }
    
        /// <summary>
        /// The "name=" prefix tells DbContext to look up a connection string called Entities in the
        /// application configuration and to fail rather than fall back to a database created by
        /// convention. That entry must carry the model metadata, because OnModelCreating refuses to
        /// build a Code First model.
        /// </summary>
        public Entities(bool proxyCreationEnabled)
            : base("name=Entities")
        {
            // With false, queries return the declared entity types themselves, so navigation
            // properties load only through Include or explicit loading, and change detection
            // relies on DetectChanges snapshots. With true, lazy-loading and change-tracking
            // proxies are generated where the entity classes allow it.
            this.Configuration.ProxyCreationEnabled = proxyCreationEnabled;
        }
    
        /// <summary>
        /// Same as the string overload below with proxies off; the argument may be a full
        /// connection string or a "name=" reference.
        /// </summary>
        public Entities(string connectionString)
            : this(connectionString, false)
        {
        }
    
        /// <summary>
        /// The string given here replaces the configured entry, so it must still point at the model
        /// metadata; a plain provider connection string makes the context fall back to
        /// OnModelCreating, which throws.
        /// </summary>
        public Entities(string connectionString, bool proxyCreationEnabled)
            : base(connectionString)
        {
            this.Configuration.ProxyCreationEnabled = proxyCreationEnabled;
        }
    
        /// <summary>
        /// Gives callers the ObjectContext API (MergeOption, ExecuteFunction with output
        /// parameters, ObjectStateManager) without casting themselves. Each call goes through the
        /// same adapter cast the wrappers use, so it hands back the context that belongs to this
        /// DbContext.
        /// </summary>
        public ObjectContext ObjectContext
        {
            get { return ((IObjectContextAdapter)this).ObjectContext; }
        }

        /// <summary>
        /// Reached only when no model metadata was supplied and Entity Framework tries to build a
        /// model from the classes. Throwing here makes a wrong connection string fail at first use,
        /// instead of producing a model that differs from the database mapping.
        /// </summary>
        protected override void OnModelCreating(DbModelBuilder modelBuilder)
        {
            throw new UnintentionalCodeFirstException();
        }
    
        /// <summary>
        /// DbContext finds and sets these virtual properties itself at construction, so they are
        /// non-null without any assignment here, and being virtual lets tests replace them. A query
        /// on a set runs only when it is enumerated.
        /// </summary>
        public virtual DbSet<Channel> Channels { get; set; }
        public virtual DbSet<Game> Games { get; set; }
        public virtual DbSet<GameRoom> GameRooms { get; set; }
        public virtual DbSet<Member> Members { get; set; }
        public virtual DbSet<MemberFriend> MemberFriends { get; set; }
        public virtual DbSet<MemberJoinRoom> MemberJoinRooms { get; set; }
        public virtual DbSet<MemberSettingOnGame> MemberSettingOnGames { get; set; }
        public virtual DbSet<News> News { get; set; }
        public virtual DbSet<SysConfig> SysConfigs { get; set; }
        /// <summary>
        /// Lower-case type and property names stand as generated from the database object and must
        /// stay that way for the mapping to resolve.
        /// </summary>
        public virtual DbSet<sysdiagram> sysdiagrams { get; set; }
        public virtual DbSet<User> Users { get; set; }
        public virtual DbSet<UserGroup> UserGroups { get; set; }
        public virtual DbSet<VPNGroup> VPNGroups { get; set; }
        /// <summary>
        /// Announcements and the properties after it take part in the mapping in the same way as
        /// the earlier sets; their position in the class does not matter.
        /// </summary>
        public virtual DbSet<Announcement> Announcements { get; set; }
        public virtual DbSet<VPNServer> VPNServers { get; set; }
        public virtual DbSet<MemberSession> MemberSessions { get; set; }

        /// <summary>
        /// Template for every wrapper below: one ObjectParameter per argument, then one
        /// ExecuteFunction call. The string passed to ExecuteFunction is the function import name
        /// from the model, which may differ from the database name.
        /// </summary>
        public virtual int sp_alterdiagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            // A null string cannot supply a type, so the (name, Type) constructor creates a
            // parameter with no value whose type is still known to the provider. For example,
            // diagramname = null gives a string parameter carrying no value, whereas "main" gives
            // a parameter with that value.
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            // Nullable<int> without a value maps the same way as a null reference: owner_id = null
            // gives an int-typed parameter with no value, while owner_id = 5 gives one with value
            // 5. The same pattern is used for every Nullable argument below.
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var versionParameter = version.HasValue ?
                new ObjectParameter("version", version) :
                new ObjectParameter("version", typeof(int));
    
            // A byte array can be null as well, so it follows the string branch; an empty array is
            // not null and is sent as a zero-length value.
            var definitionParameter = definition != null ?
                new ObjectParameter("definition", definition) :
                new ObjectParameter("definition", typeof(byte[]));
    
            // The non-generic ExecuteFunction runs the import immediately and returns the count of
            // rows affected as reported by the provider. That count can be -1 when the procedure
            // suppresses row counts, so callers should not treat the number as success or failure.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_alterdiagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }
    
        /// <summary>
        /// Same parameter set and order as sp_alterdiagram; only the import name differs, so a
        /// change to the argument list has to be made in both the model and here.
        /// </summary>
        public virtual int sp_creatediagram(string diagramname, Nullable<int> owner_id, Nullable<int> version, byte[] definition)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var versionParameter = version.HasValue ?
                new ObjectParameter("version", version) :
                new ObjectParameter("version", typeof(int));
    
            var definitionParameter = definition != null ?
                new ObjectParameter("definition", definition) :
                new ObjectParameter("definition", typeof(byte[]));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_creatediagram", diagramnameParameter, owner_idParameter, versionParameter, definitionParameter);
        }
    
        /// <summary>
        /// Two-argument form of the pattern; rows affected come back as the int.
        /// </summary>
        public virtual int sp_dropdiagram(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_dropdiagram", diagramnameParameter, owner_idParameter);
        }
    
        /// <summary>
        /// The generic ExecuteFunction also runs immediately, but it returns rows mapped to the
        /// complex type named in the signature. An ObjectResult can be enumerated only once, so
        /// callers that need the rows twice must copy them, for example with ToList.
        /// </summary>
        public virtual ObjectResult<sp_helpdiagramdefinition_Result> sp_helpdiagramdefinition(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<sp_helpdiagramdefinition_Result>("sp_helpdiagramdefinition", diagramnameParameter, owner_idParameter);
        }
    
        /// <summary>
        /// Same argument handling as sp_helpdiagramdefinition; rows map to sp_helpdiagrams_Result
        /// and carry the same single-enumeration rule.
        /// </summary>
        public virtual ObjectResult<sp_helpdiagrams_Result> sp_helpdiagrams(string diagramname, Nullable<int> owner_id)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<sp_helpdiagrams_Result>("sp_helpdiagrams", diagramnameParameter, owner_idParameter);
        }
    
        /// <summary>
        /// Three parameters, two of them strings; a null new_diagramname is sent with no value
        /// through the string-typed branch.
        /// </summary>
        public virtual int sp_renamediagram(string diagramname, Nullable<int> owner_id, string new_diagramname)
        {
            var diagramnameParameter = diagramname != null ?
                new ObjectParameter("diagramname", diagramname) :
                new ObjectParameter("diagramname", typeof(string));
    
            var owner_idParameter = owner_id.HasValue ?
                new ObjectParameter("owner_id", owner_id) :
                new ObjectParameter("owner_id", typeof(int));
    
            var new_diagramnameParameter = new_diagramname != null ?
                new ObjectParameter("new_diagramname", new_diagramname) :
                new ObjectParameter("new_diagramname", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_renamediagram", diagramnameParameter, owner_idParameter, new_diagramnameParameter);
        }
    
        /// <summary>
        /// Takes no arguments, so ExecuteFunction is called with the import name alone.
        /// </summary>
        public virtual int sp_upgraddiagrams()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("sp_upgraddiagrams");
        }
    
        /// <summary>
        /// Unlike spGameRoom_GetRoomListOfChannel further down, this wrapper uses the non-generic
        /// call, so it returns only the int count and hands no rows to the caller.
        /// </summary>
        public virtual int spChannel_GetRoomListOfChannel(Nullable<long> channelID)
        {
            var channelIDParameter = channelID.HasValue ?
                new ObjectParameter("channelID", channelID) :
                new ObjectParameter("channelID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spChannel_GetRoomListOfChannel", channelIDParameter);
        }
    
        /// <summary>
        /// The import name is passed exactly as written in the model, including its spelling, so
        /// renaming it here alone would break the lookup.
        /// </summary>
        public virtual ObjectResult<spGame_GetChanelListOfGame_Result> spGame_GetChanelListOfGame(Nullable<long> gameID)
        {
            var gameIDParameter = gameID.HasValue ?
                new ObjectParameter("gameID", gameID) :
                new ObjectParameter("gameID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGame_GetChanelListOfGame_Result>("spGame_GetChanelListOfGame", gameIDParameter);
        }
    
        /// <summary>
        /// Parameterless generic call that returns spGame_GetGameList_Result rows, which can be
        /// read once.
        /// </summary>
        public virtual ObjectResult<spGame_GetGameList_Result> spGame_GetGameList()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGame_GetGameList_Result>("spGame_GetGameList");
        }
    
        /// <summary>
        /// Three value-type arguments. Passing isAccept = null sends a bool-typed parameter with no
        /// value, which is a different input from false.
        /// </summary>
        public virtual int spMember_AddFriend(Nullable<long> memberID, Nullable<long> friendID, Nullable<bool> isAccept)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var friendIDParameter = friendID.HasValue ?
                new ObjectParameter("friendID", friendID) :
                new ObjectParameter("friendID", typeof(long));
    
            var isAcceptParameter = isAccept.HasValue ?
                new ObjectParameter("isAccept", isAccept) :
                new ObjectParameter("isAccept", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_AddFriend", memberIDParameter, friendIDParameter, isAcceptParameter);
        }
    
        /// <summary>
        /// Same shape as spMember_AddFriend with isBlock in the third position. Each value is
        /// matched by parameter name, so swapping memberID and friendID at the call site would not
        /// be caught here.
        /// </summary>
        public virtual int spMember_BlockFriend(Nullable<long> memberID, Nullable<long> friendID, Nullable<bool> isBlock)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var friendIDParameter = friendID.HasValue ?
                new ObjectParameter("friendID", friendID) :
                new ObjectParameter("friendID", typeof(long));
    
            var isBlockParameter = isBlock.HasValue ?
                new ObjectParameter("isBlock", isBlock) :
                new ObjectParameter("isBlock", typeof(bool));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_BlockFriend", memberIDParameter, friendIDParameter, isBlockParameter);
        }
    
        /// <summary>
        /// joinStatus is not wrapped. The caller builds it with the name and type the function
        /// import expects and passes it through as is, and Entity Framework fills its Value once
        /// the call completes.
        /// </summary>
        public virtual int spMember_CanJoinRoom(Nullable<long> memberID, Nullable<long> roomID, ObjectParameter joinStatus)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var roomIDParameter = roomID.HasValue ?
                new ObjectParameter("roomID", roomID) :
                new ObjectParameter("roomID", typeof(long));
    
            // The caller's ObjectParameter goes last, in the position the import declares; its
            // Value should be read only after this method returns.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_CanJoinRoom", memberIDParameter, roomIDParameter, joinStatus);
        }
    
        /// <summary>
        /// Import name keeps its spelling as declared in the model; the two IDs are passed as
        /// long-typed parameters.
        /// </summary>
        public virtual int spMember_DeleteFrend(Nullable<long> memberID, Nullable<long> friendID)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var friendIDParameter = friendID.HasValue ?
                new ObjectParameter("friendID", friendID) :
                new ObjectParameter("friendID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_DeleteFrend", memberIDParameter, friendIDParameter);
        }
    
        /// <summary>
        /// Parameter names here are capitalised ("LoginID", "Search") while most wrappers use lower
        /// camel case. Each name must match the import exactly, so the casing cannot be normalised
        /// in this file alone.
        /// </summary>
        public virtual ObjectResult<spMember_FindFriend_Result> spMember_FindFriend(Nullable<long> loginID, string search)
        {
            var loginIDParameter = loginID.HasValue ?
                new ObjectParameter("LoginID", loginID) :
                new ObjectParameter("LoginID", typeof(long));
    
            var searchParameter = search != null ?
                new ObjectParameter("Search", search) :
                new ObjectParameter("Search", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spMember_FindFriend_Result>("spMember_FindFriend", loginIDParameter, searchParameter);
        }
    
        /// <summary>
        /// Single-argument generic call that returns spMember_GetFriendList_Result rows.
        /// </summary>
        public virtual ObjectResult<spMember_GetFriendList_Result> spMember_GetFriendList(Nullable<long> memberID)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spMember_GetFriendList_Result>("spMember_GetFriendList", memberIDParameter);
        }
    
        /// <summary>
        /// Same argument handling as spMember_GetFriendList but a separate import with its own
        /// result type, so the two result sets are not interchangeable.
        /// </summary>
        public virtual ObjectResult<spMember_GetFriendListOfMember_Result> spMember_GetFriendListOfMember(Nullable<long> memberID)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spMember_GetFriendListOfMember_Result>("spMember_GetFriendListOfMember", memberIDParameter);
        }
    
        /// <summary>
        /// Returns spMember_GetWaitingAcceptFriendListOfMember_Result rows for one memberID; a null
        /// memberID is sent as a long-typed parameter with no value.
        /// </summary>
        public virtual ObjectResult<spMember_GetWaitingAcceptFriendListOfMember_Result> spMember_GetWaitingAcceptFriendListOfMember(Nullable<long> memberID)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spMember_GetWaitingAcceptFriendListOfMember_Result>("spMember_GetWaitingAcceptFriendListOfMember", memberIDParameter);
        }
    
        /// <summary>
        /// The C# argument vPNIP is sent under the import parameter name "VPNIP"; the name string,
        /// not the variable name, is what gets bound.
        /// </summary>
        public virtual int spMember_JoinRoom(Nullable<long> memberID, Nullable<long> roomID, string vPNIP)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var roomIDParameter = roomID.HasValue ?
                new ObjectParameter("roomID", roomID) :
                new ObjectParameter("roomID", typeof(long));
    
            var vPNIPParameter = vPNIP != null ?
                new ObjectParameter("VPNIP", vPNIP) :
                new ObjectParameter("VPNIP", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_JoinRoom", memberIDParameter, roomIDParameter, vPNIPParameter);
        }
    
        /// <summary>
        /// Two long-typed IDs; the int result is the provider's affected-row count.
        /// </summary>
        public virtual int spMember_LeaveRoom(Nullable<long> memberID, Nullable<long> roomID)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var roomIDParameter = roomID.HasValue ?
                new ObjectParameter("roomID", roomID) :
                new ObjectParameter("roomID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_LeaveRoom", memberIDParameter, roomIDParameter);
        }
    
        /// <summary>
        /// status is a Nullable&lt;byte&gt;, so the import receives a byte-typed parameter and the
        /// caller's value must fit 0 to 255 before it reaches this call.
        /// </summary>
        public virtual int spMember_Login(Nullable<long> memberID, Nullable<byte> status)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var statusParameter = status.HasValue ?
                new ObjectParameter("status", status) :
                new ObjectParameter("status", typeof(byte));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_Login", memberIDParameter, statusParameter);
        }
    
        /// <summary>
        /// Passes memberID and tokenID as long-typed parameters; either may be sent without a
        /// value.
        /// </summary>
        public virtual int spMember_Logout(Nullable<long> memberID, Nullable<long> tokenID)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var tokenIDParameter = tokenID.HasValue ?
                new ObjectParameter("tokenID", tokenID) :
                new ObjectParameter("tokenID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_Logout", memberIDParameter, tokenIDParameter);
        }
    
        /// <summary>
        /// urlAvatar is passed through as given; an empty string is not null and is sent as a value
        /// rather than as a parameter with no value.
        /// </summary>
        public virtual int spMember_UpdateAvatar(Nullable<long> memberID, string urlAvatar)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var urlAvatarParameter = urlAvatar != null ?
                new ObjectParameter("urlAvatar", urlAvatar) :
                new ObjectParameter("urlAvatar", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_UpdateAvatar", memberIDParameter, urlAvatarParameter);
        }
    
        /// <summary>
        /// The import parameter is named "Signature" with a capital S while memberID stays lower
        /// case.
        /// </summary>
        public virtual int spMember_UpdateSignature(Nullable<long> memberID, string signature)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var signatureParameter = signature != null ?
                new ObjectParameter("Signature", signature) :
                new ObjectParameter("Signature", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_UpdateSignature", memberIDParameter, signatureParameter);
        }
    
        /// <summary>
        /// Six arguments, none of them an ID, with capitalised parameter names. The order of the
        /// parameters after the import name must follow the import's declaration.
        /// </summary>
        public virtual int spMember_UpdateUser(string memberName, string emailAddress, string nickName, string avatar, Nullable<int> memberLevel, Nullable<byte> loginStatus)
        {
            var memberNameParameter = memberName != null ?
                new ObjectParameter("MemberName", memberName) :
                new ObjectParameter("MemberName", typeof(string));
    
            var emailAddressParameter = emailAddress != null ?
                new ObjectParameter("EmailAddress", emailAddress) :
                new ObjectParameter("EmailAddress", typeof(string));
    
            var nickNameParameter = nickName != null ?
                new ObjectParameter("NickName", nickName) :
                new ObjectParameter("NickName", typeof(string));
    
            var avatarParameter = avatar != null ?
                new ObjectParameter("Avatar", avatar) :
                new ObjectParameter("Avatar", typeof(string));
    
            var memberLevelParameter = memberLevel.HasValue ?
                new ObjectParameter("MemberLevel", memberLevel) :
                new ObjectParameter("MemberLevel", typeof(int));
    
            var loginStatusParameter = loginStatus.HasValue ?
                new ObjectParameter("LoginStatus", loginStatus) :
                new ObjectParameter("LoginStatus", typeof(byte));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_UpdateUser", memberNameParameter, emailAddressParameter, nickNameParameter, avatarParameter, memberLevelParameter, loginStatusParameter);
        }
    
        /// <summary>
        /// Parameterless generic call that returns spGame_GetNews_Result rows, readable once.
        /// </summary>
        public virtual ObjectResult<spGame_GetNews_Result> spGame_GetNews()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGame_GetNews_Result>("spGame_GetNews");
        }
    
        /// <summary>
        /// The game argument is a string sent under the parameter name "Game".
        /// </summary>
        public virtual int spMember_PlayingGame(Nullable<long> memberID, string game)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var gameParameter = game != null ?
                new ObjectParameter("Game", game) :
                new ObjectParameter("Game", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_PlayingGame", memberIDParameter, gameParameter);
        }
    
        /// <summary>
        /// Argument order is roomID then memberID, the reverse of most wrappers, and the
        /// ObjectParameter list follows that same order.
        /// </summary>
        public virtual ObjectResult<spRoom_GetMemberInTheRoom_Result> spRoom_GetMemberInTheRoom(Nullable<long> roomID, Nullable<long> memberID)
        {
            var roomIDParameter = roomID.HasValue ?
                new ObjectParameter("roomID", roomID) :
                new ObjectParameter("roomID", typeof(long));
    
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spRoom_GetMemberInTheRoom_Result>("spRoom_GetMemberInTheRoom", roomIDParameter, memberIDParameter);
        }
    
        /// <summary>
        /// Uses "MemberID" with a capital M, unlike most member wrappers; keep it as written so it
        /// binds to the import.
        /// </summary>
        public virtual int spMember_ExpOnline(Nullable<long> memberID)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("MemberID", memberID) :
                new ObjectParameter("MemberID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_ExpOnline", memberIDParameter);
        }
    
        /// <summary>
        /// Also uses "MemberID"; returns spMember_GetProfile_Result rows that can be enumerated
        /// once.
        /// </summary>
        public virtual ObjectResult<spMember_GetProfile_Result> spMember_GetProfile(Nullable<long> memberID)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("MemberID", memberID) :
                new ObjectParameter("MemberID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spMember_GetProfile_Result>("spMember_GetProfile", memberIDParameter);
        }
    
        /// <summary>
        /// Three parameters; a null cusName is sent with no value through the string-typed branch.
        /// </summary>
        public virtual int spMember_UpdateCustomizeName(Nullable<long> memberID, Nullable<long> friendID, string cusName)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var friendIDParameter = friendID.HasValue ?
                new ObjectParameter("friendID", friendID) :
                new ObjectParameter("friendID", typeof(long));
    
            var cusNameParameter = cusName != null ?
                new ObjectParameter("cusName", cusName) :
                new ObjectParameter("cusName", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_UpdateCustomizeName", memberIDParameter, friendIDParameter, cusNameParameter);
        }
    
        /// <summary>
        /// The only argument is the caller's ObjectParameter, passed through unchanged, so the
        /// caller chooses its name and type and reads its Value after the call.
        /// </summary>
        public virtual int spMember_CanLogin(ObjectParameter canLogin)
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_CanLogin", canLogin);
        }
    
        /// <summary>
        /// Generic counterpart of spChannel_GetRoomListOfChannel that returns
        /// spGameRoom_GetRoomListOfChannel_Result rows for a channelID.
        /// </summary>
        public virtual ObjectResult<spGameRoom_GetRoomListOfChannel_Result> spGameRoom_GetRoomListOfChannel(Nullable<long> channelID)
        {
            var channelIDParameter = channelID.HasValue ?
                new ObjectParameter("channelID", channelID) :
                new ObjectParameter("channelID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGameRoom_GetRoomListOfChannel_Result>("spGameRoom_GetRoomListOfChannel", channelIDParameter);
        }
    
        /// <summary>
        /// gameRoomID and memberID are wrapped here, while iP comes from the caller and is appended
        /// last. Its Value becomes available once this method returns.
        /// </summary>
        public virtual int spGameRoom_GetAvailableIP(Nullable<long> gameRoomID, Nullable<long> memberID, ObjectParameter iP)
        {
            var gameRoomIDParameter = gameRoomID.HasValue ?
                new ObjectParameter("gameRoomID", gameRoomID) :
                new ObjectParameter("gameRoomID", typeof(long));
    
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spGameRoom_GetAvailableIP", gameRoomIDParameter, memberIDParameter, iP);
        }
    
        /// <summary>
        /// Returns spGameRoom_GetVPNServerInfo_Result rows for one gameRoomID; a null ID is sent as
        /// a long-typed parameter with no value.
        /// </summary>
        public virtual ObjectResult<spGameRoom_GetVPNServerInfo_Result> spGameRoom_GetVPNServerInfo(Nullable<long> gameRoomID)
        {
            var gameRoomIDParameter = gameRoomID.HasValue ?
                new ObjectParameter("gameRoomID", gameRoomID) :
                new ObjectParameter("gameRoomID", typeof(long));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<spGameRoom_GetVPNServerInfo_Result>("spGameRoom_GetVPNServerInfo", gameRoomIDParameter);
        }
    
        /// <summary>
        /// memberID and tokenKey are sent as long and string parameters; the int result is the
        /// affected-row count.
        /// </summary>
        public virtual int spMember_CreateSession(Nullable<long> memberID, string tokenKey)
        {
            var memberIDParameter = memberID.HasValue ?
                new ObjectParameter("memberID", memberID) :
                new ObjectParameter("memberID", typeof(long));
    
            var tokenKeyParameter = tokenKey != null ?
                new ObjectParameter("tokenKey", tokenKey) :
                new ObjectParameter("tokenKey", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_CreateSession", memberIDParameter, tokenKeyParameter);
        }

        /// <summary>
        /// Single string parameter; a null tokenKey is sent with no value.
        /// </summary>
        public virtual int spMember_PingAlive(string tokenKey)
        {
            var tokenKeyParameter = tokenKey != null ?
                new ObjectParameter("tokenKey", tokenKey) :
                new ObjectParameter("tokenKey", typeof(string));
    
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spMember_PingAlive", tokenKeyParameter);
        }

        /// <summary>
        /// Unlike the other generic wrappers, this one maps rows onto the Member entity type, so
        /// returned objects are entities that the context tracks under the default merge option of
        /// ExecuteFunction, AppendOnly.
        /// </summary>
        public virtual ObjectResult<Member> spMember_UpdateUserLogin(string tokenKey, string memberName, string emailAddress, string nickName, string avatar, Nullable<int> memberLevel, Nullable<byte> loginStatus, string callaniaUserID, Nullable<long> callaniaCoin)
        {
            var tokenKeyParameter = tokenKey != null ?
                new ObjectParameter("TokenKey", tokenKey) :
                new ObjectParameter("TokenKey", typeof(string));
    
            var memberNameParameter = memberName != null ?
                new ObjectParameter("MemberName", memberName) :
                new ObjectParameter("MemberName", typeof(string));
    
            var emailAddressParameter = emailAddress != null ?
                new ObjectParameter("EmailAddress", emailAddress) :
                new ObjectParameter("EmailAddress", typeof(string));
    
            var nickNameParameter = nickName != null ?
                new ObjectParameter("NickName", nickName) :
                new ObjectParameter("NickName", typeof(string));
    
            var avatarParameter = avatar != null ?
                new ObjectParameter("Avatar", avatar) :
                new ObjectParameter("Avatar", typeof(string));
    
            var memberLevelParameter = memberLevel.HasValue ?
                new ObjectParameter("MemberLevel", memberLevel) :
                new ObjectParameter("MemberLevel", typeof(int));
    
            var loginStatusParameter = loginStatus.HasValue ?
                new ObjectParameter("LoginStatus", loginStatus) :
                new ObjectParameter("LoginStatus", typeof(byte));
    
            var callaniaUserIDParameter = callaniaUserID != null ?
                new ObjectParameter("callaniaUserID", callaniaUserID) :
                new ObjectParameter("callaniaUserID", typeof(string));
    
            var callaniaCoinParameter = callaniaCoin.HasValue ?
                new ObjectParameter("callaniaCoin", callaniaCoin) :
                new ObjectParameter("callaniaCoin", typeof(long));
    
            // Nine parameters in declaration order, starting with "TokenKey"; the list after the
            // name must match the import one for one.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Member>("spMember_UpdateUserLogin", tokenKeyParameter, memberNameParameter, emailAddressParameter, nickNameParameter, avatarParameter, memberLevelParameter, loginStatusParameter, callaniaUserIDParameter, callaniaCoinParameter);
        }
    
        /// <summary>
        /// Same parameters as the previous overload, plus a MergeOption that decides how returned
        /// Member rows combine with entities this context already tracks. For example,
        /// OverwriteChanges replaces tracked values with the returned ones, while NoTracking leaves
        /// the rows untracked.
        /// </summary>
        public virtual ObjectResult<Member> spMember_UpdateUserLogin(string tokenKey, string memberName, string emailAddress, string nickName, string avatar, Nullable<int> memberLevel, Nullable<byte> loginStatus, string callaniaUserID, Nullable<long> callaniaCoin, MergeOption mergeOption)
        {
            var tokenKeyParameter = tokenKey != null ?
                new ObjectParameter("TokenKey", tokenKey) :
                new ObjectParameter("TokenKey", typeof(string));
    
            var memberNameParameter = memberName != null ?
                new ObjectParameter("MemberName", memberName) :
                new ObjectParameter("MemberName", typeof(string));
    
            var emailAddressParameter = emailAddress != null ?
                new ObjectParameter("EmailAddress", emailAddress) :
                new ObjectParameter("EmailAddress", typeof(string));
    
            var nickNameParameter = nickName != null ?
                new ObjectParameter("NickName", nickName) :
                new ObjectParameter("NickName", typeof(string));
    
            var avatarParameter = avatar != null ?
                new ObjectParameter("Avatar", avatar) :
                new ObjectParameter("Avatar", typeof(string));
    
            var memberLevelParameter = memberLevel.HasValue ?
                new ObjectParameter("MemberLevel", memberLevel) :
                new ObjectParameter("MemberLevel", typeof(int));
    
            var loginStatusParameter = loginStatus.HasValue ?
                new ObjectParameter("LoginStatus", loginStatus) :
                new ObjectParameter("LoginStatus", typeof(byte));
    
            var callaniaUserIDParameter = callaniaUserID != null ?
                new ObjectParameter("callaniaUserID", callaniaUserID) :
                new ObjectParameter("callaniaUserID", typeof(string));
    
            var callaniaCoinParameter = callaniaCoin.HasValue ?
                new ObjectParameter("callaniaCoin", callaniaCoin) :
                new ObjectParameter("callaniaCoin", typeof(long));
    
            // mergeOption is passed right after the import name and before the parameters, which
            // selects the ExecuteFunction overload that takes a MergeOption.
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction<Member>("spMember_UpdateUserLogin", mergeOption, tokenKeyParameter, memberNameParameter, emailAddressParameter, nickNameParameter, avatarParameter, memberLevelParameter, loginStatusParameter, callaniaUserIDParameter, callaniaCoinParameter);
        }

        /// <summary>
        /// Parameterless non-query call; the int is the provider's affected-row count, and it can
        /// be -1 if the procedure suppresses counts.
        /// </summary>
        public virtual int spSystem_CheckAliveUser()
        {
            return ((IObjectContextAdapter)this).ObjectContext.ExecuteFunction("spSystem_CheckAliveUser");
        }
    }
}
