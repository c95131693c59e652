// Stand-in for the power supply's inner state and command set: two channels with setpoints and
// outputs into a fixed load, range, averaging, and the store of 10 step programs, driven by the
// command words of src/DUTClass.cs.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using Command = Program_Software.DUTClass.Command;

namespace PowerSupply
{
    public class Supply
    {
        private const int ChannelCount = 2;
        private const int ProgramCount = 10;
        private const int MaxSteps = 150;
        private const double LoadOhm = 10.0;

        private class Step
        {
            public double Volt, VoltSR, Curr, Volt2, Volt2SR, Curr2, OnTime;
        }

        private class Prog
        {
            public int Repeat, Next;
            public List<Step> Steps = new List<Step>();
        }

        private readonly string model;
        private readonly Dictionary<string, Func<string, string>> commands = new Dictionary<string, Func<string, string>>();

        // Channel arrays are indexed 1..ChannelCount; index 0 is unused.
        private double[] voltSet;
        private double[] currSet;
        private bool[] outputOn;
        private int channel;
        private bool rangeHigh = true;
        private int average = 4;
        // Tracking and output mode are kept as set but do not change the outputs here.
        private int track;
        private string outputMode = "SINGLE";

        private Prog[] programs;
        private int selectedProgram = 1;
        private int selectedStep = 1;
        private bool running;
        private double runSeconds;
        private readonly Stopwatch runClock = new Stopwatch();

        public Supply(string model)
        {
            this.model = model;
            RecallDefault();
            ClearPrograms();

            Add(Command.GET_INFO, arg => "POWER SUPPLY," + this.model + ",SN000001,1.00");
            Add(Command.SET_CHANNEL1, arg => SetInt(arg, 1, ChannelCount, n => channel = n));
            Add(Command.GET_VOLT_SET, arg => Number(voltSet[channel]));
            Add(Command.GET_CURR_SET, arg => Number(currSet[channel]));
            AddChannel(1, Command.VOUT_SET1, Command.IOUT_SET1, Command.OUTPUT_OPEN1, Command.GET_VOLT_OUTPUT1, Command.GET_CURR_OUTPUT1);
            AddChannel(2, Command.VOUT_SET2, Command.IOUT_SET2, Command.OUTPUT_OPEN2, Command.GET_VOLT_OUTPUT2, Command.GET_CURR_OUTPUT2);
            Add(Command.OUTPUT_ALL_OPEN, arg => SetSwitch(arg, on =>
            {
                for (int n = 1; n <= ChannelCount; n++) outputOn[n] = on;
            }));

            Add(Command.SET_RANG, arg => SetInt(arg, 0, 1, n => rangeHigh = n == 1));
            Add(Command.GET_RANG, arg => rangeHigh ? "HIGH" : "LOW");
            Add(Command.SET_SYS_AVE, arg => SetInt(arg, 1, 1000, n => average = n));
            Add(Command.GET_SYS_AVE, arg => average.ToString(CultureInfo.InvariantCulture));
            Add(Command.TRACK_OFF, arg => SetInt(arg, 0, 2, n => track = n));
            Add(Command.OUTM_SINGLE, arg => SetMode(arg));
            Add(Command.RECALL_DEFAULT, arg => RecallDefault());

            Add(Command.SET_PROG_CLE_ALL, arg => ClearPrograms());
            Add(Command.SET_PROG, arg => SetInt(arg, 1, ProgramCount, n =>
            {
                selectedProgram = n;
                selectedStep = 1;
            }));
            Add(Command.SET_PROG_REP, arg => SetInt(arg, 0, 65535, n => Selected.Repeat = n));
            Add(Command.GET_PROG_REP, arg => Selected.Repeat.ToString(CultureInfo.InvariantCulture));
            Add(Command.SET_PROG_NEXT, arg => SetInt(arg, 0, ProgramCount, n => Selected.Next = n));
            Add(Command.GET_PROG_NEXT, arg => Selected.Next.ToString(CultureInfo.InvariantCulture));
            Add(Command.SET_PROG_TOTA, arg => SetInt(arg, 0, MaxSteps, n => Resize(Selected.Steps, n)));
            Add(Command.GET_PROG_TOTA, arg => Selected.Steps.Count.ToString(CultureInfo.InvariantCulture));
            Add(Command.SET_PROG_STEP, arg => SetInt(arg, 1, MaxSteps, n =>
            {
                if (n > Selected.Steps.Count) Resize(Selected.Steps, n);
                selectedStep = n;
            }));
            AddStepField(Command.SET_PROG_STEP_VOLT, Command.GET_PROG_STEP_VOLT, s => s.Volt, (s, v) => s.Volt = v);
            AddStepField(Command.SET_PROG_STEP_VOLT_SR, Command.GET_PROG_STEP_VOLT_SR, s => s.VoltSR, (s, v) => s.VoltSR = v);
            AddStepField(Command.SET_PROG_STEP_CURR, Command.GET_PROG_STEP_CURR, s => s.Curr, (s, v) => s.Curr = v);
            AddStepField(Command.SET_PROG_STEP_VOLT2, Command.GET_PROG_STEP_VOLT2, s => s.Volt2, (s, v) => s.Volt2 = v);
            AddStepField(Command.SET_PROG_STEP_VOLT2_SR, Command.GET_PROG_STEP_VOLT2_SR, s => s.Volt2SR, (s, v) => s.Volt2SR = v);
            AddStepField(Command.SET_PROG_STEP_CURR2, Command.GET_PROG_STEP_CURR2, s => s.Curr2, (s, v) => s.Curr2 = v);
            AddStepField(Command.SET_PROG_STEP_ONT, Command.GET_PROG_STEP_ONT, s => s.OnTime, (s, v) => s.OnTime = v);
            // The programs are kept in this object already, so saving has nothing more to do.
            Add(Command.SET_PROG_SAVE, arg => null);
            Add(Command.SET_PROG_RUN_ON, arg => SetSwitch(arg, on => Run(on)));
            Add(Command.GET_PROG_STATE, arg => IsRunning() ? "ON" : "OFF");
        }

