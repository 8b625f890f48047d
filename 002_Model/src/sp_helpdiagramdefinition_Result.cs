/*
 * Holds a diagram's nullable version number and its raw definition bytes.
 */
namespace Model
{
    using System;
    
    public class sp_helpdiagramdefinition_Result
    {
        public Nullable<int> version { get; set; }
        public byte[] definition { get; set; }
    }
}
