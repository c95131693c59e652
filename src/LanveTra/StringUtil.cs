using System;

namespace LanveTra
{
    public static class StringUtil
    {
        public const string EndSign = "\n";

        /// <summary>
        /// Adds the line feed that ends each command to the supply.
        /// </summary>
        public static string AddEndSign(string command)
        {
            return command + EndSign;
        }
    }
}
