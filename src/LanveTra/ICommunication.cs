using System;

namespace LanveTra
{
    public interface ICommunication
    {
        void Open();
        void Close();
        void WriteString(string command);
        /// <summary>
        /// Returns one reply line without its end sign; throws with a message holding "Fail" when
        /// no reply comes in time.
        /// </summary>
        string ReadString();
    }
}
