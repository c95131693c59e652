// Stand-in for the power supply (the device): a console program that reads one command line at
// a time on stdin and writes each reply line on stdout. stubs/supply runs it behind a serial line
// (a pty from socat). The argument is the model its *IDN? reply names, e.g. DR1202.
using System;
using System.IO;
using System.Text;

namespace PowerSupply
{
    static class Program
    {
        static int Main(string[] args)
        {
            if (args.Length != 1)
            {
                Console.Error.WriteLine("usage: PowerSupply.exe MODEL   (for example DR1202)");
                return 2;
            }

            Supply supply = new Supply(args[0]);
            TextReader input = new StreamReader(Console.OpenStandardInput(), new UTF8Encoding(false));
            TextWriter output = new StreamWriter(Console.OpenStandardOutput(), new UTF8Encoding(false));

            // Lines end in "\n" only; a "\r" before it is dropped. Characters are read one at a
            // time so a line is handled as soon as its "\n" arrives.
            StringBuilder line = new StringBuilder();
            int c;
            while ((c = input.Read()) != -1)
            {
                if (c != '\n')
                {
                    line.Append((char)c);
                    continue;
                }

                // Several commands may be joined by ';' in one line; each runs in order and each
                // reply goes on its own line.
                foreach (string command in line.ToString().Split(';'))
                {
                    string reply = supply.Execute(command.Trim('\r', ' ', '\t'));
                    if (reply != null)
                    {
                        output.Write(reply + "\n");
                        output.Flush();
                    }
                }
                line.Clear();
            }
            return 0;
        }
    }
}
