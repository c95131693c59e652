/*
 * Drives the program-script editor through the App harness against a Supply instrument and checks
 * editor state, files, dialog messages and the instrument's replies. Each test gets its own App
 * connected to its own Supply, because xUnit builds a new class instance per test, and Dispose
 * closes both. Tests reach controls and fields by name through Get, Select and Click, and queue
 * dialog replies with Answer or with the last argument of Click. Programs is indexed from zero, so
 * Programs[1] is program 2. Program1 builds script files for the load tests, and Query both
 * prepares and checks the instrument's stored programs.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Xunit;

namespace Program_Software.Tests
{
    public class ProgramTests : IDisposable
    {
        private readonly Supply supply = new Supply("DR1202");
        private readonly App app = new App();

        public ProgramTests()
        {
            app.Connect(supply);
        }

        public void Dispose()
        {
            // The app is disposed before the supply it was connected to.
            app.Dispose();
            supply.Dispose();
        }

        private List<ProgramSetting> Programs
        {
            get { return app.Get<List<ProgramSetting>>("programSettingList"); }
        }

        private DataGridView Grid
        {
            get { return app.Get<DataGridView>("dgvProgram"); }
        }

        /// <summary>
        /// Selects a program, then sets its step count; the order matters because cmbStep applies
        /// to whichever program is selected.
        /// </summary>
        private void Steps(int program, int count)
        {
            app.Select("cmbProgram", program);
            app.Select("cmbStep", count);
        }

        /// <summary>
        /// A two-channel script of ten programs whose program 1 holds the given step rows.
        /// </summary>
        private static string Program1(params string[] rows)
        {
            List<string> lines = new List<string> { "PROG,1,TOTA," + rows.Length + ",REP,2,NEXT,3", "STEP,ON TIME,VOLT,SRV,CURR,VOLT2,SRV2,CURR2" };
            lines.AddRange(rows);
            // Programs 2 to 10 get empty blocks, so the file always holds ten PROG headers.
            for (int i = 2; i <= 10; i++) lines.AddRange(new[] { "", "PROG," + i + ",TOTA,0,REP,0,NEXT,0" });
            return App.Script(lines.ToArray());
        }

        [Fact]
        public void ProgramEditing_StepCountRepeatAndNextFollowTheGridAndChart()
        {
            app.Select("cmbProgram", 2);
            app.Get<TextBox>("txtRepeat").Text = "7";
            app.Select("cmbNext", 3);
            app.Select("cmbStep", 5);
            Assert.Equal(7, Programs[1].Repeat);
            Assert.Equal(3, Programs[1].NextIndex);
            Assert.Equal(5, Grid.Rows.Count);
            Series volts = app.Get<Chart>("programChart").Series[0];
            // With five steps the last chart point sits at X = 5 × 0.01 = 0.05, because 0.01 is
            // the on-time a new step gets (see the saved row "2,0.01,…" in SaveAs).
            Assert.Equal(7, volts.Points.Count);
            Assert.Equal(0.05, volts.Points.Last().XValue, 6);
            Assert.Equal("Used Steps = 5 / 150", app.Get<Label>("lbStepCount").Text);

            // A "Yes" is queued before the count is lowered from 5 to 2, and the steps are
            // dropped. StepPool shows that answering "No" keeps them.
            app.Answer("Yes");
            app.Select("cmbStep", 2);
            Assert.Equal(2, Programs[1].ValueList.Count);
            Assert.Equal(2, Grid.Rows.Count);
            Assert.Equal("Used Steps = 2 / 150", app.Get<Label>("lbStepCount").Text);
        }

        [Fact]
        public void StepEdit_DoubleClickOpensTheTwoChannelEditorAndRedraws()
        {
            Steps(1, 2);
            List<Form> editors = new List<Form>();
            // Three replies are queued for one double-click. 71.5 V is rejected for voltage, and
            // 35.1 V with 1.6 A is rejected for current. Only the third set is accepted.
            foreach (string[] values in new[] { new[] { "71.5", "1" }, new[] { "35.1", "1.6" }, new[] { "12.3456", "1.5" } })
                app.Answer(new Action<Form>(f =>
                {
                    editors.Add(f);
                    App.Find<TextBox>(f, "txtVolt1").Text = values[0];
                    App.Find<TextBox>(f, "txtCurr1").Text = values[1];
                    App.Find<TextBox>(f, "txtCurr2").Text = "0.75";
                    App.Find<Button>(f, "btnOK").PerformClick();
                }));
            // Column 2 of row 1 is step 2's channel-1 voltage cell, the same cell checked after
            // the edit.
            App.Raise(Grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(2, 1));
            Assert.IsType<EditProgram_CH2>(editors[0]);
            // The editor is shown three times and is the same form instance each time, so a
            // rejected entry reopens it rather than creating a new one.
            Assert.Equal(3, editors.Count(f => f == editors[0]));
            Assert.Equal(new[] { "The value of voltage is out of the range.", "The value of current is out of the range." }, app.Messages);
            // 12.3456 is stored as 12.345, so the digits beyond three decimals are dropped, not
            // rounded up to 12.346.
            Assert.Equal(12.345, Programs[0].ValueList[1].Volt1);
            Assert.Equal(0.75, Programs[0].ValueList[1].Curr2);
            Assert.Equal(12.345, Convert.ToDouble(Grid.Rows[1].Cells[2].Value));
            // Point index 2 belongs to step 2 in a two-step program, and its Y value follows the
            // edit.
            Assert.Equal(12.345, app.Get<Chart>("programChart").Series[0].Points[2].YValues[0]);
        }

        [Fact]
        public void New_AsksThenClearsEveryProgram()
        {
            Steps(1, 2);
            Steps(4, 3);
            // Programs 1 and 4 both hold steps before New, so the test can check that every
            // program is emptied, not just the selected one.
            app.Click("btnNew", "Yes");
            Assert.Equal("This action will be remove existing items.", app.Messages.Single());
            Assert.All(Programs, p => Assert.Empty(p.ValueList));
            Assert.Equal(10, Programs.Count);
            Assert.Equal(0, Grid.Rows.Count);
        }

        [Fact]
        public void SaveAs_WritesTenProgramBlocks()
        {
            // Program 2 comes from a loaded file and program 1 from editing, so the saved file
            // must carry both sources.
            app.Click("btnLoad", App.Script("PROG,2,TOTA,1,REP,4,NEXT,0", "1,0.5,5,7,1,0,0,0"));
            Steps(1, 2);
            app.Get<TextBox>("txtRepeat").Text = "3";
            // Script with no lines is used here only to obtain a path to save to.
            string path = App.Script();
            app.Click("btnSaveAs", path);
            string[] lines = File.ReadAllLines(path);
            Assert.Equal("PROG,1,TOTA,2,REP,3,NEXT,0", lines[0]);
            Assert.Equal("STEP,ON TIME,VOLT,SRV,CURR,VOLT2,SRV2,CURR2", lines[1]);
            // lines[3] is step 2 of program 1, which holds the defaults a new step gets.
            Assert.Equal("2,0.01,0,7,0.1,0,7,0.1", lines[3]);
            Assert.Equal(10, lines.Count(l => l.StartsWith("PROG,")));
            Assert.Contains("PROG,10,TOTA,0,REP,0,NEXT,0", lines);
            Assert.Contains("PROG,2,TOTA,1,REP,4,NEXT,0", lines);
            Assert.Equal("Save successful", app.Messages.Last());
        }

        [Fact]
        public void Load_ReadsTheScriptBackIntoTheEditor()
        {
            string path = Program1("1,0.5,12.3456,3.5,0.5,40,7,1.2", "2,1,5,7,2,0,0,0");
            app.Click("btnLoad", path);
            Assert.Empty(app.Messages);
            // Opening with FileShare.None only succeeds if the load has closed its handle on the
            // file.
            using (File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.None)) { }
            Assert.Equal(2, Programs[0].Repeat);
            Assert.Equal(3, Programs[0].NextIndex);
            Assert.Equal(12.345, Programs[0].ValueList[0].Volt1);
            Assert.Equal(1.2, Programs[0].ValueList[0].Curr2);
            Assert.Equal(2, Grid.Rows.Count);
            Assert.Equal("Used Steps = 2 / 150", app.Get<Label>("lbStepCount").Text);
        }

        [Fact]
        public void LoadChecks_RejectTheRowWithItsMessageAndReset()
        {
            // Each case is one step row paired with the message expected for it. A row with five
            // fields is a format error. The current cases show that the allowed current depends on
            // voltage: 3.1 A fails at 35 V, and 1.6 A fails at 35.1 V and on channel 2 at 50 V.
            string[][] cases =
            {
                new[] { "1,0.5,5,7,1", "This program script format is not correctly." },
                new[] { "1,0.001,5,7,1,0,0,0", "The value of time is out of the range at row 3." },
                new[] { "1,0.5,71.5,7,1,0,0,0", "The value of voltage is out of the range at row 3." },
                new[] { "1,0.5,5,7.5,1,0,0,0", "The value of SRV is out of the range at row 3." },
                new[] { "1,0.5,35,7,3.1,0,0,0", "The value of current is out of the range at row 3." },
                new[] { "1,0.5,35.1,7,1.6,0,0,0", "The value of current is out of the range at row 3." },
                new[] { "1,0.5,0,7,1,50,7,1.6", "The value of current is out of the range at row 3." },
            };
            foreach (string[] c in cases)
            {
                app.Click("btnLoad", Program1(c[0]));
                Assert.Equal(c[1], app.Messages.Last());
                Assert.Equal(10, Programs.Count);
                // After any rejected row all ten programs remain but every one is empty, so
                // nothing from a partly read file survives.
                Assert.All(Programs, p => Assert.Empty(p.ValueList));
            }
            // A non-numeric REP value in a header is reported as a format error rather than a
            // range error.
            app.Click("btnLoad", App.Script("PROG,1,TOTA,0,REP,x,NEXT,0"));
            Assert.Equal("This program script format is not correctly.", app.Messages.Last());
            Assert.Equal(10, Programs.Count);
            app.Messages.Clear();
            // This row passes: 3.06 A at 35 V on channel 1, and 1.5 A at 71.4 V on channel 2.
            app.Click("btnLoad", Program1("1,0.5,35,7,3.06,71.4,7,1.5"));
            Assert.Empty(app.Messages);
            Assert.Single(Programs[0].ValueList);
        }

        [Fact]
        public void StepPool_SharesOneHundredFiftyStepsAndKeepsStepsOnNo()
        {
            Steps(1, 100);
            app.Select("cmbProgram", 2);
            // The 150 steps are shared by all programs. With 100 used by program 1, program 2's
            // list stops at 150 − 100 = 50.
            Assert.Equal(50, app.Get<ComboBox>("cmbStep").Items.Cast<int>().Max());
            app.Select("cmbStep", 50);
            Assert.Equal("Used Steps = 150 / 150", app.Get<Label>("lbStepCount").Text);
            app.Select("cmbProgram", 1);
            // Program 1's list still reaches 100 while the pool is full, so a program's own steps
            // count toward what it may choose.
            Assert.Equal(100, app.Get<ComboBox>("cmbStep").Items.Cast<int>().Max());
            app.Answer("No");
            app.Select("cmbStep", 10);
            Assert.Equal(100, Programs[0].ValueList.Count);
        }

        [Fact]
        public void SendToMachine_StoresEachProgramWithItsSteps()
        {
            Steps(1, 2);
            app.Get<TextBox>("txtRepeat").Text = "3";
            Programs[0].ValueList[1].Volt1 = 12.5;
            Programs[0].ValueList[1].Curr2 = 0.25;
            app.Click("btnSendDut");
            // The second click while a send is running starts nothing new, which is why
            // PROG:CLE:ALL is logged once.
            app.Click("btnSendDut");
            App.WaitFor(() => app.Log("lbxProgram").Contains("Send program data to machine...ok"));
            Assert.Single(app.Log().Split('\n'), l => l.EndsWith("<-- PROG:CLE:ALL"));
            Assert.Contains("<-- PROG:SAV", app.Log());
            // "PROG 1" and "PROG:STEP 2" select what the following queries read. Voltage comes
            // back with three decimals, as "12.500".
            app.Query("PROG 1");
            Assert.Equal("2", app.Query("PROG:TOTA?"));
            Assert.Equal("3", app.Query("PROG:REP?"));
            app.Query("PROG:STEP 2");
            Assert.Equal("12.500", app.Query("PROG:STEP:VOLT?"));
            Assert.Equal("0.250", app.Query("PROG:STEP:CURR2?"));
            app.Query("PROG 2");
            Assert.Equal("0", app.Query("PROG:TOTA?"));
        }

        [Fact]
        public void ReadFromMachine_FillsTheEditor()
        {
            // This prepares program 3 on the instrument directly, with one step whose unset fields
            // keep the instrument's defaults.
            foreach (string c in new[] { "PROG:CLE:ALL", "PROG 3", "PROG:REP 4", "PROG:TOTA 1", "PROG:NEXT 5", "PROG:STEP 1", "PROG:STEP:VOLT 6.5", "PROG:STEP:ONT 1.5", "PROG:STEP:CURR2 0.3" })
                app.Query(c);
            app.Click("btnReadDut");
            app.Click("btnReadDut");
            App.WaitFor(() => app.Log("lbxProgram").Contains("Read program data from machine...ok"));
            // The repeated click starts one read only, so the read's first command appears once in
            // the log.
            Assert.Single(app.Log().Split('\n'), l => l.EndsWith("<-- PROG 1"));
            Assert.Equal(4, Programs[2].Repeat);
            Assert.Equal(5, Programs[2].NextIndex);
            Assert.Equal(6.5, Programs[2].ValueList.Single().Volt1);
            Assert.Equal(1.5, Programs[2].ValueList.Single().OnTime);
            Assert.Equal(0.3, Programs[2].ValueList.Single().Curr2);
            app.Select("cmbProgram", 3);
            Assert.Equal(1, Grid.Rows.Count);
            Assert.Equal("Used Steps = 1 / 150", app.Get<Label>("lbStepCount").Text);

            // With the supply gone the read must fail, and the earlier program 3 data is kept
            // instead of being cleared.
            supply.Dispose();
            app.Click("btnReadDut", "Yes");
            App.WaitFor(() => app.Log("lbxProgram").Contains("Read program data from machine...fail"));
            App.WaitFor(() => app.Messages.Contains("Read failure, please try again."));
            Assert.Equal(10, Programs.Count);
            Assert.Equal(6.5, Programs[2].ValueList.Single().Volt1);
        }

        [Fact]
        public void RunAndStop_PollTheMachineUntilTheProgramEnds()
        {
            // Program 2 is set to finish after a 0.5 s step. Program 3 has a 60 s step, so it is
            // still running when Stop is pressed.
            foreach (string c in new[] { "PROG 2", "PROG:REP 1", "PROG:TOTA 1", "PROG:STEP 1", "PROG:STEP:ONT 0.5", "PROG 3", "PROG:TOTA 1", "PROG:STEP 1", "PROG:STEP:ONT 60" })
                app.Query(c);
            app.Select("cmbSelectProgram", 2);
            app.Click("btnProgramRun");
            Assert.Contains("Run program(2) with the machine ...", app.Log("lbxProgram"));
            Assert.False(app.Get<Button>("btnProgramRun").Enabled);
            // Run is re-enabled when polling finds that the program has ended, and the log then
            // shows the stop line.
            App.WaitFor(() => app.Get<Button>("btnProgramRun").Enabled, 10);
            Assert.Contains("Stop running program with the machine ...", app.Log("lbxProgram"));

            app.Select("cmbSelectProgram", 3);
            app.Click("btnProgramRun");
            App.Pump(500);
            Assert.False(app.Get<Button>("btnProgramRun").Enabled);
            app.Click("btnProgramStop");
            // Stop re-enables Run at once, sends PROG:RUN OFF, and the instrument's OFF reply is
            // logged later.
            Assert.True(app.Get<Button>("btnProgramRun").Enabled);
            Assert.Contains("<-- PROG:RUN OFF", app.Log());
            App.WaitFor(() => app.Log().Contains("--> OFF"), 10);
        }
    }
}
