/*
 * Represents a user account linked to a user group for data-contract serialization. IsReference
 * together with KnownType(UserGroup) lets a User and its UserGroup, whose Users set points back,
 * be written once each instead of looping through the cycle.
 */
using System;
using System.Runtime.Serialization;

namespace Model
{
    [DataContract(IsReference = true)]
    [KnownType(typeof(UserGroup))]
    public class User
    {
        [DataMember]
        public long UserID { get; set; }
        [DataMember]
        public string UserName { get; set; }
        /// <summary>
        /// Kept with Salt; neither is serialized with the entity.
        /// </summary>
        public string Password { get; set; }
        public string Salt { get; set; }
        [DataMember]
        public string EmailAddress { get; set; }
        [DataMember]
        public string SecondaryEmailAddress { get; set; }
        [DataMember]
        public string FirstName { get; set; }
        [DataMember]
        public string LastName { get; set; }
        [DataMember]
        public string MailingAddress { get; set; }
        [DataMember]
        public string City { get; set; }
        [DataMember]
        public string Zip { get; set; }
        [DataMember]
        public string Phone { get; set; }
        [DataMember]
        public string AltID { get; set; }
        /// <summary>
        /// Foreign key value kept beside the UserGroup navigation below; the two are separate
        /// auto-properties, so setting one does not update the other.
        /// </summary>
        [DataMember]
        public long UserGroupID { get; set; }
        [DataMember]
        public string UserType { get; set; }
        [DataMember]
        public byte UserStatus { get; set; }
        [DataMember]
        public Nullable<System.DateTime> LastLoginDate { get; set; }
        /// <summary>
        /// Nullable, so a user may have no parent; CreatedBy below is required and reads 0 when
        /// unset.
        /// </summary>
        [DataMember]
        public Nullable<long> ParentID { get; set; }
        [DataMember]
        public long CreatedBy { get; set; }
        [DataMember]
        public Nullable<long> UpdatedBy { get; set; }
        [DataMember]
        public System.DateTime CreatedDate { get; set; }
        [DataMember]
        public Nullable<System.DateTime> UpdatedDate { get; set; }
    
        [DataMember]
        public virtual UserGroup UserGroup { get; set; }
    }
}
