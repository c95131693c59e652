using NationalInstruments.NI4882;
using System;
using System.Data.OleDb;
using System.IO.Ports;
using System.Reflection.Emit;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static Program_Software.DUTClass;

namespace Program_Software
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Holds one chart sample as an x position and a y reading, so either can be a fractional
        /// number.
        /// </summary>
        public class ChartPoint
        {
            public double Index { get; set; }
            public double Value { get; set; }
        }

        /// <summary>
        /// Lets a worker thread hand a list of port names to the form thread through Invoke.
        /// </summary>
        private delegate void UpdateComport(string[] source);
        private delegate void UpdateCmdListBox(ref ListBox lbx, string s);
    }
}