        /// <summary>
        /// Runs one command (no ';' in it) and returns its reply line, or null when it has none.
        /// An unknown command or a bad parameter is ignored and has no reply.
        /// </summary>
        public string Execute(string command)
        {
            if (command.Length == 0) return null;

            // The command word is everything before the first blank and is looked up whole, so
            // PROG:STEP:VOLT2:SR, PROG:STEP:VOLT2 and PROG:STEP:VOLT can never match one another.
            int blank = command.IndexOfAny(new[] { ' ', '\t' });
            string word = (blank < 0 ? command : command.Substring(0, blank)).ToUpperInvariant();
            string arg = blank < 0 ? string.Empty : command.Substring(blank + 1).Trim();

            Func<string, string> handler;
            if (!commands.TryGetValue(word, out handler)) return null;
            return handler(arg);
        }

        private Prog Selected
        {
            get { return programs[selectedProgram]; }
        }

        /// <summary>
        /// Registers a command under its word, the constant up to its first blank: "OUT1 1" and
        /// "OUT1 0" both name OUT1, which then takes the 1 or 0 as its parameter.
        /// </summary>
        private void Add(string constant, Func<string, string> handler)
        {
            commands[constant.Trim().Split(' ')[0]] = handler;
        }

        private void AddChannel(int n, string voltSetWord, string currSetWord, string outputWord, string voltOutWord, string currOutWord)
        {
            Add(voltSetWord, arg => SetNumber(arg, v => voltSet[n] = v));
            Add(currSetWord, arg => SetNumber(arg, v => currSet[n] = v));
            Add(outputWord, arg => SetSwitch(arg, on => outputOn[n] = on));
            Add(voltOutWord, arg => Number(OutputVolt(n)));
            // Current readback is the output voltage over the fixed 10 Ω load, capped at the
            // channel's current setpoint. For example, 5 V with a 1 A limit reads 0.5 A, and 5 V
            // with a 0.2 A limit reads 0.2 A. The voltage readback stays at the 5 V setpoint even
            // when the cap applies. A real supply driving a resistive load would go into
            // constant-current mode there, and its voltage would fall to 0.2 A × 10 Ω = 2 V.
            Add(currOutWord, arg => Number(Math.Min(OutputVolt(n) / LoadOhm, currSet[n])));
        }

        private void AddStepField(string setWord, string getWord, Func<Step, double> get, Action<Step, double> set)
        {
            Add(setWord, arg =>
            {
                Step step = SelectedStep();
                return step == null ? null : SetNumber(arg, v => set(step, v));
            });
            Add(getWord, arg =>
            {
                Step step = SelectedStep();
                return step == null ? null : Number(get(step));
            });
        }

        private double OutputVolt(int n)
        {
            return outputOn[n] ? voltSet[n] : 0.0;
        }

        private Step SelectedStep()
        {
            List<Step> steps = Selected.Steps;
            return selectedStep <= steps.Count ? steps[selectedStep - 1] : null;
        }

        private static void Resize(List<Step> steps, int count)
        {
            if (count < steps.Count) steps.RemoveRange(count, steps.Count - count);
            while (steps.Count < count) steps.Add(new Step());
        }

        private string RecallDefault()
        {
            voltSet = new double[ChannelCount + 1];
            currSet = new double[ChannelCount + 1];
            outputOn = new bool[ChannelCount + 1];
            channel = 1;
            return null;
        }

        private string ClearPrograms()
        {
            programs = new Prog[ProgramCount + 1];
            for (int i = 1; i <= ProgramCount; i++) programs[i] = new Prog();
            selectedStep = 1;
            return null;
        }

        private string SetMode(string arg)
        {
            string mode = arg.ToUpperInvariant();
            if (mode == "SINGLE" || mode == "MULTI") outputMode = mode;
            return null;
        }

        /// <summary>
        /// Starts the selected program, which then runs for the sum of its on-times, repeated
        /// max(REP, 1) times, or stops it at once.
        /// </summary>
        private void Run(bool on)
        {
            running = on;
            if (on)
            {
                Prog prog = Selected;
                runSeconds = prog.Steps.Sum(s => s.OnTime) * Math.Max(prog.Repeat, 1);
                runClock.Restart();
            }
        }

        private bool IsRunning()
        {
            if (running && runClock.Elapsed.TotalSeconds >= runSeconds) running = false;
            return running;
        }

        private static string SetNumber(string arg, Action<double> set)
        {
            double value;
            // A ',' is taken as the decimal mark too, for hosts that format numbers that way.
            if (double.TryParse(arg.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out value)
                && !double.IsNaN(value) && !double.IsInfinity(value) && value >= 0)
            {
                set(value);
            }
            return null;
        }

        private static string SetInt(string arg, int min, int max, Action<int> set)
        {
            int value;
            if (int.TryParse(arg, NumberStyles.Integer, CultureInfo.InvariantCulture, out value) && value >= min && value <= max)
            {
                set(value);
            }
            return null;
        }

        private static string SetSwitch(string arg, Action<bool> set)
        {
            string value = arg.ToUpperInvariant();
            if (value == "1" || value == "ON") set(true);
            else if (value == "0" || value == "OFF") set(false);
            return null;
        }

        private static string Number(double value)
        {
            return value.ToString("0.000##", CultureInfo.InvariantCulture);
        }
    }
}
