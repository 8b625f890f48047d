/*
 * Stores one configuration entry as a string key and string value, both serialized.
 */
using System.Runtime.Serialization;

namespace Model
{
    [DataContract(IsReference = true)]
    public class SysConfig
    {
        [DataMember]
        public string ConfigKey { get; set; }
        [DataMember]
        public string Value { get; set; }
    }
}
