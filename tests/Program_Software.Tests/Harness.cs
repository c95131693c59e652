using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Program_Software.Tests
{
    /// <summary>
    /// The stand-in supply (stubs/supply) behind a pty at Link, answering once it is up.
    /// </summary>
    sealed class Supply : IDisposable
    {
        public static readonly string Root = FindRoot();
        public readonly string Link;
        private readonly Process process;

        public Supply(string model, string link = null)
        {
            Link = link ?? Path.Combine(Path.GetTempPath(), "ttyDR" + Guid.NewGuid().ToString("N").Substring(0, 8));
            process = Process.Start(new ProcessStartInfo("bash", string.Format("{0}/stubs/supply {1} {2}", Root, model, Link)) { UseShellExecute = false });
            DateTime end = DateTime.Now.AddSeconds(60);
            while (DateTime.Now < end)
            {
                Thread.Sleep(100);
                if (!File.Exists(Link)) continue;
                try
                {
                    using (SerialPort port = new SerialPort(Link) { NewLine = "\n", ReadTimeout = 1000 })
                    {
                        port.Open();
                        port.Write("*IDN?\n");
                        port.ReadLine();
                        return;
                    }
                }
                catch (Exception) { }
            }
            throw new TimeoutException("stubs/supply did not answer on " + Link);
        }

        public void Dispose()
        {
            Process.Start("kill", process.Id.ToString()).WaitForExit();
            process.WaitForExit(5000);
        }

        private static string FindRoot()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "stubs"))) dir = Path.GetDirectoryName(dir);
            return dir;
        }
    }

    /// <summary>
    /// A shown Form1, driven as its controls would drive it. Modal windows that its handlers open
    /// are answered from a timer, the newest first: a MessageBox by the next "Yes"/"No" answer or else its first
    /// button (its text is kept in Messages), a file dialog by the next path answer, a step editor
    /// by the next Action answer, run after the tick so that a message it raises is answered too.
    /// </summary>
    sealed class App : IDisposable
    {
        private const BindingFlags Any = BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public;
        public readonly Form1 Form = new Form1();
        public readonly List<string> Messages = new List<string>();
        private readonly Queue<object> answers = new Queue<object>();
        private readonly System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer { Interval = 100 };
        private readonly Dictionary<Form, int> seen = new Dictionary<Form, int>();

        public App()
        {
            timer.Tick += (s, e) => AnswerModal();
            timer.Start();
            Form.Show();
            Pump(300);
        }

        public T Get<T>(string field)
        {
            return (T)typeof(Form1).GetField(field, Any).GetValue(Form);
        }

        public void Set(string field, object value)
        {
            typeof(Form1).GetField(field, Any).SetValue(Form, value);
        }

        public object Call(string method, params object[] args)
        {
            return typeof(Form1).GetMethod(method, Any).Invoke(Form, args);
        }

        /// <summary>
        /// Raises a control's protected On... method, as a user action would.
        /// </summary>
        public static void Raise(Control control, string onMethod, EventArgs e)
        {
            control.GetType().GetMethod(onMethod, Any, null, new[] { e.GetType() }, null).Invoke(control, new object[] { e });
        }

        public void Click(string button, params object[] answers)
        {
            Answer(answers);
            Button b = Get<Button>(button);
            Control page = b.Parent;
            while (!(page is TabPage)) page = page.Parent;
            Get<TabControl>("tabMain").SelectedTab = (TabPage)page;
            b.PerformClick();
            Pump(100);
        }

        public void Answer(params object[] list)
        {
            foreach (object a in list) answers.Enqueue(a);
        }

        public void Select(string combo, object item)
        {
            Get<ComboBox>(combo).SelectedItem = item;
            Pump(50);
        }

        /// <summary>
        /// Connects over USB to the supply's pty, or over GPIB address 7 reaching it.
        /// </summary>
        public void Connect(Supply supply, bool gpib = false)
        {
            if (gpib)
            {
                Environment.SetEnvironmentVariable("GPIB0_7", supply.Link);
                Get<RadioButton>("rbGPIB").Checked = true;
                Select("cmbAddress", "GPIB0-7");
            }
            else
            {
                Get<RadioButton>("rbUSB").Checked = true;
                Get<ComboBox>("cmbPort").Text = supply.Link;
            }
            Click("btnConnect");
        }

        /// <summary>
        /// Sends a command over the program's own connection, reading a reply when it ends in '?'.
        /// </summary>
        public string Query(string command)
        {
            string reply = (string)Call("ExecuteCommand", Get<object>("icom"), Get<object>("cc"), command.EndsWith("?"), command);
            Pump(20);
            return reply;
        }

        /// <summary>
        /// A new CSV file in the temp folder holding the lines (none: only its path).
        /// </summary>
        public static string Script(params string[] lines)
        {
            string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".csv");
            if (lines.Length > 0) File.WriteAllLines(path, lines);
            return path;
        }

        public static void Pump(int ms)
        {
            DateTime end = DateTime.Now.AddMilliseconds(ms);
            do
            {
                Application.DoEvents();
                Thread.Sleep(10);
            } while (DateTime.Now < end);
        }

        public static void WaitFor(Func<bool> condition, int seconds = 30)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            while (!condition() && DateTime.Now < end) Pump(50);
            Assert.True(condition(), "timed out waiting");
        }

        public string Log(string listBox = "lbxCmd")
        {
            return string.Join("\n", Get<ListBox>(listBox).Items.Cast<object>());
        }

        public static IEnumerable<Control> All(Control parent)
        {
            foreach (Control c in parent.Controls)
            {
                yield return c;
                foreach (Control d in All(c)) yield return d;
            }
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return All(form).OfType<T>().First(c => c.Name == name);
        }

        private void AnswerModal()
        {
            foreach (Form f in Application.OpenForms.Cast<Form>().Reverse().ToList())
            {
                if (f == Form || !f.Visible) continue;
                int ticks = seen.ContainsKey(f) ? seen[f] + 1 : 0;
                seen[f] = ticks;
                if (ticks < 2) return;
                object next = answers.Count > 0 ? answers.Peek() : null;
                List<Button> buttons = All(f).OfType<Button>().ToList();
                if (f.GetType().Name == "MessageBoxForm")
                {
                    Messages.Add((string)f.GetType().GetField("msgbox_text", Any).GetValue(f));
                    string text = next as string == "Yes" || next as string == "No" ? (string)answers.Dequeue() : buttons[0].Text;
                    buttons.First(b => b.Text == text).PerformClick();
                }
                else if (f.GetType().Name == "DialogForm")
                {
                    if (next is string path && path.StartsWith("/"))
                    {
                        answers.Dequeue();
                        All(f).OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                        buttons.First(b => b.Text == "Open" || b.Text == "Save").PerformClick();
                    }
                    else buttons.First(b => b.Text == "Cancel").PerformClick();
                }
                else if (next is Action<Form> edit)
                {
                    answers.Dequeue();
                    f.BeginInvoke(edit, f);
                }
                else f.Close();
                return;
            }
        }

        /// <summary>
        /// Closes the form and disposes the dialogs it left hidden, and its port search timer, here
        /// on the form's thread rather than in finalizers when the test host exits.
        /// </summary>
        public void Dispose()
        {
            timer.Stop();
            Get<System.Timers.Timer>("search_timer").Dispose();
            Form.Close();
            Form.Dispose();
            foreach (Form f in seen.Keys) f.Dispose();
            Pump(50);
        }
    }
}
