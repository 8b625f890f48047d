/*
 * Describes a news article for data-contract serialization: only the DataMember properties are
 * written, and IsReference makes the serializer keep object identity instead of copying repeated
 * references. Creation date and author are required; update fields and ordering stay null until
 * set.
 */
using System;
using System.Runtime.Serialization;

namespace Model
{
    [DataContract(IsReference = true)]
    public class News
    {
        [DataMember] public long NewsID { get; set; }
        [DataMember] public string Title { get; set; }
        [DataMember] public string ShortDesc { get; set; }
        [DataMember] public string NewsContent { get; set; }
        [DataMember] public string Url { get; set; }
        [DataMember] public string ImageUrl { get; set; }
        [DataMember] public System.DateTime CreatedDate { get; set; }
        [DataMember] public Nullable<System.DateTime> UpdatedDate { get; set; }
        [DataMember] public long CreatedBy { get; set; }
        [DataMember] public Nullable<long> UpdatedBy { get; set; }
        [DataMember] public Nullable<long> NewsOrder { get; set; }
        [DataMember] public byte NewsStatus { get; set; }
    }
}
