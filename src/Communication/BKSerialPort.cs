using System;
using System.IO.Ports;
using LanveTra;

namespace Communication
{
    /// <summary>
    /// Talks to the supply over a serial (USB) port, one line per command and per reply.
    /// </summary>
    public class BKSerialPort : ICommunication
    {
        private SerialPort serialPort;

        public BKSerialPort(string portName, int baudrate)
        {
            serialPort = new SerialPort(portName, baudrate, Parity.None, 8, StopBits.One);
            serialPort.NewLine = StringUtil.EndSign;
            serialPort.ReadTimeout = 1000;
            serialPort.WriteTimeout = 1000;
        }

        public void Open()
        {
            serialPort.Open();
        }

        public void Close()
        {
            if (serialPort.IsOpen) serialPort.Close();
        }

        public void WriteString(string command)
        {
            serialPort.Write(command);
        }

        public string ReadString()
        {
            try
            {
                return serialPort.ReadLine().TrimEnd('\r', '\n');
            }
            catch (TimeoutException ex)
            {
                throw new Exception("Read Fail: " + ex.Message, ex);
            }
        }
    }
}
