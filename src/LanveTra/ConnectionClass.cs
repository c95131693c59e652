using System;

namespace LanveTra
{
    public enum ConnectType
    {
        COM,
        GPIB
    }

    public class ConnectionClass
    {
        public ConnectType CType { get; set; }
        /// <summary>
        /// The serial port name, or the GPIB primary address.
        /// </summary>
        public string Port { get; set; }
        public int Baudrate { get; set; }
    }
}
