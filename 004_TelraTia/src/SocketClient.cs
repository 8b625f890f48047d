/*
 * Single shared client for a SignalR chat hub. Connect posts a token over HTTP to get a
 * forms-authentication cookie, attaches it to a new HubConnection, routes the hub's RESPONSE and
 * NOTIFY messages to two events, and starts the connection. The caller's callback runs once the
 * state turns Connected. Each public request method wraps its arguments in a MessageData subclass
 * for SendMessage, which JSON-encodes it into a ClientRequest and invokes the hub's SendMessage
 * method. Connect must come before any request, because SendMessage reads the hub's state.
 * Disconnect stops the hub and drops every event subscriber.
 */
using System;
using System.Net;
using System.Security.Authentication;
using System.Web.Security;
using Microsoft.AspNet.SignalR.Client;
using Newtonsoft.Json;

namespace TelraTia
{
    public class SocketClient
    {
        /// <summary>
        /// Used for both the hub connection and the authentication request, so the cookie comes
        /// from the same host the hub talks to.
        /// </summary>
        private const string DOMAIN = "http://chat.example";

        #region Singleton Object

        private static SocketClient _singleton;

        /// <summary>
        /// Created on first read and reused afterwards. Every caller shares one hub, one proxy and
        /// one set of event subscribers.
        /// </summary>
        public static SocketClient Instance
        {
            get
            {
                if (_singleton == null)
                {
                    _singleton = new SocketClient();
                }
                return _singleton;
            }
        }

        #endregion

        #region Client Connection

        private HubConnection _hub;
        private IHubProxy _proxy;
        public event ServerResponseHandler OnServerResponseHandler;
        public event ServerResponseHandler OnServerNotifyHandler;

        public delegate void ServerResponseHandler(IServerResponse response);

        /// <summary>
        /// Also true while Connecting or Reconnecting, because only Disconnected is excluded.
        /// SendMessage needs exactly Connected, so a true value here does not guarantee that a
        /// request is sent.
        /// </summary>
        public bool IsConnected
        {
            get
            {
                return _hub != null && _hub.State != ConnectionState.Disconnected;
            }
        }
        
        public void Connect(string token, Action onConnected)
        {
            // Stops a live previous connection before _hub is replaced.
            if(_hub != null && _hub.State != ConnectionState.Disconnected)
            {
                _hub.Stop();
            }

            _hub = new HubConnection(DOMAIN);
            _proxy = _hub.CreateHubProxy("Chat45Hub");

            Cookie authCookie;
            // Authentication runs before Start so the cookie is in place for the first request. On
            // failure, _hub already holds the new unstarted connection, so IsConnected reports
            // false.
            if(AuthenticateUser(token, out authCookie))
            {
                _hub.CookieContainer = new CookieContainer();
                _hub.CookieContainer.Add(authCookie);
            }
            else
            {
                Console.WriteLine(@"Login failed");
                throw new AuthenticationException(@"Login failed");
            }

            // The handlers, the callback and the StateChanged subscription are all set before
            // Start, so an early Connected transition is not missed.
            OnHandleServerMessage();
            _onConnected = onConnected;
            _hub.StateChanged += _hub_StateChanged;
            // Start does not wait. Completion is reported through _hub_StateChanged.
            _hub.Start();
        }
        public void Disconnect()
        {
            if(_hub != null && _hub.State != ConnectionState.Disconnected)
            {
                _hub.Stop();
            }
            //clean up
            if (OnServerResponseHandler != null)
            {
                // Removing each delegate in the invocation list leaves the event null, so callers
                // must subscribe again after a later Connect.
                foreach(Delegate handler in OnServerResponseHandler.GetInvocationList())
                {
                    OnServerResponseHandler -= (ServerResponseHandler) handler;
                }
            }
            if (OnServerNotifyHandler != null)
            {
                foreach(Delegate handler in OnServerNotifyHandler.GetInvocationList())
                {
                    OnServerNotifyHandler -= (ServerResponseHandler) handler;
                }
            }
        }

        /// <summary>
        /// Runs on every state change, so onConnected fires again whenever the state returns to
        /// Connected, for example after a reconnect. The handler detaches itself once the state
        /// reaches Disconnected.
        /// </summary>
        private void _hub_StateChanged(StateChange obj)
        {
            if (obj.NewState == ConnectionState.Connected && _onConnected != null)
            {
                _onConnected();
            }

            if (obj.NewState == ConnectionState.Disconnected)
            {
                _hub.StateChanged -= _hub_StateChanged;
            }
        }

        private Action _onConnected;

