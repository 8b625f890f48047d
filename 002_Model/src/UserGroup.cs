/*
 * Represents a named, coded user group holding a set of users, serialized as a data contract with
 * preserved references. The constructor starts Users as an empty HashSet, so new groups accept
 * members without a null check; since User overrides no equality, duplicates are judged by
 * reference.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(User))]
    public class UserGroup
    {
        public UserGroup()
        {
            this.Users = new HashSet<User>();
        }
    
        [DataMember]
        public long UserGroupID { get; set; }
        [DataMember]
        public byte UserGroupStatus { get; set; }
        [DataMember]
        public string UserGroupName { get; set; }
        [DataMember]
        public string UserGroupCode { get; set; }
        [DataMember]
        public long CreatedByID { get; set; }
        [DataMember]
        public System.DateTime CreatedDate { get; set; }
        [DataMember]
        public Nullable<long> UpdatedByID { get; set; }
        [DataMember]
        public Nullable<System.DateTime> UpdatedDate { get; set; }

        [DataMember]
        public virtual ICollection<User> Users { get; set; }
    }
}
