using System;
using System.Linq;
using Model;

namespace ModelExample
{
    class Program
    {
        static void Main()
        {
            var now = DateTime.Now;
            using (var db = new Entities())
            {
                var game = db.Games.Add(new Game { GameName = "Age of Empires", GameStatus = 1, CreatedDate = now, UpdatedDate = now });
                db.SaveChanges();
                var channel = db.Channels.Add(new Channel { GameID = game.GameID, ChannelName = "Newcomers", ChannelStatus = 1, CreatedDate = now, UpdatedDate = now });
                var server = db.VPNServers.Add(new VPNServer { VPNServerName = "vpn-1", IP = "127.0.0.1", Port = 5555, MaskIP = "10.8.0.0", CreatedDate = now, UpdatedDate = now });
                db.SaveChanges();
                var room = db.GameRooms.Add(new GameRoom { ChannelID = channel.ChannelID, VPNServerID = server.VPNServerID, GameRoomName = "Room 1", GameRoomStatus = 1, MaxMember = 8, CreatedDate = now, UpdatedDate = now });
                db.SaveChanges();

                foreach (var r in db.GameRooms.Where(r => r.ChannelID == channel.ChannelID).OrderBy(r => r.GameRoomName))
                {
                    Console.WriteLine("game {0} '{1}' > channel {2} '{3}' > room {4} '{5}' (max {6}) on VPN server {7} '{8}'",
                        game.GameID, game.GameName, channel.ChannelID, channel.ChannelName, r.GameRoomID, r.GameRoomName, r.MaxMember,
                        server.VPNServerID, db.VPNServers.Find(r.VPNServerID).VPNServerName);
                }
            }
        }
    }
}
