/*
 * Represents a named group of VPN servers with a status byte and remark, serialized as a data
 * contract that preserves references so the group and each server's back-link to it are written
 * once.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(VPNServer))]
    public class VPNGroup
    {
        public VPNGroup()
        {
            // Starts the server set empty so a new group never has a null VPNServers collection.
            this.VPNServers = new HashSet<VPNServer>();
        }
    
        [DataMember]
        public long VPNGroupID { get; set; }
        [DataMember]
        public string VPNGroupName { get; set; }
        [DataMember]
        public byte VPNGroupStatus { get; set; }
        [DataMember]
        public string Remark { get; set; }
        [DataMember]
        public long CreatedByID { get; set; }
        [DataMember]
        public System.DateTime CreatedDate { get; set; }
        [DataMember]
        public Nullable<long> UpdatedByID { get; set; }
        [DataMember]
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    
        [DataMember]
        public virtual ICollection<VPNServer> VPNServers { get; set; }
    }
}
