/*
 * Represents one VPN server: address, port, masked IP, status, audit fields, its group and the
 * game rooms it hosts. KnownType for GameRoom and VPNGroup lets the serializer resolve both
 * related types, and IsReference keeps the server-group cycle from repeating.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(GameRoom))]
    [KnownType(typeof(VPNGroup))]
    public class VPNServer
    {
        public VPNServer()
        {
            // GameRooms starts empty, while the VPNGroup navigation stays null until assigned.
            this.GameRooms = new HashSet<GameRoom>();
        }
    
        [DataMember]
        public long VPNServerID { get; set; }
        [DataMember]
        public string VPNServerName { get; set; }
        [DataMember]
        public string Desctiption { get; set; }
        [DataMember]
        public byte VPNServerStatus { get; set; }
        [DataMember]
        public string IP { get; set; }
        [DataMember]
        public int Port { get; set; }
        /// <summary>
        /// Credentials are not data members, so they stay out of every serialized server.
        /// </summary>
        public string UserName { get; set; }
        public string Password { get; set; }
        [DataMember]
        public System.DateTime CreatedDate { get; set; }
        [DataMember]
        public long CreatedBy { get; set; }
        /// <summary>
        /// Non-nullable here, unlike in VPNGroup, so an unset value reads DateTime.MinValue.
        /// </summary>
        [DataMember]
        public System.DateTime UpdatedDate { get; set; }
        [DataMember]
        public Nullable<long> UpdatedBy { get; set; }
        [DataMember]
        public long VPNGroupID { get; set; }
        /// <summary>
        /// RemotePassword has no DataMember either, so it is left out of serialized servers.
        /// </summary>
        public string RemotePassword { get; set; }
        [DataMember]
        public string MaskIP { get; set; }
    
        [DataMember]
        public virtual ICollection<GameRoom> GameRooms { get; set; }
        [DataMember]
        public virtual VPNGroup VPNGroup { get; set; }
    }
}
