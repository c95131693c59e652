/*
 * Runs a programmed voltage/current test on an instrument from a worker thread and records it,
 * plus the handlers that put the step list into edit mode. OnlineTestThread sends commands through
 * ExecuteCommand and walks onlineTestSettingList for the chosen number of loops. For each step it
 * sends the setting, then polls the outputs until the step time ends. Each reading goes to the log
 * box, the text boxes and the charts, and into a CSV buffer that is appended to disk after every
 * loop. It shares isStopOnlineTest, isOnlineRun and isEditOnlineTest with the UI, and every
 * control access is marshalled through Invoke. When the run ends or fails it turns the outputs
 * off, restores the instrument's averaging setting and re-enables the controls.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using System.Threading;
using System.IO;

namespace Program_Software
{
    public partial class Form1 : Form
    {
        #region online test
        /// <summary>
        /// Worker-thread body of a test run. Every UI access goes through Invoke, which blocks this
        /// thread until the UI thread has run the delegate, so a busy UI slows the sampling. A stop
        /// request is only seen at a few check points between readings and steps.
        /// </summary>
        void OnlineTestThread()
        {
            // Any exception not caught by the per-reading try blocks lands in the outer catch,
            // which turns the outputs off and restores the UI.
            try
            {
                bool isFirstStep = true;
                // Starting a run leaves edit mode, so the step list is not treated as being edited
                // while it is read.
                isEditOnlineTest = false;

                // The four channel lists are emptied so that a run starts with none of the
                // previous run's entries.
                CH1_Volt_List.Clear();
                CH1_Curr_List.Clear();
                CH2_Volt_List.Clear();
                CH2_Curr_List.Clear();

                //Range
                if (runProduct.Model == "DR2004" || runProduct.Model == "DR2005")
                {
                    // The range command depends on level: LOW sends RANG 0, HIGH sends RANG 1, and
                    // any other level value sends nothing.
                    if (level == "LOW") ExecuteCommand(icom, cc, false, "RANG 0");
                    else if (level == "HIGH") ExecuteCommand(icom, cc, false, "RANG 1");
                }

                // These hold the latest parsed readings. They start at 0, and a failed read leaves
                // the previous value in place.
                double tempV1 = 0, tempV2 = 0, tempC1 = 0, tempC2 = 0;
                // runStart is set again just before the loops begin, so the X axis does not
                // include the setup waits.
                DateTime runStart = DateTime.Now, stepStart = DateTime.Now, readTime = DateTime.Now;
                double elapsedSeconds = 0;
                uint loop = 0;
                // cmbLoop belongs to the UI thread, so its text is read inside Invoke. uint.Parse
                // throws on empty or non-numeric text, and the outer catch handles that.
                cmbLoop.Invoke(new MethodInvoker(delegate {
                    loop = uint.Parse(cmbLoop.Text);
                }));
                
                List<string> allSweepDataString = new List<string>();
                // The file name is the product name plus a yyyyMMdd_HHmmss timestamp, placed in
                // OnlineTest_Output under the startup folder.
                string path = System.Windows.Forms.Application.StartupPath + "\\OnlineTest_Output\\{0}_{1}.csv";
                path = string.Format(path, runProduct.Name, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                //Create File
                FileStream saveFileStream = new FileStream(path, FileMode.Create, FileAccess.Write);
                // FileMode.Create empties any file with the same name, and the file is closed
                // straight away so each later loop can open it in Append mode. If the folder does
                // not exist, the FileStream constructor throws and the outer catch takes over.
                saveFileStream.Close();

                // The instrument's current SYS:AVE value is kept in avgTime so that both the
                // normal end and the catch block can send it back. The run itself uses SYS:AVE 1.
                avgTime = ExecuteCommand(icom, cc, true, "SYS:AVE?");
                ExecuteCommand(icom, cc, false, "SYS:AVE 1");

                // Only channel counts 1 and 2 are handled. Any other value runs no steps, but the
                // code still restores averaging and logs PROCEDURE FINISHED.
                if (runProduct.Channel == 1)
                {
                    // The first step's setting is sent before the loops start. For the
                    // DR2004/DR2005 models it is only sent when it passes the same limit check
                    // that skips steps inside the loop.
                    ExecuteCommand(icom, cc, false, "OUT1 1");
                    //只賦值V1, C1
                    if (runProduct.Model == "DR2004" || runProduct.Model == "DR2005")
                    {
                        if (level == "HIGH")
                        {
                            // At HIGH level the limit is on current, checked against RealCurr2.
                            if (onlineTestSettingList[0].Curr1 <= runProduct.RealCurr2)
                            {
                                ExecuteCommand(icom, cc, false, "VSET1 " + onlineTestSettingList[0].Volt1 + 
                                    ";ISET1 " + onlineTestSettingList[0].Curr1);
                            }
                        }
                        else if (level == "LOW")
                        {
                            // At LOW level the limit is on voltage, checked against RealVolt1.
                            if (onlineTestSettingList[0].Volt1 <= runProduct.RealVolt1)
                            {
                                ExecuteCommand(icom, cc, false, "VSET1 " + onlineTestSettingList[0].Volt1 +
                                    ";ISET1 " + onlineTestSettingList[0].Curr1);
                            }
                        }
                    }
                    else
                    {
                        ExecuteCommand(icom, cc, false, "VSET1 " + onlineTestSettingList[0].Volt1 +
                            ";ISET1 " + onlineTestSettingList[0].Curr1);
                    }
                    // The output gets 2 s to settle on the first setting before the charts start.
                    Thread.Sleep(2000);
                    chartVoltCH1.Invoke(new MethodInvoker(delegate
                    {
                        // An origin point is added so that each chart line starts from (0, 0).
                        chartVoltCH1.Series[0].Points.AddXY(0.0, 0.0);
                        chartCurrCH1.Series[0].Points.AddXY(0.0, 0.0);
                    }));

                    runStart = DateTime.Now;
                    // A loop count of 0 skips every step, so nothing beyond the empty created file
                    // is written.
                    for (ulong j = 0; j < loop; j++)
                    {
                        // The CSV is written as blocks: Loop n, then for each step Step n,
                        // Setting, one setting row, Reading, the reading rows, and a blank line.
                        allSweepDataString.Add("Loop," + (j + 1));
                        AddOnlineTestLog("[Loop#" + (j + 1) + "]");
                        for (int i = 0; i < onlineTestSettingList.Count; i++)
                        {
                            if (isFirstStep)
                            {
                                isFirstStep = false;
                            }
                            //Self-Protection Function
                            if (runProduct.Model == "DR2004" || runProduct.Model == "DR2005")
                            {
                                // Self-protection: for the DR2004/DR2005 models, a step that
                                // exceeds the level's limit is skipped with continue. A skipped
                                // step gets no grid highlight, no CSV block and no log entry.
                                if (level == "HIGH")
                                {
                                    if (onlineTestSettingList[i].Curr1 > runProduct.RealCurr2)
                                    {
                                        continue;
                                    }
                                }
                                else if (level == "LOW")
                                {
                                    if (onlineTestSettingList[i].Volt1 > runProduct.RealVolt1)
                                    {
                                        continue;
                                    }
                                }
                            }
                            if (!isFirstStep)
                            {
                                // Each step that is not skipped sends its VSET1/ISET1 pair before
                                // timing starts.
                                ExecuteCommand(icom, cc, false, "VSET1 " + onlineTestSettingList[i].Volt1 +
                                    ";ISET1 " + onlineTestSettingList[i].Curr1);
                            }
                            // Selects the grid row for step i, which assumes the grid has at least
                            // as many rows as the list. On step 0 the grid also scrolls back to
                            // the top, so each new loop starts with the first row in view.
                            dgvOnlineTest.Invoke(new MethodInvoker(delegate
                            {
                                if (i == 0) dgvOnlineTest.FirstDisplayedScrollingRowIndex = 0;
                                dgvOnlineTest.CurrentCell = dgvOnlineTest.Rows[i].Cells[0];
                            }));
                            // stepStart is taken before the delayTime sleep, so that delay counts
                            // toward the step's RunSeconde. For example, with RunSeconde 1 and a
                            // 2000 ms delay the step still gets exactly one reading, because
                            // firstFlag forces it.
                            stepStart = DateTime.Now;
                            bool firstFlag = true;
                            // RunSeconde is in seconds and a tick is 100 ns, so 1.5 s becomes
                            // 15,000,000 ticks to compare with elapsed time since stepStart.
                            ulong stepTicks = (ulong)(onlineTestSettingList[i].RunSeconde * 10000000);
                            
                            allSweepDataString.Add("Step," + (i + 1));
                            AddOnlineTestLog("Step#" + (i + 1) + "\r\n");

                            allSweepDataString.Add("Setting");
                            AddOnlineTestLog("[Setting]");
                            allSweepDataString.Add("(" + DateTime.Now.ToString("HH:mm:ss.fff") + ")," 
                                + "CH1,="
                                + "," + onlineTestSettingList[i].Volt1 + ",V"
                                + "," + onlineTestSettingList[i].Curr1 + ",A");

                            // The log shows voltage with 3 decimals and current with 5. The CSV
                            // rows use the default double formatting instead.
                            AddOnlineTestLog("(" + DateTime.Now.ToString("HH:mm:ss.fff") + ") " +
                                onlineTestSettingList[i].Volt1.ToString("0.000") + "/" +
                                onlineTestSettingList[i].Curr1.ToString("0.00000"));

                            // Thread.Sleep takes milliseconds, so delayTime is a wait in ms
                            // between sending the setting and the first reading.
                            Thread.Sleep(delayTime);
                            allSweepDataString.Add("Reading");
                            AddOnlineTestLog("[Reading]");
                            // firstFlag makes the loop run at least once, so even a step with
                            // RunSeconde 0 records one reading.
                            while (firstFlag || ((ulong)(DateTime.Now - stepStart).Ticks <= stepTicks))
                            {
                                firstFlag = false;

                                try
                                {
                                    // If the query or the parse fails, the exception is dropped
                                    // and tempV1 keeps its last value. The row written below then
                                    // repeats the earlier reading, or 0 if no read has succeeded
                                    // yet.
                                    tempV1 = double.Parse(ExecuteCommand(icom, cc, true, "VOUT1?"));
                                }
                                catch (Exception e)
                                {
                                    e.ToString();
                                }
                                try
                                {
                                    tempC1 = double.Parse(ExecuteCommand(icom, cc, true, "IOUT1?"));
                                }
                                catch (Exception e)
                                {
                                    e.ToString();
                                }

                                readTime = DateTime.Now;
                                // Seconds since runStart, taken once before all loops, so the chart X
                                // axis keeps growing across loops instead of restarting;
                                // 25,000,000 ticks gives 2.5.
                                elapsedSeconds = (readTime - runStart).Ticks / 10000000.0;
                                // Reading row layout: (time),[seconds since run
                                // start],CH1,=,voltage,V,current,A.
                                allSweepDataString.Add("(" + readTime.ToString("HH:mm:ss.fff") + ")," +
                                    "[" + elapsedSeconds + "]" +
                                    ",CH1,=" +
                                    "," + tempV1 + ",V" +
                                    "," + tempC1 + ",A");
                                AddOnlineTestLog("(" + readTime.ToString("HH:mm:ss.fff") + ") " +
                                    tempV1.ToString("0.000") + "/" + tempC1.ToString("0.00000"));
                                
                                txtVoltCH1.Invoke(new MethodInvoker(delegate
                                {
                                    txtVoltCH1.Text = tempV1.ToString("0.000");
                                    txtCurrCH1.Text = tempC1.ToString("0.00000");
                                }));
                                chartVoltCH1.Invoke(new MethodInvoker(delegate
                                {
                                    // The X value is rounded to 0.1 s, so an elapsed time of 2.46
                                    // is plotted at 2.5.
                                    chartVoltCH1.Series[0].Points.AddXY(Math.Round(elapsedSeconds, 1), tempV1);
                                    chartCurrCH1.Series[0].Points.AddXY(Math.Round(elapsedSeconds, 1), tempC1);
                                }));

                                // The loop also exits here, after a reading and before the
                                // measTime sleep, once the step time is used up or a stop has been
                                // requested. A stop therefore takes effect within one reading
                                // cycle.
                                if ((ulong)(DateTime.Now - stepStart).Ticks >= stepTicks || isStopOnlineTest == true) break;
                                Thread.Sleep(measTime);
                            }
                            allSweepDataString.Add("");
                            AddOnlineTestLog("");

                            // A stop ends the step loop here. The loop-level check further down
                            // ends the outer loop only after the partial loop has been saved.
                            if (isStopOnlineTest == true) break;
                        }
                        allSweepDataString.Add("");
                        AddOnlineTestLog("");

                        //save every cycle
                        saveFileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                        StreamWriter writer = new StreamWriter(saveFileStream);
                        using (writer)
                        for (int i = 0; i < allSweepDataString.Count; i++)
                        {
                            writer.WriteLine(allSweepDataString[i]);
                        }
                        writer.Close();
                        saveFileStream.Close();
                        allSweepDataString.Clear();
                        
                        // Checked after saving, so the lines gathered in a stopped loop are still
                        // written out.
                        if (isStopOnlineTest == true) break;
                    }
                    // The text boxes show OFF before the output is switched off with OUT1 0.
                    txtVoltCH1.Invoke(new MethodInvoker(delegate
                    {
                        txtVoltCH1.Text = "OFF";
                        txtCurrCH1.Text = "OFF";
                    }));
                    ExecuteCommand(icom, cc, false, "OUT1 0");
                }
                else if (runProduct.Channel == 2)
                {
                    // With two channels both outputs are switched on together, and each channel is
                    // selected with a CHANNEL command before its VSET/ISET pair. This path has no
                    // model or level limit checks.
                    ExecuteCommand(icom, cc, false, "OUT:ALL 1");
                    //同時輸出
                    ExecuteCommand(icom, cc, false, "CHANNEL 1;VSET1 " + onlineTestSettingList[0].Volt1 
                        + ";ISET1 " + onlineTestSettingList[0].Curr1);
                    // A 200 ms gap separates the two channels' setting commands, and step changes
                    // use the same gap.
                    Thread.Sleep(200);
                    ExecuteCommand(icom, cc, false, "CHANNEL 2;VSET2 " + onlineTestSettingList[0].Volt2 
                        + ";ISET2 " + onlineTestSettingList[0].Curr2);
                    // As with one channel, 2 s is allowed to settle before the charts start and
                    // runStart is taken.
                    Thread.Sleep(2000);
                    chartVoltCH1.Invoke(new MethodInvoker(delegate
                    {
                        chartVoltCH1.Series[0].Points.AddXY(0.0, 0.0);
                        chartCurrCH1.Series[0].Points.AddXY(0.0, 0.0);
                        chartVoltCH2.Series[0].Points.AddXY(0.0, 0.0);
                        chartCurrCH2.Series[0].Points.AddXY(0.0, 0.0);
                    }));
                    
                    runStart = DateTime.Now;
                    for (ulong j = 0; j < loop; j++)
                    {
                        allSweepDataString.Add("Loop," + (j + 1));
                        AddOnlineTestLog("[Loop#" + (j + 1) + "]");
                        // The first step of the first loop was already sent before the loop, so it
                        // is not sent again. Every later step, including step 0 of later loops,
                        // sends both channels' settings again.
                        for (int i = 0; i < onlineTestSettingList.Count; i++)
                        {
                            //Loop時第一筆V1, C1已輸出
                            if (isFirstStep)
                            {
                                isFirstStep = false;
                            }
                            else
                            {
                                ExecuteCommand(icom, cc, false, "CHANNEL 1;VSET1 " + onlineTestSettingList[i].Volt1
                                 + ";ISET1 " + onlineTestSettingList[i].Curr1);
                                Thread.Sleep(200);
                                ExecuteCommand(icom, cc, false, "CHANNEL 2;VSET2 " + onlineTestSettingList[i].Volt2
                                    + ";ISET2 " + onlineTestSettingList[i].Curr2);
                            }
                            dgvOnlineTest.Invoke(new MethodInvoker(delegate
                            {
                                if (i == 0) dgvOnlineTest.FirstDisplayedScrollingRowIndex = 0;
                                dgvOnlineTest.CurrentCell = dgvOnlineTest.Rows[i].Cells[0];
                            }));
                            stepStart = DateTime.Now;
                            bool firstFlag = true;
                            ulong stepTicks = (ulong)(onlineTestSettingList[i].RunSeconde * 10000000);

                            allSweepDataString.Add("Step," + (i + 1));
                            AddOnlineTestLog("Step#" + (i + 1) + "\r\n");

                            allSweepDataString.Add("Setting");
                            AddOnlineTestLog("[Setting]");
                            // The row for both channels puts the CH2 fields after an empty column:
                            // CH1,=,V1,V,C1,A,,CH2,=,V2,V,C2,A.
                            allSweepDataString.Add("(" + DateTime.Now.ToString("HH:mm:ss.fff") + ")," +
                                "CH1,="
                                + "," + onlineTestSettingList[i].Volt1 + ",V"
                                + "," + onlineTestSettingList[i].Curr1 + ",A"
                                + ",,CH2,="
                                + "," + onlineTestSettingList[i].Volt2 + ",V"
                                + "," + onlineTestSettingList[i].Curr2 + ",A");

                            AddOnlineTestLog("(" + DateTime.Now.ToString("HH:mm:ss.fff") + ")" +
                                " CH1 = " +
                                onlineTestSettingList[i].Volt1.ToString("0.000") + "/" +
                                onlineTestSettingList[i].Curr1.ToString("0.00000") +
                                "; CH2 = " +
                                onlineTestSettingList[i].Volt2.ToString("0.000") + "/" +
                                onlineTestSettingList[i].Curr2.ToString("0.00000"));

                            Thread.Sleep(delayTime);
                            allSweepDataString.Add("Reading");
                            AddOnlineTestLog("[Reading]");
                            while (firstFlag || ((ulong)(DateTime.Now - stepStart).Ticks <= stepTicks))
                            {
                                firstFlag = false;

                                try
                                {
                                    // As with one channel, each of the four queries fails on its
                                    // own and keeps its previous value, so one bad reply does not
                                    // stop the other three from updating.
                                    tempV1 = double.Parse(ExecuteCommand(icom, cc, true, "VOUT1?"));
                                }
                                catch (Exception e)
                                {
                                    e.ToString();
                                }
                                try
                                {
                                    tempC1 = double.Parse(ExecuteCommand(icom, cc, true, "IOUT1?"));
                                }
                                catch (Exception e)
                                {
                                    e.ToString();
                                }
                                try
                                {
                                    tempV2 = double.Parse(ExecuteCommand(icom, cc, true, "VOUT2?"));
                                }
                                catch (Exception e)
                                {
                                    e.ToString();
                                }
                                try
                                {
                                    tempC2 = double.Parse(ExecuteCommand(icom, cc, true, "IOUT2?"));
                                }
                                catch (Exception e)
                                {
                                    e.ToString();
                                }

                                readTime = DateTime.Now;
                                // Seconds since runStart for both channels, so 25,000,000 ticks
                                // gives 2.5 on every chart.
                                elapsedSeconds = (readTime - runStart).Ticks / 10000000.0;
                                allSweepDataString.Add("(" + readTime.ToString("HH:mm:ss.fff") + ")," +
                                    "[" + elapsedSeconds + "]"
                                    + ",CH1,="
                                    + "," + tempV1 + ",V"
                                    + "," + tempC1 + ",A"
                                    + ",,CH2,="
                                    + "," + tempV2 + ",V"
                                    + "," + tempC2 + ",A");
                                AddOnlineTestLog("(" + readTime.ToString("HH:mm:ss.fff") + ")" +
                                    " CH1 = " +
                                    tempV1.ToString("0.000") + "/" + tempC1.ToString("0.00000") +
                                    "; CH2 = " +
                                    tempV2.ToString("0.000") + "/" + tempC2.ToString("0.00000"));

                                txtVoltCH1.Invoke(new MethodInvoker(delegate
                                {
                                    txtVoltCH1.Text = tempV1.ToString("0.000");
                                    txtCurrCH1.Text = tempC1.ToString("0.00000");
                                    txtVoltCH2.Text = tempV2.ToString("0.000");
                                    txtCurrCH2.Text = tempC2.ToString("0.00000");
                                }));
                                chartVoltCH1.Invoke(new MethodInvoker(delegate
                                {
                                    chartVoltCH1.Series[0].Points.AddXY(Math.Round(elapsedSeconds, 1), tempV1);
                                    chartCurrCH1.Series[0].Points.AddXY(Math.Round(elapsedSeconds, 1), tempC1);
                                    chartVoltCH2.Series[0].Points.AddXY(Math.Round(elapsedSeconds, 1), tempV2);
                                    chartCurrCH2.Series[0].Points.AddXY(Math.Round(elapsedSeconds, 1), tempC2);
                                }));

                                // Same exit rule as the single-channel loop: the step time is used
                                // up or a stop was requested.
                                if ((ulong)(DateTime.Now - stepStart).Ticks >= stepTicks || isStopOnlineTest == true) break;
                                Thread.Sleep(measTime);
                            }
                            allSweepDataString.Add("");
                            AddOnlineTestLog("");

                            if (isStopOnlineTest == true) break;
                        }
                        allSweepDataString.Add("");
                        AddOnlineTestLog("");

                        //每個Cycle存檔一次
                        saveFileStream = new FileStream(path, FileMode.Append, FileAccess.Write);
                        StreamWriter writer = new StreamWriter(saveFileStream);
                        using (writer)
                        for (int i = 0; i < allSweepDataString.Count; i++)
                        {
                            writer.WriteLine(allSweepDataString[i]);
                        }
                        writer.Close();
                        saveFileStream.Close();
                        allSweepDataString.Clear();

                        if (isStopOnlineTest == true) break;
                    }
                    txtVoltCH1.Invoke(new MethodInvoker(delegate
                    {
                        txtVoltCH1.Text = "OFF";
                        txtCurrCH1.Text = "OFF";
                        txtVoltCH2.Text = "OFF";
                        txtCurrCH2.Text = "OFF";
                    }));
                    // OUT:ALL 0 switches both outputs off together after the text boxes show OFF.
                    ExecuteCommand(icom, cc, false, "OUT:ALL 0");
                }
                // The averaging value read at the start is sent back on both the one-channel and
                // two-channel paths.
                ExecuteCommand(icom, cc, false, "SYS:AVE " + avgTime);
                // The final log line shows whether the run ended because a stop was requested or
                // because every loop was completed.
                if (isStopOnlineTest == true) AddOnlineTestLog("(USER BREAK)");
                else AddOnlineTestLog("(PROCEDURE FINISHED)");
                // The controls disabled for the run are enabled again on the UI thread.
                // isOnlineRun is cleared, and isStopOnlineTest is left true, so any new run
                // depends on code elsewhere resetting it.
                btnOnlineNew.Invoke(new MethodInvoker(delegate
                {
                    gbxLoop.Enabled = true;
                    gbxLevel.Enabled = true;
                    btnOnlineNew.Enabled = true;
                    btnOnlineEdit.Enabled = true;
                    btnOnlineLoad.Enabled = true;
                    btnOnlineSave.Enabled = true;
                    btnOnlineTest.Enabled = true;
                    isOnlineRun = false;
                    isStopOnlineTest = true;
                }));
                GC.Collect();
            }
            catch (Exception e)
            {
                // On any failure the same UI reset is done first. Then OUT:ALL 0 is sent whatever
                // the channel count, averaging is restored, and the exception text is shown.
                btnOnlineNew.Invoke(new MethodInvoker(delegate
                {
                    gbxLoop.Enabled = true;
                    gbxLevel.Enabled = true;
                    btnOnlineNew.Enabled = true;
                    btnOnlineEdit.Enabled = true;
                    btnOnlineLoad.Enabled = true;
                    btnOnlineSave.Enabled = true;
                    btnOnlineTest.Enabled = true;
                    isOnlineRun = false;
                    isStopOnlineTest = true;
                }));
                ExecuteCommand(icom, cc, false, "OUT:ALL 0");
                ExecuteCommand(icom, cc, false, "SYS:AVE " + avgTime);
                MessageBox.Show(string.Format("Function:OnlineTestThread ErrorMsg:{0}", e.ToString()));
            }
        }
        /// <summary>
        /// Appends one line to the log box on the UI thread, blocking the caller until it is done.
        /// An empty string adds a blank line, a string that is exactly \r\n adds nothing, and any
        /// other string gets \r\n added. So "Step#1\r\n" is followed by a blank line.
        /// </summary>
        void AddOnlineTestLog(string s)
        {
            txtLog.Invoke(new MethodInvoker(delegate
            {
                if (s == "\r\n")
                {
                }
                else
                {
                    txtLog.AppendText(s + "\r\n");
                }
                // Moving the selection start to the end of the text keeps the caret at the newest
                // line.
                txtLog.SelectionStart = txtLog.Text.Length;
            }));
        }
        
        /// <summary>
        /// Starts a new, empty step list. The user is asked to confirm only when steps already
        /// exist, and choosing No leaves the list unchanged.
        /// </summary>
        private void btnOnlineNew_Click(object sender, EventArgs e)
        {
            if (onlineTestSettingList.Count > 0)
            {
                if (MessageBox.Show("This action will be remove existing items.", "Warning",
                          MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return;
            }
            onlineTestSettingList.Clear();
            // The grid is refreshed from the now-empty list before edit mode is switched on.
            UpdateOnlineDataGridView();

            isEditOnlineTest = true;
            btnAddStep.Enabled = true;
            // The silver background and white rows are the visual cue for edit mode. Edit uses the
            // same colours.
            dgvOnlineTest.BackgroundColor = System.Drawing.Color.Silver;
            dgvOnlineTest.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
        }
        /// <summary>
        /// Enters edit mode on the current list. Adding steps is allowed only below 300 steps, so
        /// 299 steps keeps Add enabled and 300 disables it.
        /// </summary>
        private void btnOnlineEdit_Click(object sender, EventArgs e)
        {
            if (onlineTestSettingList.Count < 300) btnAddStep.Enabled = true;
            else btnAddStep.Enabled = false;
            
            isEditOnlineTest = true;
            dgvOnlineTest.BackgroundColor = System.Drawing.Color.Silver;
            dgvOnlineTest.RowsDefaultCellStyle.BackColor = System.Drawing.Color.White;
        }
        #endregion
    }
}
