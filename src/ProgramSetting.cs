using System;
using System.Collections.Generic;

namespace Program_Software
{
    public class ProgramSetting
    {
        public int Index { get; set; }
        public int Repeat { get; set; }
        public int NextIndex { get; set; }
        public List<ProgramValue> ValueList { get; set; }
    }
}
