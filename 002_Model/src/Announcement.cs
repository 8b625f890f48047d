/*
 * Holds one announcement record as serializable data: message text, a loop count, an end date,
 * audit fields and an enabled flag. It has no navigation properties and no logic of its own.
 */
namespace Model
{
    using System;
    using System.Data.Entity;
    using System.Runtime.Serialization;
    
    [DataContract(IsReference=true)]
    public class Announcement
    {
        [DataMember()]
        public long AnnouncementID { get; set; }
        [DataMember()]
        public string Message { get; set; }
        [DataMember()]
        public int LoopCount { get; set; }
        [DataMember()]
        public System.DateTime EndDate { get; set; }
        [DataMember()]
        public System.DateTime CreatedDate { get; set; }
        [DataMember()]
        public long CreatedBy { get; set; }
        [DataMember()]
        public System.DateTime UpdatedDate { get; set; }
        /// <summary>
        /// This is nullable, unlike CreatedBy, so a record can exist with no updater id.
        /// </summary>
        [DataMember()]
        public Nullable<long> UpdatedBy { get; set; }
        [DataMember()]
        public bool Enabled { get; set; }
    }
}
