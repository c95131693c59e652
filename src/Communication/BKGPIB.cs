using System;
using LanveTra;
using NationalInstruments.NI4882;

namespace Communication
{
    /// <summary>
    /// Talks to the supply at a GPIB address through the NI-488.2 driver.
    /// </summary>
    public class BKGPIB : ICommunication
    {
        private readonly int boardNumber;
        private readonly byte primaryAddress;
        private Device device;

        public BKGPIB(int boardNumber, byte primaryAddress)
        {
            this.boardNumber = boardNumber;
            this.primaryAddress = primaryAddress;
        }

        public void Open()
        {
            device = new Device(boardNumber, primaryAddress);
        }

        public void Close()
        {
            if (device != null)
            {
                device.Dispose();
                device = null;
            }
        }

        public void WriteString(string command)
        {
            device.Write(command);
        }

        public string ReadString()
        {
            try
            {
                return device.ReadString().TrimEnd('\r', '\n');
            }
            catch (Exception ex)
            {
                throw new Exception("Read Fail: " + ex.Message, ex);
            }
        }
    }
}
