// Stand-in for the NI-488.2 GPIB driver's Device (NationalInstruments.NI4882), which no registry
// serves. No GPIB board is here: a board and address reach a running stubs/supply through the pty
// link named by the environment variable GPIB<board>_<address> (e.g. GPIB0_5=/tmp/ttyGPIB5).
// An address with nothing set answers no read, as a device that is not there times out.
using System;
using System.IO.Ports;

namespace NationalInstruments.NI4882
{
    public class Device : IDisposable
    {
        private readonly SerialPort link;

        public Device(int boardNumber, byte primaryAddress)
        {
            string path = Environment.GetEnvironmentVariable(string.Format("GPIB{0}_{1}", boardNumber, primaryAddress));
            if (!string.IsNullOrEmpty(path))
            {
                link = new SerialPort(path) { NewLine = "\n", ReadTimeout = 1000, WriteTimeout = 1000 };
                link.Open();
            }
        }

        public void Write(string data)
        {
            if (link != null) link.Write(data);
        }

        public string ReadString()
        {
            if (link == null) throw new TimeoutException("GPIB read timed out: no device at this address.");
            return link.ReadLine() + "\n";
        }

        public void Dispose()
        {
            if (link != null && link.IsOpen) link.Close();
        }
    }
}
