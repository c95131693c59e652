/*
 * Declares, inside the form class, a delegate that takes a list box by reference and a string.
 */
using NationalInstruments.NI4882;
using System;
using System.IO.Ports;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using static Program_Software.DUTClass;

namespace Program_Software
{
    public partial class Form1 : Form
    {
        private delegate void UpdateCmdListBox(ref ListBox lbx, string s);
    }
}
