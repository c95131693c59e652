/*
 * Builds, edits, loads and saves a list of timed voltage/current steps for a one- or two-channel
 * product, and resets the program and online-test screens to their defaults. Script loading reads
 * a CSV, checks each row against the limits of runProduct, and rounds the values down to the
 * product's decimal places. After every change, UpdateOnlineDataGridView renumbers the steps 1..n
 * and rebinds the grid. The grid's delete and edit handlers find a step by that number, so they
 * rely on the renumbering. ExecuteCommand sends one text command through icom and logs the traffic
 * to lbxCmd; SwitchLevel_CheckedChanged uses it to switch the range.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using LanveTra;
using System.IO;
using System.Drawing;
using System.Data;
using DVM;

namespace Program_Software
{
    public partial class Form1 : Form
    {
        #region ButtonEvent

        /// <summary>
        /// Replaces onlineTestSettingList with the steps from a CSV script. A header row is checked
        /// first, then each data row is parsed and checked. The first bad row clears the whole
        /// list, so a script is loaded either completely or not at all, except for the 300-step
        /// cap.
        /// </summary>
        private void btnOnlineLoad_Click(object sender, EventArgs e)
        {
            // The user is asked to confirm only when there are steps to lose; answering No leaves
            // the list untouched.
            if (onlineTestSettingList.Count > 0)
            {
                if (MessageBox.Show("This action will be remove existing items.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Warning) == DialogResult.No) return;
            }

            OpenFileDialog openFileDialog = new OpenFileDialog();
            openFileDialog.Filter = "Online Test Script(*.csv)|*.csv";
            openFileDialog.InitialDirectory = Application.StartupPath + @"\OnlineTest_Script";
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                // The list is cleared only after a file has been picked, so cancelling the dialog
                // keeps the current steps.
                onlineTestSettingList.Clear();

                Stream stream = openFileDialog.OpenFile();
                StreamReader sr = new StreamReader(stream);
                string data = sr.ReadLine();
                string[] column = null;

                if (data == null)
                {
                    MessageBox.Show("This online test script is not correct.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    sr.Close();
                    stream.Close();
                    return;
                }
                else
                {
                    // Only the column count of the header row is checked: 4 columns for a
                    // one-channel product and 6 for a two-channel product. The header's text is
                    // ignored, and for any other channel count the check is skipped.
                    column = data.Split(',');
                    if (runProduct.Channel == 1)
                    {
                        if (column.Length != 4)
                        {
                            MessageBox.Show("This online test script format is not correct.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            sr.Close();
                            stream.Close();
                            return;
                        }
                    }
                    else if (runProduct.Channel == 2)
                    {
                        if (column.Length != 6)
                        {
                            MessageBox.Show("This online test script format is not correct.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            sr.Close();
                            stream.Close();
                            return;
                        }
                    }
                }

                try
                {
                    // row starts at 1 for the header and is incremented before each data row is
                    // used, so the row numbers in the messages match file line numbers.
                    int row = 1;
                    while((data = sr.ReadLine()) != null)
                    {
                        row++;
                        column = data.Split(',');
                        OnlineTestSetting ots = new OnlineTestSetting();

                        // Column 0 (the step number) is never read, because steps are renumbered
                        // on refresh. The unit is found by a case-insensitive substring match, and
                        // that many trailing characters are cut off before parsing. Example:
                        // "2.57sec" becomes "2.57", then 25.7 is floored to 25 and divided by 10
                        // to give 2.5.
                        if (column[1].ToLower().Contains("sec"))
                        {
                            ots.TimeUnit = "sec";
                            ots.TimeValue = double.Parse(column[1].Remove(column[1].Length - 3));
                            ots.TimeValue = Math.Floor(ots.TimeValue * 10) / 10;

                        }
                        else if (column[1].ToLower().Contains("min"))
                        {
                            ots.TimeUnit = "min";
                            ots.TimeValue = double.Parse(column[1].Remove(column[1].Length - 3));
                            ots.TimeValue = Math.Floor(ots.TimeValue * 10) / 10;
                        }
                        else if (column[1].ToLower().Contains("hr"))
                        {
                            ots.TimeUnit = "hr";
                            // "hr" is two characters long, so only two characters are removed
                            // here.
                            ots.TimeValue = double.Parse(column[1].Remove(column[1].Length - 2));
                            ots.TimeValue = Math.Floor(ots.TimeValue * 10) / 10;
                        }

                        // The time must lie between 0.1 and 20000 in whatever unit was given. The
                        // unit is not converted before this check.
                        if (ots.TimeValue > 20000 || ots.TimeValue < 0.1)
                        {
                            MessageBox.Show(string.Format("The value of time is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            // Clearing the list before the break discards the rows already
                            // accepted. The code after the loop still runs, so it shows an empty,
                            // editable grid.
                            onlineTestSettingList.Clear();
                            break;
                        }

                        double Ch1Volt = double.Parse(column[2]);
                        double Ch1Curr = double.Parse(column[3]);

                        // When SpecVolt2 is 0, one voltage limit (RealVolt1) and one current limit
                        // (RealCurr1) apply. Otherwise, the current limit depends on where the
                        // voltage falls.
                        if(runProduct.SpecVolt2 == 0) // std mode
                        {
                            if (Ch1Volt > runProduct.RealVolt1 || Ch1Volt < 0)
                            {
                                MessageBox.Show(string.Format("The value of voltage is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                onlineTestSettingList.Clear();
                                break;
                            }
                            if (Ch1Curr > runProduct.RealCurr1 || Ch1Curr < 0)
                            {
                                MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                onlineTestSettingList.Clear();
                                break;
                            }
                        }
                        else // wide mode
                        {
                            // In wide mode the voltage may go up to RealVolt2. The current is then
                            // checked against RealCurr1 when the voltage is at or below RealVolt1,
                            // and against RealCurr2 above it. Example: if RealVolt1 is 30 and a
                            // row asks for 40 V, its current is checked against RealCurr2.
                            if (Ch1Volt > runProduct.RealVolt2 || Ch1Volt < 0)
                            {
                                MessageBox.Show(string.Format("The value of voltage is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                onlineTestSettingList.Clear();
                                break;
                            }

                            if (Ch1Volt <= runProduct.RealVolt1)
                            {
                                if (Ch1Curr > runProduct.RealCurr1 || Ch1Curr < 0)
                                {
                                    MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    onlineTestSettingList.Clear();
                                    break;
                                }
                            }
                            else
                            {
                                if (Ch1Curr > runProduct.RealCurr2 || Ch1Curr < 0)
                                {
                                    MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    onlineTestSettingList.Clear();
                                    break;
                                }
                            }
                        }

                        // Floors each value to the product's number of decimal places instead of
                        // rounding it. Example: with VoltPoint 2, 12.349 becomes 1234.9, which is
                        // floored to 1234 and divided by 100 to give 12.34.
                        ots.Volt1 = Math.Floor(Ch1Volt * Math.Pow(10, runProduct.VoltPoint)) / Math.Pow(10, runProduct.VoltPoint);
                        ots.Curr1 = Math.Floor(Ch1Curr * Math.Pow(10, runProduct.CurrPoint)) / Math.Pow(10, runProduct.CurrPoint);
                       

                        if (runProduct.Channel == 2)
                        {
                            // The channel 2 columns are read only for two-channel products. The
                            // header check guarantees that six columns exist only in the first
                            // line, so a shorter data row makes the indexing throw, which the
                            // catch block handles.
                            double Ch2Volt = double.Parse(column[4]);
                            double Ch2Curr = double.Parse(column[5]);

                            // Applies the same standard/wide limit rules as channel 1.
                            if(runProduct.SpecVolt2 == 0)
                            {
                                if (Ch2Volt > runProduct.RealVolt1 || Ch2Volt < 0)
                                {
                                    MessageBox.Show(string.Format("The value of voltage is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    onlineTestSettingList.Clear();
                                    break;
                                }
                                if (Ch2Curr > runProduct.RealCurr1 || Ch2Curr < 0)
                                {
                                    MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    onlineTestSettingList.Clear();
                                    break;
                                }
                            }
                            else
                            {
                                if (Ch2Volt > runProduct.RealVolt2 || Ch2Volt < 0)
                                {
                                    MessageBox.Show(string.Format("The value of voltage is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                    onlineTestSettingList.Clear();
                                    break;
                                }
                                if (Ch2Volt <= runProduct.RealVolt1)
                                {
                                    if (Ch2Curr > runProduct.RealCurr1 || Ch2Curr < 0)
                                    {
                                        MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        onlineTestSettingList.Clear();
                                        break;
                                    }
                                }
                                else
                                {
                                    if (Ch2Curr > runProduct.RealCurr2 || Ch2Curr < 0)
                                    {
                                        MessageBox.Show(string.Format("The value of current is out of the range at row {0}.", row), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                        onlineTestSettingList.Clear();
                                        break;
                                    }
                                }
                            }

                            ots.Volt2 = Math.Floor(Ch2Volt * Math.Pow(10, runProduct.VoltPoint)) / Math.Pow(10, runProduct.VoltPoint);
                            ots.Curr2 = Math.Floor(Ch2Curr * Math.Pow(10, runProduct.CurrPoint)) / Math.Pow(10, runProduct.CurrPoint);
                        }

                        // The count is checked before Add, so at most 300 steps are kept. A longer
                        // script keeps its first 300 rows, shows a message and stops reading; the
                        // rows already read are kept.
                        if (onlineTestSettingList.Count == 300)
                        {
                            MessageBox.Show("The maximum of online test items is 300.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                            btnAddStep.Enabled = false;
                            break;
                        }

                        onlineTestSettingList.Add(ots);
                    }
                }
                catch (Exception ex)
                {
                    ex.ToString();
                    // Any parse or indexing failure in a row ends up here. The list is emptied and
                    // the method returns before the grid refresh and edit-mode setup below.
                    MessageBox.Show("This online test script format is not correct.", "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    onlineTestSettingList.Clear();

                    sr.Close();
                    stream.Close();
                    return;
                }

                sr.Close();
                stream.Close();
                // The refresh assigns Index 1..n to the loaded steps before they are shown.
                UpdateOnlineDataGridView();
                if (onlineTestSettingList.Count < 300) btnAddStep.Enabled = true;
                else btnAddStep.Enabled = false;

                // isEditOnlineTest unlocks the grid's click-to-delete and double-click-to-edit
                // handlers below. The colors mark the grid as editable.
                isEditOnlineTest = true;
                dgvOnlineTest.BackgroundColor = Color.Silver;
                dgvOnlineTest.RowsDefaultCellStyle.BackColor = Color.White;
            }
        }

        /// <summary>
        /// Writes the steps as CSV in the layout that btnOnlineLoad_Click reads back. The headers
        /// come from the grid's column titles and the times come from TimeIntegrate. The default
        /// file name is the product name plus the current date and time.
        /// </summary>
        private void btnOnlineSave_Click(object sender, EventArgs e)
        {
            if (onlineTestSettingList.Count == 0) MessageBox.Show("No data can be saved.");
            else
            {
                SaveFileDialog saveFileDialog = new SaveFileDialog();
                saveFileDialog.Filter = "Online Test Script(*.csv)|*.csv";
                saveFileDialog.FileName = string.Format("{0}_{1}", runProduct.Name, DateTime.Now.ToString("yyyyMMdd_HHmmss"));
                saveFileDialog.InitialDirectory = Application.StartupPath + @"\OnlineTest_Script";
                if (saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    Stream stream = saveFileDialog.OpenFile();
                    StreamWriter sw = new StreamWriter(stream);

                    // The header has 4 fields for one channel and 6 for two, which matches the
                    // column-count check done on load.
                    if (runProduct.Channel == 1) sw.WriteLine("Step,Period,{0},{1}", dgvOnlineTest.Columns[3].HeaderText, dgvOnlineTest.Columns[4].HeaderText);
                    else if (runProduct.Channel == 2) sw.WriteLine("Step,Period,{0},{1},{2},{3}", dgvOnlineTest.Columns[3].HeaderText, dgvOnlineTest.Columns[4].HeaderText, dgvOnlineTest.Columns[5].HeaderText, dgvOnlineTest.Columns[6].HeaderText);
                   
                    
                    for (int i = 0; i < onlineTestSettingList.Count; i++)
                    {
                        if (runProduct.Channel == 1)
                        {
                            // The step number is padded to three digits, so step 7 is written as
                            // "007". The loader ignores this column.
                            sw.WriteLine("{0},{1},{2},{3}",
                                onlineTestSettingList[i].Index.ToString("000"),
                                onlineTestSettingList[i].TimeIntegrate,
                                onlineTestSettingList[i].Volt1,
                                onlineTestSettingList[i].Curr1);
                        }
                        else if (runProduct.Channel == 2)
                        {
                            sw.WriteLine("{0},{1},{2},{3},{4},{5}",
                            onlineTestSettingList[i].Index.ToString("000"),
                            onlineTestSettingList[i].TimeIntegrate,
                            onlineTestSettingList[i].Volt1,
                            onlineTestSettingList[i].Curr1,
                            onlineTestSettingList[i].Volt2,
                            onlineTestSettingList[i].Curr2);
                        }
                    }

                    sw.Close();
                    stream.Close();
                    MessageBox.Show("Save successful");
                }
            }
        }

        /// <summary>
        /// Values below 400 are raised to 400 before delayTime is updated, so the delay is never
        /// set below that floor. Text that is not a whole number makes Convert.ToInt32 throw.
        /// </summary>
        private void btnUpDelay_Click(object sender, EventArgs e)
        {
            if (Convert.ToInt32(txtDelayTime.Text) < 400)
            {
                txtDelayTime.Text = "400";
            }
            delayTime = Convert.ToInt32(txtDelayTime.Text);
            lbRunDelayTime.Text = txtDelayTime.Text;
        }

        /// <summary>
        /// Unlike the delay, the measuring time is not given a lower bound here.
        /// </summary>
        private void btnUpMeas_Click(object sender, EventArgs e)
        {
            measTime = Convert.ToInt32(txtMeasTime.Text);
            lbRunMeasTime.Text = txtMeasTime.Text;
        }

        /// <summary>
        /// Opens the add dialog for the product's channel count and appends the step only on OK.
        /// The refresh then gives the new step its number. Reaching 300 steps disables the button,
        /// which keeps the same cap as loading.
        /// </summary>
        private void btnAddStep_Click(object sender, EventArgs e)
        {
            //edit online add event
            if (runProduct.Channel == 1)
            {
                EditOnline_CH1 eosCH1 = new EditOnline_CH1(runProduct);
                if (eosCH1.ShowDialog() == DialogResult.OK) onlineTestSettingList.Add(eosCH1.ots);
            }
            else if (runProduct.Channel == 2)
            {
                EditOnline_CH2 eosCH2 = new EditOnline_CH2(runProduct);
                if (eosCH2.ShowDialog() == DialogResult.OK) onlineTestSettingList.Add(eosCH2.ots);
            }

            UpdateOnlineDataGridView();
            if (onlineTestSettingList.Count == 300) btnAddStep.Enabled = false;
        }

        #endregion

        #region DataGridViewEvent

        /// <summary>
        /// 刪除該行資料
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dgvOnlineTest_CellClick(object sender, DataGridViewCellEventArgs e)
        {
            //edit online delete event
            if (e.ColumnIndex == 0 && e.RowIndex >= 0 && isEditOnlineTest)
            {
                // The grid's column 1 shows the step's Index. Because UpdateOnlineDataGridView
                // sets Index to position + 1, Index - 1 is the step's position in the list.
                int index = Convert.ToInt32(dgvOnlineTest.Rows[e.RowIndex].Cells[1].Value);

                onlineTestSettingList.RemoveAt(index - 1);

                UpdateOnlineDataGridView();
                // A deletion always leaves fewer than 300 steps, so adding can be allowed again.
                btnAddStep.Enabled = true;
            }
        }

        /// <summary>
        /// Opens the edit dialog for the double-clicked row; column 0 is excluded because a click
        /// there deletes the row. A temporary step is built from the row's cells, including the
        /// time value and unit in hidden columns 7 and 8. On OK, the dialog's values are copied
        /// into the matching step in the list.
        /// </summary>
        private void dgvOnlineTest_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            //edit online edit event
            if (e.ColumnIndex > 0 && e.RowIndex >= 0 && isEditOnlineTest)
            {
                OnlineTestSetting ots = new OnlineTestSetting();
                ots.Index = Convert.ToInt32(dgvOnlineTest.Rows[e.RowIndex].Cells[1].Value);
                ots.TimeValue = Convert.ToDouble(dgvOnlineTest.Rows[e.RowIndex].Cells[7].Value);
                ots.TimeUnit = dgvOnlineTest.Rows[e.RowIndex].Cells[8].Value.ToString();
                ots.Volt1 = Convert.ToDouble(dgvOnlineTest.Rows[e.RowIndex].Cells[3].Value);
                ots.Curr1 = Convert.ToDouble(dgvOnlineTest.Rows[e.RowIndex].Cells[4].Value);

                if (runProduct.Channel == 1)
                {
                    EditOnline_CH1 eosCH1 = new EditOnline_CH1(runProduct, ots);
                    if (eosCH1.ShowDialog() == DialogResult.OK)
                    {
                        // Single finds the step by its Index. Renumbering keeps each Index unique,
                        // so exactly one step matches.
                        OnlineTestSetting editOTS = onlineTestSettingList.Single(t => t.Index == ots.Index);

                        editOTS.TimeValue = eosCH1.ots.TimeValue;
                        editOTS.TimeUnit = eosCH1.ots.TimeUnit;
                        editOTS.Volt1 = eosCH1.ots.Volt1;
                        editOTS.Curr1 = eosCH1.ots.Curr1;
                    }
                }
                else
                {
                    // The channel 2 cells are read only in this branch. Any channel count other
                    // than 1 uses the two-channel dialog.
                    ots.Volt2 = Convert.ToDouble(dgvOnlineTest.Rows[e.RowIndex].Cells[5].Value);
                    ots.Curr2 = Convert.ToDouble(dgvOnlineTest.Rows[e.RowIndex].Cells[6].Value);

                    EditOnline_CH2 eosCH2 = new EditOnline_CH2(runProduct, ots);
                    if (eosCH2.ShowDialog() == DialogResult.OK)
                    {
                        OnlineTestSetting editOTS = onlineTestSettingList.Single(t => t.Index == ots.Index);

                        editOTS.TimeValue = eosCH2.ots.TimeValue;
                        editOTS.TimeUnit = eosCH2.ots.TimeUnit;
                        editOTS.Volt1 = eosCH2.ots.Volt1;
                        editOTS.Curr1 = eosCH2.ots.Curr1;
                        editOTS.Volt2 = eosCH2.ots.Volt2;
                        editOTS.Curr2 = eosCH2.ots.Curr2;

                    }
                }

                UpdateOnlineDataGridView();
            }
        }

        /// <summary>
        /// Voltage columns (3 and 5) are shown with a format pattern built from vp, and current
        /// columns (4 and 6) with one built from ip. Only the displayed text changes; the bound
        /// values stay as they are.
        /// </summary>
        private void dgvOnlineTest_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            if (e.ColumnIndex == 3 || e.ColumnIndex == 5) e.Value = Convert.ToDouble(e.Value).ToString("0." + vp + "\"");
            else if (e.ColumnIndex == 4 || e.ColumnIndex == 6) e.Value = Convert.ToDouble(e.Value).ToString("0." + ip + "\"");
        }

        #endregion

        #region Member Method

        private void UpdateOnlineDataGridView()
        {
            // Renumbers the steps from 1 after every add, delete or load. The delete and edit
            // handlers depend on Index matching the position in the list.
            for (int i = 0; i < onlineTestSettingList.Count; i++) onlineTestSettingList[i].Index = i + 1;

            DataTable dt = ListtoDataTableConverter.ToDataTable(onlineTestSettingList);

            dt.Columns["Index"].Unique = true;
            // Setting the DataSource to null before assigning the new table makes the grid rebind
            // fully, not keep the old binding.
            dgvOnlineTest.DataSource = null;
            dgvOnlineTest.DataSource = dt;
            dgvOnlineTest.ClearSelection();
        }

        /// <summary>
        /// Both range radio buttons share this handler. A command is sent only for the button that
        /// becomes checked, so the CheckedChanged event of the button being unchecked does nothing.
        /// rbHigh sends "RANG 1" and rbLow sends "RANG 0" as writes, without reading a reply.
        /// </summary>
        private void SwitchLevel_CheckedChanged(object sender, EventArgs e)
        {
            RadioButton rb = sender as RadioButton;

            if (rb.Name == "rbHigh")
            {
                if (rb.Checked)
                {
                    this.level = rb.Text;
                    this.ExecuteCommand(this.icom, this.cc, false, "RANG 1");
                }
            }
            else if (rb.Name == "rbLow")
            {
                if (rb.Checked)
                {
                    this.level = rb.Text;
                    this.ExecuteCommand(this.icom, this.cc, false, "RANG 0");
                }
            }
        }

        /// <summary>
        /// Keeps the loop count a whole number of at least 1. Text that fails to parse leaves r at
        /// 0, so both checks put "1" back.
        /// </summary>
        private void cmbLoop_TextUpdate(object sender, EventArgs e)
        {            
            int r = 0;
            if (!int.TryParse(cmbLoop.Text, out r)) cmbLoop.Text = "1";
            if (r < 1) cmbLoop.Text = "1";
        }

        /// <summary>
        /// Resets all ten programs to empty (Repeat 0, NextIndex 0, no steps) and shows the one
        /// chosen in cmbProgram. cmbProgram.Text must be a number from 1 to 10; otherwise int.Parse
        /// or Single throws.
        /// </summary>
        private void InitializeProgramSetting()
        {
            programSettingList.Clear();
            for (int i = 1; i <= 10; i++)
            {
                programSettingList.Add(new ProgramSetting() { Index = i, Repeat = 0, NextIndex = 0, ValueList = new List<ProgramValue>() });
            }

            ProgramSetting ps = programSettingList.Single(t => t.Index == int.Parse(cmbProgram.Text));

            this.txtRepeat.Text = ps.Repeat.ToString();
            this.cmbNext.Text = ps.NextIndex.ToString();

            cmbStep.Items.Clear();
            // The ten programs share a budget of 150 steps. The choices for this program go from 0
            // up to what the other programs leave free. Example: if all programs hold 120 steps
            // and this one holds 20, the list runs from 0 to 50. Straight after the reset above,
            // it runs from 0 to 150.
            for (int i = 0; i <= (150 - programSettingList.Sum(t => t.ValueList.Count) + ps.ValueList.Count); i++) cmbStep.Items.Add(i);
            
            cmbStep.Text = ps.ValueList.Count.ToString();
            lbStepCount.Text = string.Format("Used Steps = {0} / 150", programSettingList.Sum(t => t.ValueList.Count));

            UpdateProgramChart(ps);
        }

        /// <summary>
        /// Puts the online-test screen back to its default state: no steps, empty charts with their
        /// X axes starting at 0 and zoom reset, empty log, delay 400, measuring time 100, and both
        /// channels' columns visible with their default headers.
        /// </summary>
        private void InitializeOnlineTest()
        {
            onlineTestSettingList.Clear();
            UpdateOnlineDataGridView();
            
            chartVoltCH1.Series[0].Points.Clear();
            chartVoltCH2.Series[0].Points.Clear();
            chartCurrCH1.Series[0].Points.Clear();
            chartCurrCH2.Series[0].Points.Clear();

            //設定OnlineTest畫面起始條件
            chartVoltCH1.ChartAreas[0].AxisX.Minimum = 0;
            chartVoltCH2.ChartAreas[0].AxisX.Minimum = 0;
            chartCurrCH1.ChartAreas[0].AxisX.Minimum = 0;
            chartCurrCH2.ChartAreas[0].AxisX.Minimum = 0;

            //初始化Zoom模式
            chartVoltCH1.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            chartVoltCH2.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            chartCurrCH1.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);
            chartCurrCH2.ChartAreas[0].AxisX.ScaleView.ZoomReset(0);

            //其餘欄位恢復到完全啟用時狀態
            txtLog.Text = "";

            gbxCH1.Text = "CH1";
            gbxCH2.Text = "CH2";
            gbxCH2.Visible = true;
            gbxLevel.Visible = false;
            // Unchecking the range buttons fires SwitchLevel_CheckedChanged, but that handler acts
            // only when a button becomes checked, so no range command is sent.
            rbHigh.Checked = false;
            rbLow.Checked = false;

            ckbEnable.Checked = false;
            cmbLoop.SelectedIndex = 0;
            // These defaults match the 400 floor that btnUpDelay_Click applies.
            delayTime = 400;
            txtDelayTime.Text = "400";
            lbRunDelayTime.Text = "400";
            measTime = 100;
            txtMeasTime.Text = "100";
            lbRunMeasTime.Text = "100";
            dgvProgram.Columns["Column3"].HeaderText = "Volt1";
            dgvProgram.Columns["Column4"].HeaderText = "SRV1";
            dgvProgram.Columns["Column5"].HeaderText = "Curr1";
            dgvProgram.Columns["Column6"].HeaderText = "Volt2";
            dgvProgram.Columns["Column7"].HeaderText = "SRV2";
            dgvProgram.Columns["Column8"].HeaderText = "Curr2";
            dgvOnlineTest.Columns["Col2"].HeaderText = "Volt1";
            dgvOnlineTest.Columns["Col3"].HeaderText = "Curr1";
            dgvOnlineTest.Columns["Col4"].HeaderText = "Volt2";
            dgvOnlineTest.Columns["Col5"].HeaderText = "Curr2";
            dgvProgram.Columns["Column6"].Visible = true;
            dgvProgram.Columns["Column7"].Visible = true;
            dgvProgram.Columns["Column8"].Visible = true;
            dgvOnlineTest.Columns["Col4"].Visible = true;
            dgvOnlineTest.Columns["Col5"].Visible = true;

        }

        /// <summary>
        /// 執行GPIB/COM port指令
        /// </summary>
        /// <param name="icom">CONTROL</param>
        /// <param name="cc">CONTROL</param>
        /// <param name="isRead">READ/WRITE MODE</param>
        /// <param name="command">CMD</param>
        /// <returns>WRITE RETURN OR READ RETURN</returns>
        private string ExecuteCommand(ICommunication icom, ConnectionClass cc, bool isRead, string command)
        {
            string returnString = string.Empty;

            // The command, with the end sign added, is written before the connection type is
            // checked and outside the try blocks. So it is sent for any connection type, and an
            // exception from the write reaches the caller. If the type is neither COM nor GPIB,
            // nothing is logged and an empty string is returned.
            icom.WriteString(StringUtil.AddEndSign(command));

            if (cc.CType == ConnectType.COM)
            {
                try
                {
                    //send
                    this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), this.lbxCmd, string.Format("({0}) {1} <-- {2}", DateTime.Now.ToString("HH:mm:ss.fff"), cc.Port, command));
                    
                    // A reply is read only in read mode. Writes return an empty string.
                    if (isRead)
                    {
                        //recive
                        returnString = icom.ReadString();
                        this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), this.lbxCmd, string.Format("({0}) {1} --> {2}", DateTime.Now.ToString("HH:mm:ss.fff"), cc.Port, returnString));
                    }
                }
                catch (Exception ex)
                {
                    this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), this.lbxCmd, string.Format("({0}) {1} setup fail: {2}", DateTime.Now.ToString("HH:mm:ss.fff"), cc.Port, ex.Message));
                    // On failure the exception message becomes the return value, so a caller sees
                    // it where a device reply would be.
                    returnString = ex.Message;
                }
            }
            else if (cc.CType == ConnectType.GPIB)
            {
                try
                {
                    // GPIB traffic is logged like COM traffic, but with a "GPIB0#" prefix before
                    // the port.
                    this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), this.lbxCmd, string.Format("({0}) GPIB0#{1} <-- {2}", DateTime.Now.ToString("HH:mm:ss.fff"), cc.Port, command));

                    if (isRead)
                    {
                        //recive
                        returnString = icom.ReadString();
                        this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), this.lbxCmd, string.Format("({0}) GPIB0#{1} --> {2}", DateTime.Now.ToString("HH:mm:ss.fff"), cc.Port, returnString));
                    }
                }
                catch (Exception ex)
                {
                    this.BeginInvoke(new UpdateCmdListBox(this.UpdateCmdListBoxHandler), this.lbxCmd, string.Format("({0}) GPIB0#{1} setup fail: {2}", DateTime.Now.ToString("HH:mm:ss.fff"), cc.Port, ex.Message));
                    returnString = ex.Message;
                }
            }
            return returnString;
        }

        /// <summary>
        ///  關閉該通訊Port
        /// </summary>
        private void CloseConnect()
        {
            // Setting icom to null after closing it makes repeated calls do nothing.
            if (icom != null)
            {
                icom.Close();
                icom = null;
            }
        }

        #endregion

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // Designer-generated components are disposed only when called from Dispose(), not from
            // the finalizer. The base class then releases the form itself.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
