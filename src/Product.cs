using System;

namespace Program_Software
{
    public class Product
    {
        public string Name { get; set; }
        public string Model { get; set; }
        public double SpecVolt1 { get; set; }
        public double SpecVolt2 { get; set; }
        public double SpecCurr1 { get; set; }
        public double SpecCurr2 { get; set; }
        public int Channel { get; set; }
        public double Slewrate { get; set; }
        /// <summary>
        /// Each model's over-range margin (2 % of the spec) above its wide voltage and both
        /// current specs; the low voltage range has none.
        /// </summary>
        public double RemainderVolt2 { get; set; }
        public double RemainderCurr1 { get; set; }
        public double RemainderCurr2 { get; set; }
        /// <summary>
        /// Decimal places kept for voltage and current values.
        /// </summary>
        public int VoltPoint { get; set; }
        public int CurrPoint { get; set; }

        public double RealVolt1 { get { return SpecVolt1; } }
        public double RealVolt2 { get { return SpecVolt2 + RemainderVolt2; } }
        public double RealCurr1 { get { return SpecCurr1 + RemainderCurr1; } }
        public double RealCurr2 { get { return SpecCurr2 + RemainderCurr2; } }
    }
}
