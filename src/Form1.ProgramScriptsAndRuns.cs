/*
 * Manages step programs for the connected machine and starts its online tests. Programs are held
 * in programSettingList, a shared list of ten ProgramSetting entries. A CSV load fills the list
 * and Save As writes it back out. Background threads send the list to the machine with
 * ExecuteCommand or replace it with what the machine reports, and they update the form only
 * through Invoke or BeginInvoke. Send, Read and Run disable one another while a transfer or run is
 * in progress. isProgramRun is shared by the run button, the status-polling thread and the stop
 * button, so only one of them logs the end of a run and re-enables the buttons.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;

namespace Program_Software
{
    public partial class Form1 : Form
    {
        #region "Program Function"

        /// <summary>
        /// Loads a program script CSV into programSettingList, checking each step row against the
        /// product's column count and value limits before adding it.
        /// </summary>
        private void btnLoad_Click(object sender, EventArgs e)
        {
            #region "Check Modify"

            // Asks for confirmation only when at least one program has steps; a total step count
            // of zero loads without a prompt.
            if (programSettingList.Sum(t => t.ValueList.Count) > 0)
                if (MessageBox.Show("This action will be remove existing items.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;

            #endregion

            OpenFileDialog ofd = new OpenFileDialog();
            ofd.Filter = "ProgramScript(*.csv)|*.csv";
            ofd.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\ProgramSetting_Script";
            if (ofd.ShowDialog() == DialogResult.OK)
            {
                // The list is reset to ten empty programs before the first line is parsed, and
                // each PROG block replaces the program of its index, so a file with fewer blocks
                // leaves the others empty. A format or range failure leaves it partly filled, so
                // every failure path calls InitializeProgramSetting to reset it.
                InitializeProgramSetting();

                // The reader is disposed by the using block below, including on every early return
                // from a failed row.
                Stream inStream = ofd.OpenFile();
                StreamReader sr = new StreamReader(inStream);
                string stRead = string.Empty;

                string[] splitStr = null;

                ProgramSetting programSetting = new ProgramSetting();
                // The one-based line number of the file, counting PROG lines, the header and blank
                // lines, so range messages point at the actual row in the file.
                int count = 0;
                using (sr)
                while ((stRead = sr.ReadLine()) != null)
                {
                    count++;
                    try
                    {
                        splitStr = stRead.Split(',');
                        // A PROG line is laid out as written by Save As,
                        // PROG,index,TOTA,count,REP,repeat,NEXT,next, so index, repeat and next
                        // index sit in fields 1, 5 and 7.
                        if (splitStr[0] == "PROG")
                        {
                            try
                            {
                                programSetting = new ProgramSetting();
                                programSetting.ValueList = new List<ProgramValue>();
                                programSetting.Index = int.Parse(splitStr[1]);
                                programSetting.Repeat = int.Parse(splitStr[5]);
                                programSetting.NextIndex = int.Parse(splitStr[7]);
                                // The index is one-based. A value outside the list's range throws
                                // and is reported as a format error by the catch below. A repeated
                                // index replaces the earlier block.
                                programSettingList[programSetting.Index - 1] = programSetting;
                            }
                            catch (Exception ex)
                            {
                                ex.ToString();
                                MessageBox.Show("This program script format is not correctly.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                InitializeProgramSetting();
                                return;
                            }
                        }
                        else
                        {
                            // The STEP header and lines that are empty after trimming are skipped,
                            // so the blank separator lines written by Save As are ignored.
                            if (splitStr[0] != "STEP" && splitStr[0].Trim() != "")
                            {
                                // A single-channel row needs exactly five fields, or more with an
                                // empty sixth. For example "1,5,12,0.5,3," passes and
                                // "1,5,12,0.5,3,9" is rejected.
                                if (runProduct.Channel == 1)
                                {
                                    if (splitStr.Length > 5)
                                    {
                                        if (splitStr[5] != "")
                                        {
                                            MessageBox.Show("This program script format is not correctly.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }
                                    }
                                    else
                                        if (splitStr.Length != 5)
                                        {
                                            MessageBox.Show("This program script format is not correctly.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }
                                }
                                else
                                    if (runProduct.Channel == 2)
                                        if (splitStr.Length != 8)
                                        {
                                            MessageBox.Show("This program script format is not correctly.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }

                                // Columns are step, on time, volt, SRV, current, then volt2, SRV2
                                // and current2. A two-channel row must have exactly eight fields,
                                // and channel values other than 1 or 2 get no field-count check.
                                double ontime = double.Parse(splitStr[1]);
                                double volt1 = double.Parse(splitStr[2]);
                                double curr1 = double.Parse(splitStr[4]);
                                double srv1 = double.Parse(splitStr[3]);
                                double volt2 = 0;
                                double curr2 = 0;
                                double srv2 = 0;
                                if (runProduct.Channel == 2)
                                {
                                    volt2 = double.Parse(splitStr[5]);
                                    curr2 = double.Parse(splitStr[7]);
                                    srv2 = double.Parse(splitStr[6]);
                                }

                                // With SpecVolt2 at zero the product has one range: voltage is
                                // capped by RealVolt1 and current by RealCurr1.
                                if (runProduct.SpecVolt2 == 0)
                                {
                                    // On time must lie between 0.01 and 20000 inclusive.
                                    if (ontime > 20000 || ontime < 0.01)
                                    {
                                        MessageBox.Show(string.Format("The value of time is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        InitializeProgramSetting();
                                        return;
                                    }
                                    if (volt1 > runProduct.RealVolt1 || volt1 < 0)
                                    {
                                        MessageBox.Show(string.Format("The value of voltage is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        InitializeProgramSetting();
                                        return;
                                    }
                                    if (srv1 > runProduct.Slewrate || srv1 < 0)
                                    {
                                        MessageBox.Show(string.Format("The value of SRV is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        InitializeProgramSetting();
                                        return;
                                    }
                                    if (curr1 > runProduct.RealCurr1 || curr1 < 0)
                                    {
                                        MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        InitializeProgramSetting();
                                        return;
                                    }

                                    // The second output is checked against the same limits as the
                                    // first.
                                    if (runProduct.Channel == 2)
                                    {
                                        if (volt2 > runProduct.RealVolt1 || volt2 < 0)
                                        {
                                            MessageBox.Show(string.Format("The value of voltage is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }
                                        if (srv2 > runProduct.Slewrate || srv2 < 0)
                                        {
                                            MessageBox.Show(string.Format("The value of SRV is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }
                                        if (curr2 > runProduct.RealCurr1 || curr2 < 0)
                                        {
                                            MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }
                                    }
                                }
                                else
                                {
                                    // With a nonzero SpecVolt2 there are two ranges: voltage may
                                    // reach RealVolt2, and the current limit depends on which
                                    // range the voltage falls in.
                                    if (ontime > 20000 || ontime < 0.01)
                                    {
                                        MessageBox.Show(string.Format("The value of time is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        InitializeProgramSetting();
                                        return;
                                    }
                                    if (volt1 > runProduct.RealVolt2 || volt1 < 0)
                                    {
                                        MessageBox.Show(string.Format("The value of voltage is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        InitializeProgramSetting();
                                        return;
                                    }
                                    if (srv1 > runProduct.Slewrate || srv1 < 0)
                                    {
                                        MessageBox.Show(string.Format("The value of SRV is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        InitializeProgramSetting();
                                        return;
                                    }
                                    // With RealVolt1 = 30, a step at 40 V is checked against
                                    // RealCurr2, while a step at 30 V or below is checked against
                                    // RealCurr1.
                                    if (volt1 <= runProduct.RealVolt1)
                                    {
                                        if (curr1 > runProduct.RealCurr1 || curr1 < 0)
                                        {
                                            MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }
                                    }
                                    else
                                    {
                                        if (curr1 > runProduct.RealCurr2 || curr1 < 0)
                                        {
                                            MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }
                                    }

                                    if (runProduct.Channel == 2)
                                    {
                                        if (volt2 > runProduct.RealVolt2 || volt2 < 0)
                                        {
                                            MessageBox.Show(string.Format("The value of voltage is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }
                                        if (srv2 > runProduct.Slewrate || srv2 < 0)
                                        {
                                            MessageBox.Show(string.Format("The value of SRV is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                            InitializeProgramSetting();
                                            return;
                                        }
                                        // The same voltage-dependent current limit applies to the
                                        // second output.
                                        if (volt2 <= runProduct.RealVolt1)
                                        {
                                            if (curr2 > runProduct.RealCurr1 || curr2 < 0)
                                            {
                                                MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                InitializeProgramSetting();
                                                return;
                                            }
                                        }
                                        else
                                        {
                                            if (curr2 > runProduct.RealCurr2 || curr2 < 0)
                                            {
                                                MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", count), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                                InitializeProgramSetting();
                                                return;
                                            }
                                        }
                                    }
                                }

                                ProgramValue programValue = new ProgramValue();
                                // The step order comes from the first column. A non-integer there
                                // throws and is caught by the outer handler as a format error.
                                programValue.Order = int.Parse(splitStr[0]);
                                programValue.OnTime = ontime;
                                // Values are truncated, not rounded, to VoltPoint decimals. With
                                // VoltPoint 2, 12.349 becomes Floor(1234.9) / 100 = 12.34.
                                programValue.Volt1 = Math.Floor(volt1 * (Math.Pow(10, runProduct.VoltPoint))) / Math.Pow(10, runProduct.VoltPoint);
                                // SRV is always truncated to three decimals, whatever the product
                                // settings.
                                programValue.SRV1 = Math.Floor(srv1 * Math.Pow(10, 3)) / Math.Pow(10, 3);
                                programValue.Curr1 = Math.Floor(curr1 * Math.Pow(10, runProduct.CurrPoint)) / Math.Pow(10, runProduct.CurrPoint);

                                // For single-channel products the second-output fields are left as
                                // constructed.
                                if (runProduct.Channel == 2)
                                {
                                    programValue.Volt2 = Math.Floor(volt2 * Math.Pow(10, runProduct.VoltPoint)) / Math.Pow(10, runProduct.VoltPoint);
                                    programValue.SRV2 = Math.Floor(srv2 * Math.Pow(10, 3)) / Math.Pow(10, 3);
                                    programValue.Curr2 = Math.Floor(curr2 * Math.Pow(10, runProduct.CurrPoint)) / Math.Pow(10, runProduct.CurrPoint);
                                }

                                // The step goes to the program of the most recent PROG line. The
                                // TOTA count in that line is not used, so the step count is
                                // whatever rows follow.
                                programSetting.ValueList.Add(programValue);
                            }
                        }

                    }
                    catch (Exception ex)
                    {
                        // Any parse, split-index or list-index error in a row ends up here and
                        // resets the whole list.
                        ex.ToString();
                        MessageBox.Show("This program script format is not correctly.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        InitializeProgramSetting();
                        return;
                    }
                }
                // The view is refreshed only when the last PROG block read has index 10, as a Save
                // As file always does. The handler is called directly when program 1 is already
                // selected; otherwise the combo is switched to 1.
                if (programSetting.Index == 10)
                    if (cmbProgram.Text == "1") cmbProgram_SelectedIndexChanged(null, null);
                    else cmbProgram.Text = "1";
            }
        }

        /// <summary>
        /// Writes all ten programs to a CSV in the layout btnLoad_Click reads back.
        /// </summary>
        private void btnSaveAs_Click(object sender, EventArgs e)
        {
            SaveFileDialog ssd = new SaveFileDialog();
            ssd.Filter = "Program Setting Script(*.csv)|*.csv";
            // The default name is the product name plus a timestamp, such as Name_20240101_120000.
            ssd.FileName = string.Format("{0}_{1}", runProduct.Name, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
            ssd.InitialDirectory = System.Windows.Forms.Application.StartupPath + "\\ProgramSetting_Script";
            if (ssd.ShowDialog() == DialogResult.OK)
            {
                // Each program is written as a PROG line (index, step count, repeat, next index),
                // then its step rows, then a blank line. Empty programs still get their PROG line.
                Stream outStream = ssd.OpenFile();
                StreamWriter sw = new StreamWriter(outStream);

                //PROG Title
                using (sw)
                for (int progIndex = 0; progIndex < 10; progIndex++)
                {
                    //PROG Setting
                    sw.WriteLine(string.Format("PROG,{0},TOTA,{1},REP,{2},NEXT,{3}",
                       progIndex + 1,
                       programSettingList[progIndex].ValueList.Count,
                       programSettingList[progIndex].Repeat,
                       programSettingList[progIndex].NextIndex));

                    if (runProduct.Channel == 1)
                    {
                        // The column header is written once, before the first program's steps; the
                        // loader skips it wherever it appears.
                        if (progIndex == 0) sw.WriteLine("STEP,ON TIME,VOLT,SRV,CURR");
                        for (int stepIndex = 0; stepIndex < programSettingList[progIndex].ValueList.Count; stepIndex++)
                        {
                            // Step numbers are written as position plus one, not the stored Order,
                            // so a saved file is renumbered 1..n per program.
                            sw.WriteLine(string.Format("{0},{1},{2},{3},{4}",
                                    stepIndex + 1,
                                    programSettingList[progIndex].ValueList[stepIndex].OnTime,
                                    programSettingList[progIndex].ValueList[stepIndex].Volt1,
                                    programSettingList[progIndex].ValueList[stepIndex].SRV1,
                                    programSettingList[progIndex].ValueList[stepIndex].Curr1));
                        }
                    }
                    else
                    {
                        // Every channel value other than 1 writes the eight-column layout.
                        if (progIndex == 0) sw.WriteLine("STEP,ON TIME,VOLT,SRV,CURR,VOLT2,SRV2,CURR2");
                        for (int stepIndex = 0; stepIndex < programSettingList[progIndex].ValueList.Count; stepIndex++)
                        {
                            sw.WriteLine(string.Format("{0},{1},{2},{3},{4},{5},{6},{7}",
                                   stepIndex + 1,
                                   programSettingList[progIndex].ValueList[stepIndex].OnTime,
                                   programSettingList[progIndex].ValueList[stepIndex].Volt1,
                                   programSettingList[progIndex].ValueList[stepIndex].SRV1,
                                   programSettingList[progIndex].ValueList[stepIndex].Curr1,
                                    programSettingList[progIndex].ValueList[stepIndex].Volt2,
                                   programSettingList[progIndex].ValueList[stepIndex].SRV2,
                                   programSettingList[progIndex].ValueList[stepIndex].Curr2));
                        }
                    }

                    sw.WriteLine("");
                }

                // The using block also disposes the writer; these closes run before it ends.
                sw.Close();
                outStream.Close();
                MessageBox.Show("Save successful");
            }
        }

        /// <summary>
        /// Sends the current programs to the machine on a background thread so the form stays
        /// responsive during the timed command sequence.
        /// </summary>
        private void btnSendDut_Click(object sender, EventArgs e)
        {
            Thread t = new Thread(SendDutProgramThread);
            t.IsBackground = true;
            t.Start();
            // Send, Read and Run stay disabled until the send thread re-enables them on success or
            // failure.
            btnSendDut.Enabled = false;
            btnReadDut.Enabled = false;
            btnProgramRun.Enabled = false;
        }

        /// <summary>
        /// Reads all programs from the machine on a background thread. It asks first, because a
        /// successful read replaces every loaded program.
        /// </summary>
        private void btnReadDut_Click(object sender, EventArgs e)
        {
            if (programSettingList.Sum(t => t.ValueList.Count) > 0)
                if (MessageBox.Show("This action will be remove existing items.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;

            Thread t = new Thread(ReadDutProgramThread);
            t.IsBackground = true;
            t.Start();
            btnSendDut.Enabled = false;
            btnReadDut.Enabled = false;
            btnProgramRun.Enabled = false;
        }

        /// <summary>
        /// Replaces the programs stored on the machine with the non-empty programs in
        /// programSettingList, then saves them on the machine.
        /// </summary>
        private void SendDutProgramThread()
        {
            try
            {
                // BeginInvoke queues the log line on the UI thread, since list boxes cannot be
                // touched from this worker thread.
                this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), lbxProgram, "Send program data to machine...");

                // All programs on the machine are cleared first, so programs that are empty here
                // do not keep old steps there.
                ExecuteCommand(icom, cc, false, "PROG:CLE:ALL");
                Thread.Sleep(50);

                // For each program, it is selected before its repeat, step total and steps are
                // set, and every command is followed by a 50 ms pause.
                foreach (ProgramSetting ps in programSettingList)
                    if (ps.ValueList.Count > 0)
                    {
                        ExecuteCommand(icom, cc, false, "PROG " + ps.Index);
                        Thread.Sleep(50);
                        ExecuteCommand(icom, cc, false, "PROG:REP " + ps.Repeat);
                        Thread.Sleep(50);
                        ExecuteCommand(icom, cc, false, "PROG:TOTA " + ps.ValueList.Count);
                        Thread.Sleep(50);

                        for (int stepIndex = 0; stepIndex < ps.ValueList.Count; stepIndex++)
                        {
                            // The step is selected by its stored Order, so the following values
                            // apply to that step number.
                            ExecuteCommand(icom, cc, false, "PROG:STEP " + ps.ValueList[stepIndex].Order);
                            Thread.Sleep(50);
                            ExecuteCommand(icom, cc, false, "PROG:STEP:VOLT " + ps.ValueList[stepIndex].Volt1);
                            Thread.Sleep(50);
                            ExecuteCommand(icom, cc, false, "PROG:STEP:VOLT:SR " + ps.ValueList[stepIndex].SRV1);
                            Thread.Sleep(50);
                            ExecuteCommand(icom, cc, false, "PROG:STEP:CURR " + ps.ValueList[stepIndex].Curr1);
                            Thread.Sleep(50);
                            // The second-output values are sent for every product, single-channel
                            // ones included.
                            ExecuteCommand(icom, cc, false, "PROG:STEP:VOLT2 " + ps.ValueList[stepIndex].Volt2);
                            Thread.Sleep(50);
                            ExecuteCommand(icom, cc, false, "PROG:STEP:VOLT2:SR " + ps.ValueList[stepIndex].SRV2);
                            Thread.Sleep(50);
                            ExecuteCommand(icom, cc, false, "PROG:STEP:CURR2 " + ps.ValueList[stepIndex].Curr2);
                            Thread.Sleep(50);
                            ExecuteCommand(icom, cc, false, "PROG:STEP:ONT " + ps.ValueList[stepIndex].OnTime);
                            Thread.Sleep(50);
                        }
                        ExecuteCommand(icom, cc, false, "PROG:NEXT " + ps.NextIndex);
                        Thread.Sleep(50);
                    }

                // PROG:SAV is sent only after every program has gone through; a failure midway
                // skips it.
                ExecuteCommand(icom, cc, false, "PROG:SAV");

                this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), lbxProgram, "Send program data to machine...ok");

                // Invoke marshals the re-enabling onto the UI thread that owns the buttons.
                btnReadDut.Invoke(new MethodInvoker(() =>
                {
                    btnSendDut.Enabled = true;
                    btnReadDut.Enabled = true;
                    btnProgramRun.Enabled = true;
                }));

            }
            catch (Exception ex)
            {
                // An exception from any command logs a failure and re-enables the buttons, so the
                // form is not left locked.
                ex.ToString();

                this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), lbxProgram, "Send program data to machine...fail");

                btnReadDut.Invoke(new MethodInvoker(() =>
                {
                    btnSendDut.Enabled = true;
                    btnReadDut.Enabled = true;
                    btnProgramRun.Enabled = true;
                }));

                MessageBox.Show("Send failure, please try again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Queries all ten programs from the machine and, only if every query succeeds, makes them
        /// the current programs and redraws the view.
        /// </summary>
        private void ReadDutProgramThread()
        {
            try
            {
                this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), lbxProgram, "Read program data from machine...");
                // The programs are read into a list of this thread's own, which replaces the
                // shared one on the UI thread once all ten are read; a failed read keeps the old.
                List<ProgramSetting> readList = new List<ProgramSetting>();

                for (int progNum = 1; progNum <= 10; progNum++)
                {
                    // Each program is selected before its step total is queried. A reply that is
                    // not an integer throws and ends the whole read.
                    ExecuteCommand(icom, cc, false, "PROG " + progNum);
                    Thread.Sleep(50);
                    int stepNum = int.Parse(ExecuteCommand(icom, cc, true, "PROG:TOTA?"));

                    ProgramSetting programSetting = new ProgramSetting();
                    programSetting.Index = progNum;
                    programSetting.ValueList = new List<ProgramValue>();

                    // Programs with no steps skip the repeat and next queries and keep the
                    // defaults of a new ProgramSetting.
                    if (stepNum > 0)
                    {
                        programSetting.Repeat = int.Parse(ExecuteCommand(icom, cc, true, "PROG:REP?"));
                        programSetting.NextIndex = int.Parse(ExecuteCommand(icom, cc, true, "PROG:NEXT?"));

                        // Single-channel products query four values per step; any other channel
                        // value queries all eight.
                        if (runProduct.Channel == 1)
                            for (int s = 1; s <= stepNum; s++)
                            {
                                // A step is selected by its one-based number before its values are
                                // queried, and the numbers become the Order of the new steps.
                                ExecuteCommand(icom, cc, false, "PROG:STEP " + s);
                                Thread.Sleep(50);
                                double tm = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:ONT?"));
                                double v = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:VOLT?"));
                                double sr = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:VOLT:SR?"));
                                double cur = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:CURR?"));
                                programSetting.ValueList.Add(new ProgramValue { Order = s, OnTime = tm, Volt1 = v, SRV1 = sr, Curr1 = cur });
                            }
                        else
                            for (int s = 1; s <= stepNum; s++)
                            {
                                ExecuteCommand(icom, cc, false, "PROG:STEP " + s);
                                Thread.Sleep(50);
                                double tm = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:ONT?"));
                                double v = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:VOLT?"));
                                double sr = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:VOLT:SR?"));
                                double cur = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:CURR?"));
                                double v2 = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:VOLT2?"));
                                double sr2 = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:VOLT2:SR?"));
                                double cur2 = double.Parse(ExecuteCommand(icom, cc, true, "PROG:STEP:CURR2?"));
                                programSetting.ValueList.Add(new ProgramValue { Order = s, OnTime = tm, Volt1 = v, SRV1 = sr, Curr1 = cur, Volt2 = v2, SRV2 = sr2, Curr2 = cur2 });
                            }
                    }

                    // Every program from 1 to 10 is added, empty or not, so the new list has the
                    // same ten entries the other code indexes.
                    readList.Add(programSetting);
                }

                this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), lbxProgram, "Read program data from machine...ok");

                programChart.Invoke(new MethodInvoker(() =>
                {
                    // The list is swapped on the UI thread, so the display handler and other UI
                    // code never see a half-built list.
                    programSettingList = readList;
                    cmbProgram_SelectedIndexChanged(null, null);
                    btnSendDut.Enabled = true;
                    btnReadDut.Enabled = true;
                    btnProgramRun.Enabled = true;
                }));

            }
            catch (Exception ex)
            {
                ex.ToString();

                this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), lbxProgram, "Read program data from machine...fail");

                programChart.Invoke(new MethodInvoker(() =>
                {
                    // On failure the previous list stays in place, and the view is redrawn from
                    // it.
                    cmbProgram_SelectedIndexChanged(null, null);
                    btnSendDut.Enabled = true;
                    btnReadDut.Enabled = true;
                    btnProgramRun.Enabled = true;
                }));

                MessageBox.Show("Read failure, please try again.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        /// <summary>
        /// Selects the chosen program on the machine, starts it, and hands completion detection to
        /// a polling thread.
        /// </summary>
        private void btnProgramRun_Click(object sender, EventArgs e)
        {
            ExecuteCommand(icom, cc, false, "PROG " + cmbSelectProgram.Text);
            // This 200 ms pause runs on the UI thread, between selecting the program and starting
            // it.
            Thread.Sleep(200);
            ExecuteCommand(icom, cc, false, "PROG:RUN ON");
            BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), lbxProgram, string.Format("Run program({0}) with the machine ...", cmbSelectProgram.Text));

            // The flag marks the run as active for CheckProgramStatus and btnProgramStop_Click.
            // Whichever of them sees it set first clears it and re-enables the buttons.
            isProgramRun = true;

            btnReadDut.Enabled = false;
            btnSendDut.Enabled = false;
            btnProgramRun.Enabled = false;

            Thread t = new Thread(CheckProgramStatus);
            t.IsBackground = true;
            t.Start();
        }

        /// <summary>
        /// Polls the machine's run state until the program ends, then restores the buttons unless
        /// Stop has already done so.
        /// </summary>
        private void CheckProgramStatus()
        {
            // Seeded with ON so the machine is queried at least once.
            string status = "ON";

            // A reply containing Fail is treated like ON and polled again; any other reply ends
            // the loop.
            while (status == "ON" || status.Contains("Fail"))
            {
                Thread.Sleep(100);
                status = ExecuteCommand(icom, cc, true, "PROG:RUN?").Trim();
            }

            btnProgramStop.Invoke(new MethodInvoker(() =>
            {
                // If Stop was pressed, isProgramRun is already false and this block does nothing,
                // so the stop is logged only once.
                if (isProgramRun)
                {
                    this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), lbxProgram, "Stop running program with the machine ...");
                    isProgramRun = false;
                    btnReadDut.Enabled = true;
                    btnSendDut.Enabled = true;
                    btnProgramRun.Enabled = true;
                }
            }));
        }

        /// <summary>
        /// Stops a running program. It has no effect unless a run started by btnProgramRun_Click is
        /// still marked active.
        /// </summary>
        private void btnProgramStop_Click(object sender, EventArgs e)
        {
            if (isProgramRun)
            {
                // The polling thread keeps querying until the machine reports a state other than
                // ON.
                ExecuteCommand(icom, cc, false, "PROG:RUN OFF");
                BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), lbxProgram, "Stop running program with the machine ...");
                isProgramRun = false;

                btnReadDut.Enabled = true;
                btnSendDut.Enabled = true;
                btnProgramRun.Enabled = true;
            }
        }

        #endregion

        #region "Online Test Function"

        /// <summary>
        /// Keeps the loop combo enabled exactly while the checkbox is checked.
        /// </summary>
        private void ckbEnable_CheckedChanged(object sender, EventArgs e)
        {
            if (ckbEnable.Checked) cmbLoop.Enabled = true;
            else cmbLoop.Enabled = false;
        }

        /// <summary>
        /// Sends output setup commands and, if no online test is running, resets the charts, locks
        /// the editing controls and starts OnlineTestThread.
        /// </summary>
        private void btnOnlineTest_Click(object sender, EventArgs e)
        {
            if (onlineTestSettingList.Count == 0) MessageBox.Show("No data can be tested.");
            else
            {
                // These setup commands go out before the running check below, so they are also
                // sent when a test is already running.
                ExecuteCommand(icom, cc, false, "VSET1 1");
                Thread.Sleep(500);
                // Two-channel products also get TRACK 0 and OUTM SINGLE, each followed by a 50 ms
                // pause.
                if (runProduct.Channel == 2)
                {
                    ExecuteCommand(icom, cc, false, "TRACK 0");
                    Thread.Sleep(50);
                    ExecuteCommand(icom, cc, false, "OUTM SINGLE");
                    Thread.Sleep(50);
                }

                // Guards against starting a second test thread while one is marked as running.
                if (!isOnlineRun)
                {
                    chartVoltCH1.Series[0].Points.Clear();
                    chartVoltCH2.Series[0].Points.Clear();
                    chartCurrCH1.Series[0].Points.Clear();
                    chartCurrCH2.Series[0].Points.Clear();

                    // Each chart restarts from an X minimum of 0 with any zoom cleared, so a new
                    // test is not drawn into the previous view.
                    chartVoltCH1.ChartAreas[0].AxisX.Minimum = 0;
                    chartVoltCH2.ChartAreas[0].AxisX.Minimum = 0;
                    chartCurrCH1.ChartAreas[0].AxisX.Minimum = 0;
                    chartCurrCH2.ChartAreas[0].AxisX.Minimum = 0;

                    chartVoltCH1.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                    chartVoltCH2.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                    chartCurrCH1.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
                    chartCurrCH2.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);

                    // Loop, level and editing controls stay disabled for the whole run, and the
                    // test button is disabled too.
                    gbxLoop.Enabled = false;
                    gbxLevel.Enabled = false;
                    btnOnlineNew.Enabled = false;
                    btnOnlineEdit.Enabled = false;
                    btnOnlineLoad.Enabled = false;
                    btnOnlineSave.Enabled = false;
                    btnAddStep.Enabled = false;
                    btnOnlineTest.Enabled = false;

                    dgvOnlineTest.BackgroundColor = Color.Black;
                    dgvOnlineTest.RowsDefaultCellStyle.BackColor = Color.Gray;

                    // isStopOnlineTest is cleared before the thread starts, so a stop request left
                    // from an earlier run is not carried into this one.
                    isOnlineRun = true;
                    isStopOnlineTest = false;

                    txtLog.Text = string.Empty;
                    lbxCmd.Items.Clear();

                    // The test runs on a background thread, so it does not keep the application
                    // alive when the form closes.
                    Thread t = new Thread(OnlineTestThread);
                    t.IsBackground = true;
                    t.Start();
                }
            }
        }

        /// <summary>
        /// Only sets the stop request flag; this handler sends no command and re-enables no
        /// control.
        /// </summary>
        private void btnOnlineStop_Click(object sender, EventArgs e)
        {
            isStopOnlineTest = true;
        }

        #endregion
    }
}
