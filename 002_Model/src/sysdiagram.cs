/*
 * Stores a diagram row with name, owner principal ID, diagram ID, optional version and definition
 * bytes, all serialized as data members.
 */
using System;
using System.Runtime.Serialization;

namespace Model
{
    [DataContract(IsReference = true)]
    public class sysdiagram
    {
        [DataMember] public string name { get; set; }
        [DataMember] public int principal_id { get; set; }
        [DataMember] public int diagram_id { get; set; }
        [DataMember] public Nullable<int> version { get; set; }
        [DataMember] public byte[] definition { get; set; }
    }
}
