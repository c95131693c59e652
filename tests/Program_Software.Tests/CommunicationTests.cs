/*
 * Checks the connection side of Form1 through the App harness: the startup layout and folders, a
 * port list that follows serial devices as they appear and vanish, the bus radio buttons,
 * connecting to a Supply over USB or GPIB and disconnecting, the messages of failed connects,
 * typed commands, the device manager picture and tab marking. Each test builds its own App, and a
 * Supply where needed, in using blocks. That way the supply process is killed and the form and its
 * timers are disposed before the next test, and the harness assembly attribute makes the tests run
 * one at a time.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Xunit;

namespace Program_Software.Tests
{
    public class CommunicationTests
    {
        [Fact]
        public void Start_OpensThreeTabsTitledAfterTheExecutableWithTheirFolders()
        {
            using (App app = new App())
            {
                Assert.Equal(Path.GetFileNameWithoutExtension(Application.ExecutablePath), app.Form.Text);
                TabControl tabs = app.Get<TabControl>("tabMain");
                // The diamond marks the selected tab, which is the first one at startup.
                Assert.Equal(new[] { "◆ Communication Setting", "Program Setting", "Online Test" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                // These folders are expected beside the executable once the form has started.
                foreach (string dir in new[] { "ProgramSetting_Script", "OnlineTest_Script", "OnlineTest_Output" })
                    Assert.True(Directory.Exists(Path.Combine(Application.StartupPath, dir)));
                // Before any connection only btnConnect is enabled.
                Assert.False(app.Get<Button>("btnNew").Enabled);
                Assert.False(app.Get<Button>("btnOnlineTest").Enabled);
                Assert.True(app.Get<Button>("btnConnect").Enabled);
            }
        }

        [Fact]
        public void PortList_FollowsTheSerialPortsPresent()
        {
            // Next's upper bound is exclusive, so the suffix runs from 40 to 89. Supply then
            // creates its pty at this fixed /dev path instead of a temp one, and cmbPort can list
            // it.
            string link = "/dev/ttyUSB" + new Random().Next(40, 90);
            using (App app = new App())
            {
                ComboBox port = app.Get<ComboBox>("cmbPort");
                // The supply lives only inside this using. Its name must appear within 10 seconds
                // while it runs, and vanish within 10 seconds once Dispose has killed it.
                using (new Supply("DR1202", link))
                    App.WaitFor(() => port.Items.Contains(link), 10);
                App.WaitFor(() => !port.Items.Contains(link), 10);
                // At a 1000 ms rescan interval, each 10-second wait spans several scans.
                Assert.Equal(1000, app.Get<System.Timers.Timer>("search_timer").Interval);
            }
        }

        [Fact]
        public void Mode_EnablesTheControlsOfTheChosenBus()
        {
            using (App app = new App())
            {
                // The enabled states are asserted with no pumping, so the CheckedChanged handling
                // must run at once when Checked is set.
                app.Get<RadioButton>("rbGPIB").Checked = true;
                Assert.True(app.Get<ComboBox>("cmbAddress").Enabled);
                Assert.False(app.Get<ComboBox>("cmbPort").Enabled);
                app.Get<RadioButton>("rbUSB").Checked = true;
                Assert.False(app.Get<ComboBox>("cmbAddress").Enabled);
                Assert.True(app.Get<ComboBox>("cmbPort").Enabled);
            }
        }

        [Fact]
        public void ConnectOverUsb_NamesTheModelAndDisconnectResets()
        {
            // The Supply is built first, so its pty already answers when the form connects. The
            // usings dispose in reverse, closing the form before the supply is killed.
            using (Supply supply = new Supply("DR1202"))
            using (App app = new App())
            {
                string title = app.Form.Text;
                // Connect picks USB, types the pty path into cmbPort and clicks btnConnect.
                app.Connect(supply);
                // The model DR1202 from the *IDN? reply appears as "DR 1202" in the title.
                Assert.Equal(title + " - DR 1202", app.Form.Text);
                Assert.True(app.Get<Button>("btnNew").Enabled);
                Assert.True(app.Get<Button>("btnOnlineTest").Enabled);
                Assert.Equal("Disconnect", app.Get<Button>("btnConnect").Text);
                // The grid headers take the model's ranges, and Column6 is shown here but hidden
                // for the DR2004 below.
                Assert.Equal("V(35/70V)", app.Get<DataGridView>("dgvProgram").Columns["Column3"].HeaderText);
                Assert.Equal("I(3/1.5A)", app.Get<DataGridView>("dgvOnlineTest").Columns["Col5"].HeaderText);
                Assert.True(app.Get<DataGridView>("dgvProgram").Columns["Column6"].Visible);
                // Each log line names the link; "<--" marks a sent command and "-->" the reply.
                Assert.Contains(supply.Link + " <-- *IDN?", app.Log());
                Assert.Contains(supply.Link + " --> POWER SUPPLY,DR1202", app.Log());

                // The same button now disconnects, returning the title, buttons, icom and headers
                // to their unconnected state.
                app.Click("btnConnect");
                Assert.Equal(title, app.Form.Text);
                Assert.False(app.Get<Button>("btnNew").Enabled);
                Assert.Null(app.Get<object>("icom"));
                Assert.Equal("Volt1", app.Get<DataGridView>("dgvProgram").Columns["Column3"].HeaderText);
            }
        }

        [Fact]
        public void ConnectOverGpib_ReadsTheRangeOfAOneChannelModel()
        {
            using (Supply supply = new Supply("DR2004"))
            using (App app = new App())
            {
                // With gpib set, the GPIB0_7 variable points at the pty and address GPIB0-7 is
                // chosen, so the log names the link GPIB0#7.
                app.Connect(supply, gpib: true);
                Assert.EndsWith(" - DR 2004", app.Form.Text);
                // Selecting the Online Test tab and pumping lets its handlers run. The HIGH reply
                // to RANG? then leaves rbHigh checked.
                app.Get<TabControl>("tabMain").SelectedIndex = 2;
                App.Pump(50);
                Assert.True(app.Get<GroupBox>("gbxLevel").Visible);
                Assert.True(app.Get<RadioButton>("rbHigh").Checked);
                Assert.False(app.Get<DataGridView>("dgvProgram").Columns["Column6"].Visible);
                Assert.False(app.Get<DataGridView>("dgvOnlineTest").Columns["Col4"].Visible);
                Assert.Equal("V(100/200V)", app.Get<DataGridView>("dgvProgram").Columns["Column3"].HeaderText);
                Assert.Contains("GPIB0#7 <-- RANG?", app.Log());
                Assert.Contains("GPIB0#7 --> HIGH", app.Log());
            }
        }

        [Fact]
        public void ConnectFailures_ShowTheirMessageAndLeaveThePortClosed()
        {
            // The test covers three failures in turn: a path with no device, a GPIB address with
            // no mapping, and a supply whose model gets "This machine does not support.".
            using (Supply unknown = new Supply("XR9999"))
            using (App app = new App())
            {
                app.Get<ComboBox>("cmbPort").Text = "/nonexistent/ttyUSB0";
                app.Click("btnConnect");
                Assert.StartsWith("Open Communication Error: ", app.Messages.Last());

                // Clearing GPIB0_9 makes sure address 9 reaches nothing, whatever ran before.
                Environment.SetEnvironmentVariable("GPIB0_9", null);
                app.Get<RadioButton>("rbGPIB").Checked = true;
                app.Select("cmbAddress", "GPIB0-9");
                app.Click("btnConnect");
                Assert.Equal("Communication error.", app.Messages.Last());
                Assert.Null(app.Get<object>("icom"));

                app.Get<RadioButton>("rbUSB").Checked = true;
                app.Get<ComboBox>("cmbPort").Text = unknown.Link;
                app.Click("btnConnect");
                Assert.Equal("This machine does not support.", app.Messages.Last());
                Assert.Null(app.Get<object>("icom"));
                // After the failure the button still reads Connect and btnNew stays disabled.
                Assert.Equal("Connect", app.Get<Button>("btnConnect").Text);
                Assert.False(app.Get<Button>("btnNew").Enabled);
            }
        }

        [Fact]
        public void TypedCommand_SendsAndReadsTheReplyNewestFirst()
        {
            using (Supply supply = new Supply("DR1202"))
            using (App app = new App())
            {
                app.Connect(supply);
                app.Get<TextBox>("txtCmd").Text = "VSET1 3.5";
                app.Click("btnSend");
                app.Get<TextBox>("txtCmd").Text = "CHANNEL 1;VOLT?";
                app.Click("btnSend");
                ListBox log = app.Get<ListBox>("lbxCmd");
                // lbxCmd puts the newest entry at index 0, so the reply comes first and the first
                // command third. EndsWith skips each line's prefix.
                Assert.EndsWith(supply.Link + " --> 3.500", (string)log.Items[0]);
                Assert.EndsWith(supply.Link + " <-- CHANNEL 1;VOLT?", (string)log.Items[1]);
                Assert.EndsWith(supply.Link + " <-- VSET1 3.5", (string)log.Items[2]);
            }
        }

        [Fact]
        public void DeviceManagerPicture_StartsDevmgmtFromThePath()
        {
            // PATH is saved and restored at the end.
            string path = Environment.GetEnvironmentVariable("PATH");
            using (App app = new App())
            {
                PictureBox picture = app.Get<PictureBox>("picbDevice");
                Environment.SetEnvironmentVariable("PATH", "/nonexistent");
                // With PATH pointing at a missing folder, starting devmgmt fails inside OnClick.
                // Invoke wraps that failure in a TargetInvocationException, which ThrowsAny
                // accepts.
                Assert.ThrowsAny<Exception>(() => App.Raise(picture, "OnClick", EventArgs.Empty));
                // The stubs folder under Supply.Root goes first on PATH, where the click is
                // expected to find devmgmt and return without throwing.
                Environment.SetEnvironmentVariable("PATH", Supply.Root + "/stubs:" + path);
                App.Raise(picture, "OnClick", EventArgs.Empty);
                Environment.SetEnvironmentVariable("PATH", path);
            }
        }

        [Fact]
        public void Tabs_MarkTheSelectedTabAndStayWhileATestRuns()
        {
            using (Supply supply = new Supply("DR1202"))
            using (App app = new App())
            {
                app.Connect(supply);
                TabControl tabs = app.Get<TabControl>("tabMain");
                tabs.SelectedIndex = 2;
                App.Pump(50);
                Assert.Equal(new[] { "Communication Setting", "Program Setting", "◆ Online Test" }, tabs.TabPages.Cast<TabPage>().Select(t => t.Text));
                // While isOnlineRun is true, a switch back to tab 0 is undone, so the selection
                // stays on 2. The field is cleared again before disposal.
                app.Set("isOnlineRun", true);
                tabs.SelectedIndex = 0;
                App.Pump(50);
                Assert.Equal(2, tabs.SelectedIndex);
                app.Set("isOnlineRun", false);
            }
        }
    }
}
