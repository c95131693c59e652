/*
 * Drives the Online Test tab of Form1 against a Supply: the step list and its editor dialogs,
 * loading and saving step scripts and their range checks, the delay, measure, repeat and loop
 * fields and their clamps, the range radio buttons, and full runs that log, chart and write a CSV
 * under OnlineTest_Output. Steps are read and added through the onlineTestSettingList field. A run
 * starts with a click on btnOnlineTest and is awaited by polling isOnlineRun. The App timer
 * answers the dialogs that handlers open from the queue filled by Click or Answer, so each answer
 * must be queued before the click that opens its window.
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
    public class OnlineTests
    {
        private static List<OnlineTestSetting> Steps(App app)
        {
            // This is the form's own list, so changes made through it are seen by the form.
            return app.Get<List<OnlineTestSetting>>("onlineTestSettingList");
        }

        /// <summary>
        /// Steps go straight into the form's list without the editor dialog, and
        /// UpdateOnlineDataGridView then makes the grid show them.
        /// </summary>
        private static void SetSteps(App app, params OnlineTestSetting[] steps)
        {
            Steps(app).AddRange(steps);
            app.Call("UpdateOnlineDataGridView");
        }

        /// <summary>
        /// nameValues alternates control names and texts, so it must hold pairs; ("txtVolt1", "9")
        /// sets txtVolt1 to 9. OK is then clicked. The harness runs the result on the editor form
        /// through BeginInvoke.
        /// </summary>
        private static Action<Form> Edit(params string[] nameValues)
        {
            return f =>
            {
                for (int i = 0; i < nameValues.Length; i += 2) App.Find<Control>(f, nameValues[i]).Text = nameValues[i + 1];
                App.Find<Button>(f, "btnOK").PerformClick();
            };
        }

        /// <summary>
        /// Runs the online test and waits until it has ended; returns the log.
        /// </summary>
        private static string Run(App app)
        {
            app.Click("btnOnlineTest");
            // Runs here use short steps, and the wait gives up after 60 seconds.
            App.WaitFor(() => !app.Get<bool>("isOnlineRun"), 60);
            return app.Get<TextBox>("txtLog").Text;
        }

        private static string[] Output(string name, DateTime since)
        {
            // Only files named after the model and written from one second before since onward
            // count. The latest of them is taken, and Last throws if there is none.
            string file = Directory.GetFiles(Path.Combine(Application.StartupPath, "OnlineTest_Output"), name + "_*.csv")
                .Where(f => File.GetLastWriteTime(f) >= since.AddSeconds(-1)).OrderBy(File.GetLastWriteTime).Last();
            string[] lines = File.ReadAllLines(file);
            // Deleting the file keeps a later lookup, in this test or another, from finding it
            // again.
            File.Delete(file);
            return lines;
        }

        [Fact]
        public void StepList_AddsEditsAndDeletesSteps()
        {
            using (Supply supply = new Supply("DR1202"))
            using (App app = new App())
            {
                app.Connect(supply);
                // Starting a new list enables btnAddStep.
                app.Click("btnOnlineNew");
                Assert.True(app.Get<Button>("btnAddStep").Enabled);
                // Each Click queues an Edit that fills the editor opened by btnAddStep. The empty
                // Edit accepts the editor's defaults.
                app.Click("btnAddStep", Edit("txtTime", "2", "cmbUnit", "min", "txtVolt1", "5", "txtCurr1", "0.2", "txtVolt2", "40", "txtCurr2", "1"));
                app.Click("btnAddStep", Edit());
                DataGridView grid = app.Get<DataGridView>("dgvOnlineTest");
                Assert.Equal(2, grid.Rows.Count);
                // The period shows the value joined to its unit, so 2 and min give 2min.
                Assert.Equal("2min", grid.Rows[0].Cells[2].Value);
                Assert.Equal(40.0, Steps(app)[0].Volt2);

                Form editor = null;
                // The answer captures the editor so its type can be checked; a double-click on
                // column 3 of row 1 opens that step's editor.
                app.Answer(new Action<Form>(f => { editor = f; Edit("txtVolt1", "9")(f); }));
                App.Raise(grid, "OnCellDoubleClick", new DataGridViewCellEventArgs(3, 1));
                Assert.IsType<EditOnline_CH2>(editor);
                Assert.Equal(9.0, Steps(app)[1].Volt1);

                // A click on column 0 of row 0 deletes that step. The remaining step is renumbered
                // to 1 and keeps its edited voltage.
                App.Raise(grid, "OnCellClick", new DataGridViewCellEventArgs(0, 0));
                Assert.Equal(1, grid.Rows.Count);
                Assert.Equal(1, Steps(app).Single().Index);
                Assert.Equal(9.0, Steps(app).Single().Volt1);
            }
        }

        [Fact]
        public void SaveAndLoad_RoundTripTheOnlineScript()
        {
            using (Supply supply = new Supply("DR1202"))
            using (App app = new App())
            {
                app.Connect(supply);
                // The queued script path fills the open dialog. The expected values show time cut
                // to one decimal, volts to three and amps to four: 2.25min gives 2.2min, 1.2345
                // gives 1.234 and 0.12345 gives 0.1234.
                app.Click("btnOnlineLoad", App.Script("Step,Period,V,I,V2,I2", "001,5sec,5,0.5,40,1", "002,2.25min,1.2345,0.12345,0,0", "003,1hr,0,0,0,0"));
                Assert.Equal(new[] { "5sec", "2.2min", "1hr" }, Steps(app).Select(s => s.TimeIntegrate));
                Assert.Equal(1.234, Steps(app)[1].Volt1);
                Assert.Equal(0.1234, Steps(app)[1].Curr1);
                Assert.Equal(3, app.Get<DataGridView>("dgvOnlineTest").Rows.Count);

                // With no lines, Script only returns a fresh path, so the save dialog gets a file
                // that does not exist yet.
                string path = App.Script();
                app.Click("btnOnlineSave", path);
                Assert.Equal("Save successful", app.Messages.Last());
                Assert.Equal(new[] { "Step,Period,V(35/70V),I(3/1.5A),V(35/70V),I(3/1.5A)", "001,5sec,5,0.5,40,1", "002,2.2min,1.234,0.1234,0,0", "003,1hr,0,0,0,0" }, File.ReadAllLines(path));
            }
        }

        [Fact]
        public void LoadChecks_RejectTheScriptWithItsMessage()
        {
            using (Supply supply = new Supply("DR1202"))
            using (App app = new App())
            {
                app.Connect(supply);
                // Each case holds a header, one data row and the expected message, with the header
                // counted as row 1. The rejected rows use the unit spelling 5s, times 0.09 sec and
                // 20001 min, 71.5 V, non-numeric x, and the pairs 35 V/3.1 A, 35.1 V/1.6 A and 50
                // V/1.6 A on channel 2.
                string[][] cases =
                {
                    new[] { "Step,Period,V,I", "001,5sec,5,0.5", "This online test script format is not correct." },
                    new[] { "Step,Period,V,I,V2,I2", "001,5s,5,0.5,0,0", "The value of time is out of the range at row 2." },
                    new[] { "Step,Period,V,I,V2,I2", "001,0.09sec,5,0.5,0,0", "The value of time is out of the range at row 2." },
                    new[] { "Step,Period,V,I,V2,I2", "001,20001min,5,0.5,0,0", "The value of time is out of the range at row 2." },
                    new[] { "Step,Period,V,I,V2,I2", "001,5sec,71.5,0.5,0,0", "The value of voltage is out of the range at row 2." },
                    new[] { "Step,Period,V,I,V2,I2", "001,5sec,35,3.1,0,0", "The value of current is out of the range at row 2." },
                    new[] { "Step,Period,V,I,V2,I2", "001,5sec,35.1,1.6,0,0", "The value of current is out of the range at row 2." },
                    new[] { "Step,Period,V,I,V2,I2", "001,5sec,0,0,50,1.6", "The value of current is out of the range at row 2." },
                    new[] { "Step,Period,V,I,V2,I2", "001,5sec,x,0.5,0,0", "This online test script format is not correct." },
                };
                foreach (string[] c in cases)
                {
                    app.Click("btnOnlineLoad", App.Script(c[0], c[1]));
                    Assert.Equal(c[2], app.Messages.Last());
                    // Each rejected load leaves the step list empty.
                    Assert.Empty(Steps(app));
                }

                List<string> lines = new List<string> { "Step,Period,V,I,V2,I2" };
                // All 301 rows hold values the checks accept. Loading stops at 300 with a message,
                // and the full list disables btnAddStep.
                for (int i = 1; i <= 301; i++) lines.Add(i + ",1sec,35,3.06,71.4,1.5");
                app.Click("btnOnlineLoad", App.Script(lines.ToArray()));
                Assert.Equal("The maximum of online test items is 300.", app.Messages.Last());
                Assert.Equal(300, Steps(app).Count);
                Assert.False(app.Get<Button>("btnAddStep").Enabled);
            }
        }

        [Fact]
        public void Timing_UpButtonsApplyDelayAndMeasureAndLoopFollowsItsCheckBox()
        {
            using (Supply supply = new Supply("DR1202"))
            using (App app = new App())
            {
                app.Connect(supply);
                // Typed times take effect only through the Up buttons, which copy them to
                // delayTime or measTime and to the run labels.
                app.Get<TextBox>("txtDelayTime").Text = "1000";
                app.Click("btnUpDelay");
                Assert.Equal(1000, app.Get<int>("delayTime"));
                Assert.Equal("1000", app.Get<Label>("lbRunDelayTime").Text);
                app.Get<TextBox>("txtMeasTime").Text = "250";
                app.Click("btnUpMeas");
                Assert.Equal(250, app.Get<int>("measTime"));
                Assert.Equal("250", app.Get<Label>("lbRunMeasTime").Text);
                // cmbLoop is enabled only while ckbEnable is checked.
                Assert.False(app.Get<ComboBox>("cmbLoop").Enabled);
                app.Get<CheckBox>("ckbEnable").Checked = true;
                Assert.True(app.Get<ComboBox>("cmbLoop").Enabled);
            }
        }

        [Fact]
        public void Clamps_HoldRepeatDelayMeasureAndLoopInRange()
        {
            using (Supply supply = new Supply("DR1202"))
            using (App app = new App())
            {
                app.Connect(supply);
                TextBox repeat = app.Get<TextBox>("txtRepeat");
                // The box clamps as soon as Text is set: 6000 becomes 5000, which is also stored
                // as the first program setting's Repeat. Negative and non-numeric text both become
                // 0.
                repeat.Text = "6000";
                Assert.Equal("5000", repeat.Text);
                Assert.Equal(5000, app.Get<List<ProgramSetting>>("programSettingList")[0].Repeat);
                repeat.Text = "-3";
                Assert.Equal("0", repeat.Text);
                repeat.Text = "abc";
                Assert.Equal("0", repeat.Text);

                // The delay box lowers 5000 to 3000 while typed, but 100 is raised to 400 only
                // when applied with btnUpDelay.
                app.Get<TextBox>("txtDelayTime").Text = "5000";
                Assert.Equal("3000", app.Get<TextBox>("txtDelayTime").Text);
                app.Get<TextBox>("txtDelayTime").Text = "100";
                app.Click("btnUpDelay");
                Assert.Equal(400, app.Get<int>("delayTime"));
                // The measure box lowers 2000000 to 1800000.
                app.Get<TextBox>("txtMeasTime").Text = "2000000";
                Assert.Equal("1800000", app.Get<TextBox>("txtMeasTime").Text);

                ComboBox loop = app.Get<ComboBox>("cmbLoop");
                foreach (string bad in new[] { "0", "x" })
                {
                    loop.Text = bad;
                    // Setting Text in code does not raise TextUpdate, so OnTextUpdate is raised by
                    // hand. Both 0 and x reset the loop count to 1.
                    App.Raise(loop, "OnTextUpdate", EventArgs.Empty);
                    Assert.Equal("1", loop.Text);
                }
            }
        }

        [Fact]
        public void Range_HighAndLowSendTheirRangeCommand()
        {
            using (Supply supply = new Supply("DR2004"))
            using (App app = new App())
            {
                app.Connect(supply);
                // Each radio button sends its range at once. Query reads it back over the
                // program's own connection.
                app.Get<RadioButton>("rbLow").Checked = true;
                Assert.Equal("LOW", app.Query("RANG?"));
                app.Get<RadioButton>("rbHigh").Checked = true;
                Assert.Equal("HIGH", app.Query("RANG?"));
            }
        }

        [Fact]
        public void Run_StepsBothChannelsLogsChartsAndSavesEachLoop()
        {
            using (Supply supply = new Supply("DR1202"))
            using (App app = new App())
            {
                app.Connect(supply);
                // A single 0.3-second step sets both channels.
                SetSteps(app, new OnlineTestSetting { TimeValue = 0.3, TimeUnit = "sec", Volt1 = 5, Curr1 = 1, Volt2 = 12, Curr2 = 2 });
                app.Get<CheckBox>("ckbEnable").Checked = true;
                // Looping with a count of 2 repeats the list, which adds the [Loop#2] entry to the
                // log.
                app.Get<ComboBox>("cmbLoop").Text = "2";
                DateTime start = DateTime.Now;
                string log = Run(app);
                // The logged readings differ from the set currents: 1 A and 2 A come back as 0.5
                // and 1.2.
                Assert.Contains("CH1 = 5.000/0.50000; CH2 = 12.000/1.20000", log);
                Assert.Contains("[Loop#2]", log);
                Assert.EndsWith("(PROCEDURE FINISHED)\r\n", log);
                Assert.Equal(5.0, app.Get<Chart>("chartVoltCH1").Series[0].Points.Last().YValues[0]);
                Assert.Equal(1.2, app.Get<Chart>("chartCurrCH2").Series[0].Points.Last().YValues[0]);
                // After the run, channel 2's box reads OFF.
                Assert.Equal("OFF", app.Get<TextBox>("txtVoltCH2").Text);
                // The CSV opens with Loop,1, also holds Loop,2, and its reading lines contain a
                // bracket.
                string[] csv = Output("DR 1202", start);
                Assert.Equal("Loop,1", csv[0]);
                Assert.Contains("Loop,2", csv);
                Assert.Contains(csv, l => l.EndsWith(",CH1,=,5,V,0.5,A,,CH2,=,12,V,1.2,A") && l.Contains("["));
                // Afterwards the supply reports averaging 4 and zero output on channel 2. The log
                // shows SYS:AVE 1 was sent during the run.
                Assert.Equal("4", app.Query("SYS:AVE?"));
                Assert.Equal("0.000", app.Query("VOUT2?"));
                Assert.Contains("<-- SYS:AVE 1", app.Log());
            }
        }

        [Fact]
        public void RangeProtection_SkipsStepsOutsideTheChosenRange()
        {
            using (Supply supply = new Supply("DR2004"))
            using (App app = new App())
            {
                app.Connect(supply);
                // Step 1 asks for 150 V and step 2 for 1.5 A at 50 V.
                SetSteps(app, new OnlineTestSetting { TimeValue = 0.1, TimeUnit = "sec", Volt1 = 150, Curr1 = 0.5 },
                    new OnlineTestSetting { TimeValue = 0.1, TimeUnit = "sec", Volt1 = 50, Curr1 = 1.5 });
                DateTime start = DateTime.Now;
                app.Get<RadioButton>("rbLow").Checked = true;
                // On the low range only step 2 runs, and RANG 0 is sent.
                string log = Run(app);
                Assert.DoesNotContain("Step#1", log);
                Assert.Contains("Step#2", log);
                Assert.Contains("<-- RANG 0", app.Log());
                // Output deletes this run's CSV, so the lookup after the second run cannot pick
                // it.
                Output("DR 2004", start);

                start = DateTime.Now;
                app.Get<RadioButton>("rbHigh").Checked = true;
                // On the high range only step 1 runs, and RANG 1 is sent.
                log = Run(app);
                Assert.Contains("Step#1", log);
                Assert.DoesNotContain("Step#2", log);
                Assert.Contains("<-- RANG 1", app.Log());
                Output("DR 2004", start);
            }
        }

        [Fact]
        public void Stop_EndsAfterTheCurrentReadingAndSavesThePartialLoop()
        {
            using (Supply supply = new Supply("DR1001"))
            using (App app = new App())
            {
                app.Connect(supply);
                // A 60-second step leaves time to stop once the first [Reading] entry appears.
                SetSteps(app, new OnlineTestSetting { TimeValue = 60, TimeUnit = "sec", Volt1 = 3, Curr1 = 1 });
                DateTime start = DateTime.Now;
                app.Click("btnOnlineTest");
                App.WaitFor(() => app.Get<TextBox>("txtLog").Text.Contains("[Reading]"));
                app.Click("btnOnlineStop");
                // The stop must end the run within 5 seconds and log USER BREAK.
                App.WaitFor(() => !app.Get<bool>("isOnlineRun"), 5);
                Assert.EndsWith("(USER BREAK)\r\n", app.Get<TextBox>("txtLog").Text);
                Assert.Equal("OFF", app.Get<TextBox>("txtVoltCH1").Text);
                string[] csv = Output("DR 1001", start);
                // The partial CSV starts with Loop,1, Step,1 and Setting, and holds the channel 1
                // reading of 3 V and 0.3 A.
                Assert.Equal(new[] { "Loop,1", "Step,1", "Setting" }, csv.Take(3));
                Assert.Contains(csv, l => l.EndsWith(",CH1,=,3,V,0.3,A"));
                // After the break, channel 1's output reads zero.
                Assert.Equal("0.000", app.Query("VOUT1?"));
            }
        }
    }
}
