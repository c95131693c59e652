using System;

namespace Program_Software
{
    /// <summary>
    /// One program step; the properties stay in this order, as the program grid reads cells 0-7
    /// by position.
    /// </summary>
    public class ProgramValue
    {
        public int Order { get; set; }
        public double OnTime { get; set; }
        public double Volt1 { get; set; }
        public double SRV1 { get; set; }
        public double Curr1 { get; set; }
        public double Volt2 { get; set; }
        public double SRV2 { get; set; }
        public double Curr2 { get; set; }
    }
}
