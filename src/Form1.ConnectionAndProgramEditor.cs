/*
 * Connects to an instrument, switches tabs, sends manual commands and edits the step programs
 * stored in programSettingList. A successful connect builds cc and icom, sends *IDN?, and picks
 * runProduct from productList by model name. runProduct then sets the column headers, the
 * second-channel visibility, the decimal strings vp and ip, and the defaults for new steps. Each
 * program edit finds the program whose Index matches cmbProgram.Text, changes its ValueList, and
 * then calls UpdateProgramDataGridView and UpdateProgramChart so the grid and chart show that
 * list. The cmbStep and dgvProgram handlers read runProduct, which only a successful connect sets.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using DVM;
using LanveTra;
using Communication;
using System.Diagnostics;
using System.Drawing;

namespace Program_Software
{
    public partial class Form1 : Form
    {        
        #region Btn連線事件
        /// <summary>
        /// The button's own text is the connection state. "Connect" opens a link and sets up the UI
        /// for the detected model, and "Disconnect" resets the UI and closes the link. Any other
        /// text does nothing.
        /// </summary>
        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (btnConnect.Text == "Connect")
            {
                if (rbUSB.Checked)
                {
                    // USB is treated as a serial COM link. int.Parse throws if the baud rate box
                    // does not hold a whole number.
                    cc = new ConnectionClass()
                    {
                        CType = ConnectType.COM,
                        Port = cmbPort.Text,
                        Baudrate = int.Parse(cmbBaudrate.Text)
                    };

                    icom = new BKSerialPort(cc.Port, cc.Baudrate);
                }
                else if (rbGPIB.Checked)
                {
                    // The address is the text after the first '-' in the combo box, so "A-5" gives
                    // Port "5". Text with no '-' makes Split return one element, and indexing [1]
                    // throws.
                    cc = new ConnectionClass()
                    {
                        CType = ConnectType.GPIB,
                        Port = cmbAddress.Text.Split('-')[1]
                    };

                    // The parsed address is cast to byte, so values above 255 wrap; for example
                    // 260 becomes 4.
                    icom = new BKGPIB(0, (byte)Convert.ToInt32(cc.Port));
                }

                // Any exception from Open, including one caused by no transport having been built,
                // is shown. The handler then returns before any connection state is set.
                try
                {
                    icom.Open();
                }
                catch (Exception ex)
                {
                    MessageBox.Show("Open Communication Error: " + ex.Message);
                    return;
                }

                // The identification query also tests the link: a reply containing "Fail" counts
                // as a communication error, and the link is closed again.
                string retMsg = ExecuteCommand(icom, cc, true, "*IDN?");
                if (retMsg.Contains("Fail"))
                {
                    MessageBox.Show("Communication error.");
                    CloseConnect();
                    return;
                }
                else
                {
                    // Models are matched as substrings of the *IDN? reply. When several entries
                    // match, the first one in productList is chosen, so list order matters when
                    // one model name contains another.
                    if (productList.Count(t => retMsg.Contains(t.Model)) > 0)
                    {
                        runProduct = productList.Where(t => retMsg.Contains(t.Model)).First();
                        this.Text +=  " - " + runProduct.Name;
                    }
                    else
                    {
                        MessageBox.Show("This machine does not support.");
                        CloseConnect();
                        return;
                    }

                    // vp and ip hold one '0' for each decimal place shown for voltage and current.
                    // For example, VoltPoint 3 gives "000", which becomes the format "0.000" in
                    // the charts and grid.
                    vp = string.Empty;
                    ip = string.Empty;
                    for (int i = 0; i < runProduct.VoltPoint; i++) vp += "0";
                    for (int i = 0; i < runProduct.CurrPoint; i++) ip += "0";


                    // Only these two models show the range group. Its radio buttons follow the
                    // RANG? reply, and any reply other than "HIGH" is shown as low.
                    if (runProduct.Model == "DR2004" || runProduct.Model == "DR2005")
                    {
                        gbxLevel.Visible = true;
                        lbWarning.Visible = true;
                        level = ExecuteCommand(icom, cc, true, "RANG?").Trim();
                        if (level == "HIGH") rbHigh.Checked = true;
                        else rbLow.Checked = true;
                    }
                    else
                    {
                        gbxLevel.Visible = false;
                        lbWarning.Visible = false;
                    }

                    //設定狀態
                    isConnect = true;
                    // The mode group is locked while connected, so the selected mode keeps
                    // matching the cc and icom in use.
                    gbxComMode.Enabled = false;
                    btnConnect.Text = "Disconnect";
                    btnConnect.BackColor = Color.LightGreen;
                    // Pages 1 and 2 are the Program Setting and Online Test tabs. EnabledControl
                    // walks all of their nested controls.
                    EnabledControl(tabMain.TabPages[1].Controls, true);
                    EnabledControl(tabMain.TabPages[2].Controls, true);

                    //更改Program Setting介面規格
                    if (runProduct.SpecVolt2 != 0)
                    {
                        // A non-zero SpecVolt2 makes the headers list both ratings; for example,
                        // 30 and 60 give "V(30/60V)".
                        dgvProgram.Columns["Column3"].HeaderText = string.Format("V({0}/{1}V)", runProduct.SpecVolt1, runProduct.SpecVolt2);
                        dgvProgram.Columns["Column5"].HeaderText = string.Format("I({0}/{1}A)", runProduct.SpecCurr1, runProduct.SpecCurr2);
                        dgvOnlineTest.Columns["Col2"].HeaderText = string.Format("V({0}/{1}V)", runProduct.SpecVolt1, runProduct.SpecVolt2);
                        dgvOnlineTest.Columns["Col3"].HeaderText = string.Format("I({0}/{1}A)", runProduct.SpecCurr1, runProduct.SpecCurr2);
                    }
                    else
                    {
                        dgvProgram.Columns["Column3"].HeaderText = string.Format("V({0}V)", runProduct.SpecVolt1);
                        dgvProgram.Columns["Column5"].HeaderText = string.Format("I({0}A)", runProduct.SpecCurr1);
                        dgvOnlineTest.Columns["Col2"].HeaderText = string.Format("V({0}V)", runProduct.SpecVolt1);
                        dgvOnlineTest.Columns["Col3"].HeaderText = string.Format("I({0}A)", runProduct.SpecCurr1);
                    }
                    

                    dgvProgram.Columns["Column4"].HeaderText = string.Format("SRV({0}V)", runProduct.Slewrate);


                    //機種判斷
                    if (runProduct.Channel == 2)
                    {
                        //雙通道規格
                        if (runProduct.SpecVolt2 != 0)
                        {
                            // Columns 6 to 8 and Col4/Col5 hold the second channel. They get the
                            // same header rules as channel 1 and are hidden again for
                            // single-channel models.
                            dgvProgram.Columns["Column6"].HeaderText = string.Format("V({0}/{1}V)", runProduct.SpecVolt1, runProduct.SpecVolt2);
                            dgvProgram.Columns["Column8"].HeaderText = string.Format("I({0}/{1}A)", runProduct.SpecCurr1, runProduct.SpecCurr2);
                            dgvOnlineTest.Columns["Col4"].HeaderText = string.Format("V({0}/{1}V)", runProduct.SpecVolt1, runProduct.SpecVolt2);
                            dgvOnlineTest.Columns["Col5"].HeaderText = string.Format("I({0}/{1}A)", runProduct.SpecCurr1, runProduct.SpecCurr2);
                        }
                        else
                        {
                            dgvProgram.Columns["Column6"].HeaderText = string.Format("V({0}V)", runProduct.SpecVolt1);
                            dgvProgram.Columns["Column8"].HeaderText = string.Format("I({0}A)", runProduct.SpecCurr1);
                            dgvOnlineTest.Columns["Col4"].HeaderText = string.Format("V({0}V)", runProduct.SpecVolt1);
                            dgvOnlineTest.Columns["Col5"].HeaderText = string.Format("I({0}A)", runProduct.SpecCurr1);
                        }
                        dgvProgram.Columns["Column7"].HeaderText = string.Format("SRV({0}V)", runProduct.Slewrate);

                        gbxCH1.Text = "CH1";
                        gbxCH2.Visible = true;
                        dgvProgram.Columns["Column6"].Visible = true;
                        dgvProgram.Columns["Column7"].Visible = true;
                        dgvProgram.Columns["Column8"].Visible = true;
                        dgvOnlineTest.Columns["Col4"].Visible = true;
                        dgvOnlineTest.Columns["Col5"].Visible = true;

                        // The chart axes use the composite format "{0:0.000}" style, so they show
                        // the same decimal places as the grid.
                        chartVoltCH1.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0." + vp + "}";
                        chartCurrCH1.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0." + ip + "}";
                        chartVoltCH2.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0." + vp + "}";
                        chartCurrCH2.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0." + ip + "}";
                    }
                    else
                    {
                        // Single-channel models hide every second-channel column, and the CH1
                        // group loses its title because there is nothing to tell apart.
                        dgvProgram.Columns["Column6"].Visible = false;
                        dgvProgram.Columns["Column7"].Visible = false;
                        dgvProgram.Columns["Column8"].Visible = false;
                        dgvOnlineTest.Columns["Col4"].Visible = false;
                        dgvOnlineTest.Columns["Col5"].Visible = false;


                        gbxCH1.Text = "";
                        gbxCH2.Visible = false;
                        chartVoltCH1.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0." + vp + "}";
                        chartCurrCH1.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0." + ip + "}";
                    }
                }
            }
            else if (btnConnect.Text == "Disconnect")
            {
                //設定狀態
                isConnect = false;
                // Disconnect first resets the UI state and only then closes the link.
                btnConnect.Text = "Connect";
                gbxComMode.Enabled = true;
                gbxLevel.Visible = false;
                lbWarning.Visible = false;
                btnConnect.BackColor = Color.Transparent;
                // The base window title is recovered by keeping the text before the first '-',
                // which removes the " - Name" added on connect.
                this.Text = this.Text.Split('-')[0].Trim();

                EnabledControl(tabMain.TabPages[1].Controls, false);
                EnabledControl(tabMain.TabPages[2].Controls, false);

                // Program and online-test data are reset, so the next connection, possibly to
                // another model, starts from defaults.
                InitializeProgramSetting();
                InitializeOnlineTest();
                CloseConnect();
            }
        }
        #endregion

        #region 主分頁-tab選擇
        private void tabMain_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (tabMain.SelectedIndex == 0)
            {
                // The ◆ marks the selected tab. Each branch rewrites all three titles so that only
                // one carries the mark.
                tabMain.TabPages[0].Text = "◆ Communication Setting";
                tabMain.TabPages[1].Text = "Program Setting";
                tabMain.TabPages[2].Text = "Online Test";
            }
            else if (tabMain.SelectedIndex == 1)
            {
                tabMain.TabPages[0].Text = "Communication Setting";
                tabMain.TabPages[1].Text = "◆ Program Setting";
                tabMain.TabPages[2].Text = "Online Test";
            }
            else if (tabMain.SelectedIndex == 2)
            {
                tabMain.TabPages[0].Text = "Communication Setting";
                tabMain.TabPages[1].Text = "Program Setting";
                tabMain.TabPages[2].Text = "◆ Online Test";
            }
        }

        //執行中不能切換tab
        private void tabMain_Selecting(object sender, TabControlCancelEventArgs e)
        {
            // Cancelling the Selecting event keeps the current tab while either the program run
            // flag or the online run flag is set.
            if (isProgramRun || isOnlineRun) e.Cancel = true;
        } 
        #endregion

        #region 傳送事件
        private void btnSend_Click(object sender, EventArgs e)
        {
            if (isConnect && txtCmd.Text.Length > 0)
            {
                // A command ending in '?' is sent with the reply flag true, as *IDN? is on
                // connect. Any other command is sent with false. The return value is not used
                // here.
                if (txtCmd.Text[txtCmd.Text.Length - 1] == '?')
                {
                    ExecuteCommand(icom, cc, true, txtCmd.Text);
                }
                else
                {
                    ExecuteCommand(icom, cc, false, txtCmd.Text);
                }
            }
        } 
        #endregion

        /// <summary>
        /// 開啟Windows裝置管理員
        /// </summary>
        private void picbDevice_Click(object sender, EventArgs e)
        {
            // Process.Start passes the .msc name to the shell, which opens the console.
            Process.Start("Devmgmt.msc");
        }

        #region 連線後控制項啟動列表
        /// <summary>
        /// Recursively sets Enabled on every control except Labels, Panels and the listed names,
        /// which keep their own state. The type check is exact, so a subclass of Label is still
        /// toggled. Recursion also descends into excluded controls, so the children of a Panel are
        /// toggled.
        /// </summary>
        private void EnabledControl(Control.ControlCollection controls, bool state)
        {
            string[] excludeName = { "cmbLoop", "txtVoltCH1", "txtVoltCH2", "txtCurrCH1", "txtCurrCH2", "txtCount" };

            foreach (Control c in controls)
            {
                if (c.GetType() != (typeof(Label)) &&
                    c.GetType() != (typeof(Panel)) &&
                    !excludeName.Contains(c.Name)) c.Enabled = state;

                EnabledControl(c.Controls, state);
            }
        } 
        #endregion

        private void cmbProgram_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Single throws unless exactly one program has this Index, and int.Parse throws on
            // empty text.
            ProgramSetting ps = programSettingList.Single(t => t.Index == int.Parse(cmbProgram.Text));
            txtRepeat.Text = ps.Repeat.ToString();
            cmbNext.Text = ps.NextIndex.ToString();


            cmbStep.Items.Clear();
            // The step choices run from 0 to the most this program may hold: 150, minus the steps
            // used by all programs, plus this program's own steps. For example, with 100 used in
            // total and 20 here, the choices are 0 to 70.
            for (int i = 0; i <= (150 - programSettingList.Sum(t => t.ValueList.Count) + ps.ValueList.Count); i++) cmbStep.Items.Add(i);

            // Setting Text to a listed item can raise cmbStep_SelectedIndexChanged. With an equal
            // count, that handler adds nothing and only refreshes the grid and chart.
            cmbStep.Text = ps.ValueList.Count.ToString();
            lbStepCount.Text = string.Format("Used Steps = {0} / 150", programSettingList.Sum(t => t.ValueList.Count));

            UpdateProgramChart(ps);
        }

        private void cmbStep_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This shrinks or grows the current program's ValueList to the chosen count. Only
            // shrinking asks for confirmation.
            ProgramSetting ps = programSettingList.Single(t => t.Index == int.Parse(cmbProgram.Text));

            //新值較少
            if (int.Parse(cmbStep.Text) < ps.ValueList.Count)
            {
                if (MessageBox.Show("This action will be remove existing items.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) { cmbStep.Text = ps.ValueList.Count.ToString(); return; }
                // Trims from the tail so the kept steps keep their orders 1..N; answering No
                // leaves the list unchanged and puts its count back in the combo box.
                ps.ValueList.RemoveRange(int.Parse(cmbStep.Text), ps.ValueList.Count - int.Parse(cmbStep.Text));
            }
            //新值較多
            else
            {
                // New steps take consecutive Orders after the current count, so a count going from
                // 3 to 5 adds Orders 4 and 5. This assumes the existing Orders are 1 to N.
                // Defaults are 0.01 on-time, 0 V, 0.1 A and the model's slew rate, and
                // dual-channel models fill both channels.
                for (int i = (ps.ValueList.Count + 1); i <= int.Parse(cmbStep.Text); i++)
                {
                    if (runProduct.Channel == 1)
                        ps.ValueList.Add(new ProgramValue()
                        {
                            Order = i,
                            OnTime = 0.01,
                            Volt1 = 0,
                            Curr1 = 0.1,
                            SRV1 = runProduct.Slewrate
                        });
                    else
                        ps.ValueList.Add(new ProgramValue()
                        {
                            Order = i,
                            OnTime = 0.01,
                            Volt1 = 0,
                            Curr1 = 0.1,
                            SRV1 = runProduct.Slewrate,
                            Volt2 = 0,
                            Curr2 = 0.1,
                            SRV2 = runProduct.Slewrate
                        });
                }
            }

            // The grid and chart are rebuilt from the changed list so they match it.
            UpdateProgramDataGridView(ps.ValueList);

            UpdateProgramChart(ps);
        }

        private void cmbNext_SelectedIndexChanged(object sender, EventArgs e)
        {
            ProgramSetting ps = programSettingList.Single(t => t.Index == int.Parse(cmbProgram.Text));
            // Only NextIndex of the selected program changes, and no refresh is needed.
            ps.NextIndex = int.Parse(cmbNext.Text);
        }

        private void dgvProgram_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Clicks on the Order column and the header row are ignored. Any other cell opens the
            // editor for the whole row.
            if (e.ColumnIndex > 0 && e.RowIndex >= 0)
            {
                ProgramValue pv = new ProgramValue();
                if (runProduct.Channel == 1)
                {
                    // Cells are read by position: 0 Order, 1 OnTime, 2 Volt1, 3 SRV1 and 4 Curr1.
                    pv.Order = Convert.ToInt32(dgvProgram.Rows[e.RowIndex].Cells[0].Value);
                    pv.OnTime = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[1].Value);
                    pv.Volt1 = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[2].Value);
                    pv.SRV1 = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[3].Value);
                    pv.Curr1 = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[4].Value);

                    // The dialog works on this copy. The list entry, found by Order, changes only
                    // on OK, and Single throws if Orders are not unique.
                    EditProgram_CH1 epc1 = new EditProgram_CH1(runProduct, pv);
                    if (epc1.ShowDialog() == DialogResult.OK)
                    {
                        ProgramSetting ps = programSettingList.Single(t => t.Index == int.Parse(cmbProgram.Text));
                        ProgramValue temp = ps.ValueList.Single(t => t.Order == pv.Order);
                        temp.OnTime = epc1.pv.OnTime;
                        temp.Volt1 = epc1.pv.Volt1;
                        temp.SRV1 = epc1.pv.SRV1;
                        temp.Curr1 = epc1.pv.Curr1;
                        UpdateProgramDataGridView(ps.ValueList);
                        UpdateProgramChart(ps);
                    }
                }
                else if (runProduct.Channel == 2)
                {
                    // The dual-channel path reads the same first five cells, plus 5 Volt2, 6 SRV2
                    // and 7 Curr2.
                    pv.Order = Convert.ToInt32(dgvProgram.Rows[e.RowIndex].Cells[0].Value);
                    pv.OnTime = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[1].Value);
                    pv.Volt1 = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[2].Value);
                    pv.SRV1 = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[3].Value);
                    pv.Curr1 = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[4].Value);
                    pv.Volt2 = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[5].Value);
                    pv.SRV2 = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[6].Value);
                    pv.Curr2 = Convert.ToDouble(dgvProgram.Rows[e.RowIndex].Cells[7].Value);

                    EditProgram_CH2 epc2 = new EditProgram_CH2(runProduct, pv);
                    if (epc2.ShowDialog() == DialogResult.OK)
                    {
                        ProgramSetting ps = programSettingList.Single(t => t.Index == int.Parse(cmbProgram.Text));
                        ProgramValue temp = ps.ValueList.Single(t => t.Order == pv.Order);
                        temp.OnTime = epc2.pv.OnTime;
                        temp.Volt1 = epc2.pv.Volt1;
                        temp.SRV1 = epc2.pv.SRV1;
                        temp.Curr1 = epc2.pv.Curr1;
                        temp.Volt2 = epc2.pv.Volt2;
                        temp.SRV2 = epc2.pv.SRV2;
                        temp.Curr2 = epc2.pv.Curr2;

                        UpdateProgramDataGridView(ps.ValueList);
                        UpdateProgramChart(ps);
                    }
                }
            }
        }

        private void dgvProgram_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Voltage and slew-rate columns (2, 3, 5, 6) are shown with vp decimals, and current
            // columns (4, 7) with ip decimals.
            if (e.ColumnIndex == 2 || e.ColumnIndex == 3 || e.ColumnIndex == 5 || e.ColumnIndex == 6)
                e.Value = Convert.ToDouble(e.Value).ToString("0." + vp +"\"");
            else if (e.ColumnIndex == 4 || e.ColumnIndex == 7)
                e.Value = Convert.ToDouble(e.Value).ToString("0." + ip + "\"");
        }

        private void txt_TextChanged(object sender, EventArgs e)
        {
            // Several text boxes share this handler. When TryParse fails, v is 0 and the text is
            // replaced with "0". Writing Text raises TextChanged again, which reruns this handler
            // on the new text.
            int v;
            if (!(int.TryParse((sender as TextBox).Text, out v))) (sender as TextBox).Text = "0";
            if (v < 0) (sender as TextBox).Text = "0";

            if ((sender as TextBox).Name == "txtRepeat")
            {
                // Repeat is capped at 5000 and stored in the selected program. Typing "6000", for
                // example, leaves the text "5000" and Repeat 5000.
                if (v > 5000)
                {
                    v = 5000;
                    (sender as TextBox).Text = "5000";
                }
                programSettingList.Single(t => t.Index == int.Parse(cmbProgram.Text)).Repeat = v;
            }
            else if ((sender as TextBox).Name == "txtDelayTime")
            {
                // The delay and measure boxes are only capped here, at 3000 and 1800000. This
                // handler does not store their values.
                if (v > 3000) (sender as TextBox).Text = "3000";
            }
            else if ((sender as TextBox).Name == "txtMeasTime")
            {
                if (v > 1800000) (sender as TextBox).Text = "1800000";
            }
        }

        /// <summary>
        /// Converts the list to a DataTable and marks Order unique, so duplicate Orders throw here
        /// instead of reaching the grid. ClearSelection removes the cell selected by default after
        /// binding.
        /// </summary>
        private void UpdateProgramDataGridView(List<ProgramValue> list)
        {
            //頁面設定
            DataTable dt = ListtoDataTableConverter.ToDataTable(list);
            dt.Columns["Order"].Unique = true;
            dgvProgram.DataSource = null;
            dgvProgram.DataSource = dt;
            dgvProgram.ClearSelection();
        }

        /// <summary>
        /// Plots Volt1 and Volt2 against the running total of OnTime, with each step as a point at
        /// its start time. A closing point repeats the last voltage at the total time. For example,
        /// (0.5 s, 10 V) then (1 s, 20 V) gives (0,0), (0,10), (0.5,20), (1.5,20).
        /// </summary>
        private void UpdateProgramChart(ProgramSetting ps)
        {
            //更新Used Steps
            lbStepCount.Text = string.Format("Used Steps = {0} / 150", programSettingList.Sum(t => t.ValueList.Count));

            //圖表設定
            programChart.Series[0].Points.Clear();
            programChart.Series[1].Points.Clear();
            double TotalTime = 0, maxVolt = 0;
            programChart.Series[0].Points.Add(new DataPoint() { XValue = 0, YValues = new double[1] { 0 } });
            programChart.Series[1].Points.Add(new DataPoint() { XValue = 0, YValues = new double[1] { 0 } });
            for (int i = 0; i < ps.ValueList.Count; i++)
            {
                if (maxVolt < ps.ValueList[i].Volt1) maxVolt = ps.ValueList[i].Volt1;
                if (maxVolt < ps.ValueList[i].Volt2) maxVolt = ps.ValueList[i].Volt2;

                programChart.Series[0].Points.Add(new DataPoint() { XValue = TotalTime, YValues = new double[1] { ps.ValueList[i].Volt1 } });
                programChart.Series[1].Points.Add(new DataPoint() { XValue = TotalTime, YValues = new double[1] { ps.ValueList[i].Volt2 } });
                TotalTime += ps.ValueList[i].OnTime;
            }
            if (ps.ValueList.Count > 0)
            {
                programChart.Series[0].Points.Add(new DataPoint() { XValue = TotalTime, YValues = new double[1] { ps.ValueList[ps.ValueList.Count - 1].Volt1 } });
                programChart.Series[1].Points.Add(new DataPoint() { XValue = TotalTime, YValues = new double[1] { ps.ValueList[ps.ValueList.Count - 1].Volt2 } });
                programChart.ChartAreas[0].AxisX.Maximum = TotalTime;
            }
            // When all voltages are zero the Y maximum is set to 1. An empty list leaves the X
            // maximum at its previous value.
            if (maxVolt == 0) maxVolt = 1;
            programChart.ChartAreas[0].AxisY.Maximum = maxVolt;
        }

        private void btnNew_Click(object sender, EventArgs e)
        {
            // Confirmation is asked only when any program holds steps; with none, the reset runs
            // without asking.
            if (programSettingList.Sum(t => t.ValueList.Count) > 0)
            {
                if (MessageBox.Show("This action will be remove existing items.", "Warning", MessageBoxButtons.YesNo, MessageBoxIcon.Exclamation) == DialogResult.No) return;
            }
            // The programs are reset first, and then program "1" is selected so the editor shows a
            // valid entry.
            InitializeProgramSetting();
            cmbProgram.Text = "1";
        }
    }
}
