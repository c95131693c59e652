/*
 * Holds one timed step with voltage and current for two outputs, and turns the duration and its
 * unit into a label and a seconds count.
 */
using System;

namespace Program_Software
{
    public class OnlineTestSetting
    {
        public double TimeValue { get; set; } = 0;
        public string TimeUnit { get; set; }
        public int Index { get; set; } = 0;
        public double Volt1 { get; set; } = 0;
        public double Curr1 { get; set; } = 0;
        public double Volt2 { get; set; } = 0;
        public double Curr2 { get; set; } = 0;

        public string TimeIntegrate
        {
            get 
            {
                return TimeValue.ToString() + TimeUnit;
            }
        }

        public double RunSeconde
        {
            get 
            {
                // Unit matching is exact and case-sensitive, and any other unit, including null,
                // yields 0. For example, 2 with "min" gives 120.
                if (TimeUnit == "hr")
                    return TimeValue * 3600;
                else if (TimeUnit == "min")
                    return TimeValue * 60;
                else if (TimeUnit == "sec")
                    return TimeValue;
                else
                    return 0;
            }
        }
    }
}
