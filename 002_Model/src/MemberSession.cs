/*
 * Holds a member's session token with its creation time and an AliveTime value, as plain
 * serializable data with no navigation properties.
 */
namespace Model
{
    using System;
    using System.Data.Entity;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class MemberSession
    {
        [DataMember()]
        public long MemberID { get; set; }
        [DataMember()]
        public string TokenKey { get; set; }
        [DataMember()]
        public System.DateTime AliveTime { get; set; }
        [DataMember()]
        public System.DateTime CreatedDate { get; set; }
    }
}
