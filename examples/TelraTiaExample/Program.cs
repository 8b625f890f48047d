/*
 * Drives the SocketClient singleton from the command line. It prints every response and
 * notification, connects with a token, and from the Connect callback sends room, private and
 * global chat plus a status change. It disconnects after a fixed wait.
 */
using System;
using System.Threading;
using TelraTia;

namespace TelraTiaExample
{
    class Program
    {
        // TelraTiaExample TOKEN [MEMBERID]: connects with TOKEN, chats (privately with MEMBERID),
        // prints what the server sends for a few seconds, then disconnects.
        static void Main(string[] args)
        {
            var client = SocketClient.Instance;
            // Without a second argument, the private message goes to member 0.
            var friend = args.Length > 1 ? long.Parse(args[1]) : 0;
            client.OnServerResponseHandler += r => Console.WriteLine("RESPONSE {0} {1}", r.OperationCode, r.Data);
            client.OnServerNotifyHandler += r => Console.WriteLine("NOTIFY {0} {1}", r.OperationCode, r.Data);
            client.Connect(args[0], () =>
            {
                Console.WriteLine("connected");
                client.JoinRoom("1", "Room 1", "Newcomers", "10.8.0.2");
                client.SendRoomMessage("hello room");
                client.SendPrivateMessage(friend, "friend", "hello friend");
                client.SendGlobalChat("hello everyone");
                client.ChangeStatus(2);
            });
            Thread.Sleep(5000);
            client.Disconnect();
        }
    }
}