        /// <summary>
        /// Posts the token as a query-string parameter with an empty body. Returns true only when
        /// the response carries a cookie named FormsAuthentication.FormsCookieName.
        /// </summary>
        private static bool AuthenticateUser(String token, out Cookie authCookie)
        {
            HttpWebRequest req = WebRequest.Create(DOMAIN + "/Authenticate.aspx?token=" + token) as HttpWebRequest;
            req.Method = "POST";
            // Without a CookieContainer on the request, HttpWebResponse.Cookies stays empty and
            // the lookup below would always miss.
            req.CookieContainer = new CookieContainer();
            req.ContentLength = 0;
            // GetResponse throws WebException on error status codes, so those failures leave
            // Connect as WebException rather than AuthenticationException.
            using (HttpWebResponse resp = req.GetResponse() as HttpWebResponse)
            {
                authCookie = resp.Cookies[FormsAuthentication.FormsCookieName];
            }
            if (authCookie != null)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The lambdas read the event fields when each message arrives, so handlers added after
        /// Connect still receive messages. The null checks skip the raise when nobody is
        /// subscribed.
        /// </summary>
        public void OnHandleServerMessage()
        {
            _proxy.On<ServerResponse>("RESPONSE", (response) =>
            {
                if (OnServerResponseHandler != null) OnServerResponseHandler(response);
            });

            _proxy.On<ServerResponse>("NOTIFY", (response) =>
            {
                if (OnServerNotifyHandler != null) OnServerNotifyHandler(response);
            });
        }

        #endregion

        #region Client Request

        /// <summary>
        /// Drops the request silently unless the state is exactly Connected. It also needs _hub to
        /// exist, which holds only after Connect. Invoke is not awaited, so the method returns as
        /// soon as the call is issued. For example, ChangeAvatar("a.png") sends Data
        /// {"Message":"a.png"}.
        /// </summary>
        private void SendMessage(string operationCode, IMessageData data)
        {
            if (_hub.State != ConnectionState.Connected)
            {
                return;
            }

            var request = new ClientRequest();
            request.OperationCode = operationCode;
            // SerializeObject uses the payload's runtime type, so subclass properties are included
            // and unset ones appear as null. For example, DeleteFriend(5) gives
            // {"MemberId":5,"MemberName":null,"Message":null}.
            request.Data = JsonConvert.SerializeObject(data);
            _proxy.Invoke("SendMessage", request);
        }
        public void InitializeUser(bool isCafe)
        {
            SendMessage(OperationCode.INITIALIZE_USER, new InitializeUserData
            {
                IsCafe = isCafe
            });
        }
        #region Profile
        public void ChangeAvatar(string avatar)
        {
            SendMessage(OperationCode.CHANGE_AVATAR, new SendMessageData
            {
                Message = avatar
            });
        }
        public void ChangeSignature(string sign)
        {
            SendMessage(OperationCode.CHANGE_SIGNATURE, new SendMessageData
            {
                Message = sign
            });
        }
        /// <summary>
        /// The byte goes as its decimal text, so status 2 becomes Message "2".
        /// </summary>
        public void ChangeStatus(Byte status)
        {
            SendMessage(OperationCode.CHANGE_STATUS, new SendMessageData
            {
                Message = status.ToString()
            });
        }
        /// <summary>
        /// Only Game is set, so MemberId goes out as 0.
        /// </summary>
        public void ChangeRoomGamePlayingStatus(string game)
        {
            SendMessage(OperationCode.GAME_PLAYING_STATUS, new GamePlayingStatusData
            {
                Game = game
            });
        }
        #endregion
        #region Chat
        public void SendRoomMessage(string message)
        {
            SendMessage(OperationCode.SEND_ROOM_MESSAGE, new SendMessageData
            {
                Message = message
            });
        }
        public void SendPrivateMessage(long memberId, string memberName, string message)
        {
            SendMessage(OperationCode.SEND_PRIVATE_MESSAGE, new MemberMessageData
            {
                MemberId = memberId,
                MemberName = memberName,
                Message = message
            });
        }
        public void SendGlobalChat(string message)
        {
            SendMessage(OperationCode.SEND_GLOBAL_MESSAGE, new SendMessageData
            {
                Message = message
            });
        }
        #endregion
        #region Room
        public void LeaveRoom()
        {
            // EmptyMessageData serializes to {}, so the operation code alone carries the request.
            SendMessage(OperationCode.LEAVE_ROOM, new EmptyMessageData());
        }

        public void JoinRoom(string roomId, string roomName, string channelName, string vpnip)
        {
            SendMessage(OperationCode.JOIN_ROOM, new JoinRoomData
            {
                RoomId = roomId,
                RoomName = roomName,
                ChannelName = channelName,
                VPNIP = vpnip
            });
        }

        public void KickMember(long memberId)
        {
            SendMessage(OperationCode.KICK_FROM_ROOM, new KickMemberData
            {
                MemberId = memberId
            });
        }
        #endregion
        #region Friend
        public void AddFriend(long toMemberId)
        {
            SendMessage(OperationCode.ADD_FRIEND, new AddFriendData
            {
                MemberId = toMemberId
            });
        }

        /// <summary>
        /// Same payload type as AddFriend. Only the operation code and the Accept flag differ.
        /// </summary>
        public void AcceptFriend(long toMemberId, bool accept)
        {
            SendMessage(OperationCode.ACCEPT_FRIEND, new AddFriendData
            {
                MemberId = toMemberId,
                Accept = accept
            });
        }

        public void GetFriendsStatus()
        {
            SendMessage(OperationCode.FRIEND_STATUS, new EmptyMessageData());
        }
        public void UpdateFriendList()
        {
            SendMessage(OperationCode.UPDATE_FRIEND_LIST, new EmptyMessageData());
        }
        public void DeleteFriend(long memberId)
        {
            SendMessage(OperationCode.DELETE_FRIEND, new MemberMessageData
            {
                MemberId = memberId
            });
        }
        public void BlockFriend(long memberId)
        {
            SendMessage(OperationCode.BLOCK_FRIEND, new MemberMessageData
            {
                MemberId = memberId
            });
        }
        public void UnBlockFriend(long memberId)
        {
            SendMessage(OperationCode.UNBLOCK_FRIEND, new MemberMessageData
            {
                MemberId = memberId
            });
        }
        #endregion

        #endregion
    }
}
