/*
 * Groups client settings: account URLs, refresh intervals for friends, rooms and room members, and
 * three percent values each for channels and rooms.
 */
namespace Model.ViewModel
{
    /// <summary>
    /// No access modifier, so the class is internal to its assembly.
    /// </summary>
    class ApplicationConfig
    {
		public string RegistAccountUrl { get; set; }
		public string ForgetPasswordUrl { get; set; }
		public int FriendRefreshInterval { get; set; }
		public int RoomRefreshInterval { get; set; }
		public int MemberInRoomRefreshInterval { get; set; }

		public int ChannelPartAPercent { get; set; }
		public int ChannelPartBPercent { get; set; }
		public int ChannelPartCPercent { get; set; }
		public int RoomPartAPercent { get; set; }
		public int RoomPartBPercent { get; set; }
		public int RoomPartCPercent { get; set; }
	}
}
