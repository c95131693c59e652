/*
 * Main window of the tool. On Load it titles the window from the executable name and makes sure
 * three working folders exist. It then starts a System.Timers timer that reads the serial port
 * names on a pool thread and posts them to the UI thread, so the port list stays current while the
 * form is open. DataInitial fills the selection lists and creates ten empty program settings, one
 * per program number. It also styles the program chart and the four channel charts. Radio buttons
 * switch the connection inputs between port and address selection, a helper keeps a newest-first
 * command log, and closing the form calls CloseConnect.
 */
namespace Program_Software
{
    using System;
    using System.Windows.Forms;
    using System.IO;
    using LanveTra;
    using System.IO.Ports;
    using System.ComponentModel;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Timers;
    using System.Threading;
    using System.Resources;
    using System.Linq;
    using System.Windows.Forms.DataVisualization.Charting;

    /// <summary>
    /// Defines the <see cref="Form1" />.
    /// </summary>
    public partial class Form1 : Form
    {
        /// <summary>
        /// Defines the delegate UpdateComport.
        /// </summary>
        /// <param name="source">The source<see cref="string[]"/>.</param>
        private delegate void UpdateComport(string[] source);

        /// <summary>
        /// Control fields for the form layout. They stay null until InitializeComponent assigns
        /// them in the constructor, and Form1_Load, DataInitial and the handlers below dereference
        /// many of them. A control renamed or removed here must also be changed in those methods.
        /// </summary>
        private System.Windows.Forms.TabControl tabMain;
        /// <summary>
        /// tabPage2 and tabPage3 are also looked up by string key in DataInitial.
        /// TabPages["tabPage2"] matches the page's Name property, so renaming a page without
        /// updating that key makes the lookup return null and the following .Controls access throw.
        /// </summary>
        private System.Windows.Forms.TabPage tabPage1;
        private System.Windows.Forms.TabPage tabPage2;
        private System.Windows.Forms.TabPage tabPage3;
        private System.Windows.Forms.GroupBox groupBox3;
        private System.Windows.Forms.Button btnSend;
        private System.Windows.Forms.TextBox txtCmd;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Button btnConnect;
        private System.Windows.Forms.GroupBox gbxComMode;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.PictureBox pictureBox1;
        /// <summary>
        /// lbxCmd is the only list box whose length UpdateCmdListBoxHandler limits. It identifies
        /// this box by comparing Name values.
        /// </summary>
        private System.Windows.Forms.ListBox lbxCmd;
        private System.Windows.Forms.Label label4;
        /// <summary>
        /// rbUSB and rbGPIB are told apart in rb_CheckedChanged by their Name strings, so those
        /// names must stay exactly "rbUSB" and "rbGPIB".
        /// </summary>
        private System.Windows.Forms.RadioButton rbUSB;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.ComboBox cmbBaudrate;
        private System.Windows.Forms.Label label5;
        /// <summary>
        /// cmbPort's items are rebuilt from SerialPort.GetPortNames whenever the timer finds a
        /// different number of ports. Any item added here by hand is lost on the next rebuild.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbPort;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.ComboBox cmbAddress;
        private System.Windows.Forms.RadioButton rbGPIB;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button btnSaveAs;
        private System.Windows.Forms.Button btnLoad;
        private System.Windows.Forms.Button btnNew;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.ComboBox cmbProgram;
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.TextBox txtRepeat;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.ComboBox cmbStep;
        private System.Windows.Forms.Label label11;
        private System.Windows.Forms.Label label14;
        /// <summary>
        /// cmbNext gets 0 followed by 1 to 10 (eleven items). cmbProgram and cmbSelectProgram get
        /// only 1 to 10, so the extra 0 entry exists only in this list.
        /// </summary>
        private System.Windows.Forms.ComboBox cmbNext;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label lbStepCount;
        private System.Windows.Forms.DataGridView dgvProgram;
        private System.Windows.Forms.DataVisualization.Charting.Chart programChart;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.GroupBox groupBox4;
        private System.Windows.Forms.GroupBox groupBox5;
        private System.Windows.Forms.Button btnProgramStop;
        private System.Windows.Forms.Button btnProgramRun;
        private System.Windows.Forms.Button btnSendDut;
        private System.Windows.Forms.Button btnReadDut;
        private System.Windows.Forms.ListBox lbxProgram;
        private System.Windows.Forms.ComboBox cmbSelectProgram;
        private System.Windows.Forms.PictureBox picbDevice;
        private System.Windows.Forms.BindingSource programValueBindingSource;
        private System.Windows.Forms.GroupBox gbxLoop;
        private System.Windows.Forms.ComboBox cmbLoop;
        private System.Windows.Forms.CheckBox ckbEnable;
        private System.Windows.Forms.Button btnOnlineTest;
        private System.Windows.Forms.Button btnOnlineSave;
        private System.Windows.Forms.Button btnOnlineLoad;
        private System.Windows.Forms.Button btnOnlineEdit;
        private System.Windows.Forms.Button btnOnlineNew;
        private System.Windows.Forms.TextBox txtMeasTime;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.TextBox txtDelayTime;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label lbRunDelayTime;
        private System.Windows.Forms.Button btnUpMeas;
        private System.Windows.Forms.Button btnUpDelay;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label label18;
        private System.Windows.Forms.Label lbRunMeasTime;
        private System.Windows.Forms.Button btnAddStep;
        private System.Windows.Forms.DataGridView dgvOnlineTest;
        private System.Windows.Forms.GroupBox gbxCH2;
        private System.Windows.Forms.GroupBox gbxCH1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCurrCH2;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartVoltCH2;
        private System.Windows.Forms.TextBox txtCurrCH1;
        private System.Windows.Forms.TextBox txtVoltCH1;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartCurrCH1;
        private System.Windows.Forms.DataVisualization.Charting.Chart chartVoltCH1;
        private System.Windows.Forms.TextBox txtCurrCH2;
        private System.Windows.Forms.TextBox txtVoltCH2;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.BindingSource onlineTestSettingBindingSource;
        private System.Windows.Forms.TextBox txtCount;
        private System.Windows.Forms.TextBox txtLog;
        private System.Windows.Forms.GroupBox gbxLevel;
        private System.Windows.Forms.RadioButton rbLow;
        private System.Windows.Forms.RadioButton rbHigh;
        private System.Windows.Forms.Label label24;
        private System.Windows.Forms.Label label25;
        private System.Windows.Forms.Button btnOnlineStop;
        private System.Windows.Forms.Label lbWarning;
        private System.Windows.Forms.DataGridViewButtonColumn Index;
        private System.Windows.Forms.DataGridViewTextBoxColumn Index1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col1;
        private System.Windows.Forms.DataGridViewTextBoxColumn col2;
        private System.Windows.Forms.DataGridViewTextBoxColumn col3;
        private System.Windows.Forms.DataGridViewTextBoxColumn col4;
        private System.Windows.Forms.DataGridViewTextBoxColumn col5;
        private System.Windows.Forms.DataGridViewTextBoxColumn timeValueDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn timeUnitDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn runSecondeDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column1;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column2;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column3;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column4;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column5;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column6;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column7;
        private System.Windows.Forms.DataGridViewTextBoxColumn Column8;

        /// <summary>
        /// Built-in catalog of 21 entries. Several entries with different Name values share a Model
        /// and carry identical figures, so a model's figures appear under more than one name. In
        /// every entry SpecVolt2 is twice SpecVolt1 and SpecCurr2 is half SpecCurr1, except the two
        /// 400-volt entries, which use 600 and 0.350. Each Remainder value is 2% of a spec value:
        /// for example, RemainderVolt2 0.4 is 2% of SpecVolt2 20, and RemainderCurr1 0.06 is 2% of
        /// SpecCurr1 3. RemainderCurr2 is set only on the 100-volt and 400-volt entries. Channel is
        /// 2 on four entries and 1 on the rest.
        /// </summary>
        private List<Product> productList = new List<Product>() {
            new Product{ Name = "DR 1001", Model = "DR1001", SpecVolt1 = 10.000, SpecVolt2 = 20.000, SpecCurr1 = 10.000, SpecCurr2 = 5.000, Channel = 1, Slewrate = 2.5, RemainderVolt2 = 0.4, RemainderCurr1 = 0.2, VoltPoint = 3, CurrPoint = 3 },
            new Product{ Name = "DR 1002", Model = "DR1002", SpecVolt1 = 35.000, SpecVolt2 = 70.000, SpecCurr1 = 3.000, SpecCurr2 = 1.500, Channel = 1, Slewrate = 7, RemainderVolt2 = 1.4, RemainderCurr1 = 0.06, VoltPoint = 3, CurrPoint = 4 },
            new Product{ Name = "DR 1201", Model = "DR1201", SpecVolt1 = 10.000, SpecVolt2 = 20.000, SpecCurr1 = 10.000, SpecCurr2 = 5.000, Channel = 2, Slewrate = 2.5, RemainderVolt2 = 0.4, RemainderCurr1 = 0.2, VoltPoint = 3, CurrPoint = 3 },
            new Product{ Name = "DR 1202", Model = "DR1202", SpecVolt1 = 35.000, SpecVolt2 = 70.000, SpecCurr1 = 3.000, SpecCurr2 = 1.500, Channel = 2, Slewrate = 7, RemainderVolt2 = 1.4, RemainderCurr1 = 0.06, VoltPoint = 3, CurrPoint = 4 },
            new Product{ Name = "DR 2001", Model = "DR2001", SpecVolt1 = 18.000, SpecVolt2 = 36.000, SpecCurr1 = 8.000, SpecCurr2 = 4.000, Channel = 1, Slewrate = 4.5, RemainderVolt2 = 0.72, RemainderCurr1 = 0.16, VoltPoint = 3, CurrPoint = 3 },
            new Product{ Name = "DR 2002", Model = "DR2002", SpecVolt1 = 10.000, SpecVolt2 = 20.000, SpecCurr1 = 20.000, SpecCurr2 = 10.000, Channel = 1, Slewrate = 2.5, RemainderVolt2 = 0.4, RemainderCurr1 = 0.4, VoltPoint = 3, CurrPoint = 3 },
            new Product{ Name = "DR 2003", Model = "DR2003", SpecVolt1 = 35.000, SpecVolt2 = 70.000, SpecCurr1 = 6.000, SpecCurr2 = 3.000, Channel = 1, Slewrate = 7, RemainderVolt2 = 1.4, RemainderCurr1 = 0.12, VoltPoint = 3, CurrPoint = 4 },
            new Product{ Name = "DR 2004", Model = "DR2004", SpecVolt1 = 100.000, SpecVolt2 = 200.000, SpecCurr1 = 2.000, SpecCurr2 = 1.000, Channel = 1, Slewrate = 6.666, RemainderVolt2 = 4, RemainderCurr1 = 0.04, RemainderCurr2 = 0.02, VoltPoint = 2, CurrPoint = 4 },
            new Product{ Name = "DR 2005", Model = "DR2005", SpecVolt1 = 400.000, SpecVolt2 = 600.000, SpecCurr1 = 0.500, SpecCurr2 = 0.350, Channel = 1, Slewrate = 15, RemainderVolt2 = 12, RemainderCurr1 = 0.010, RemainderCurr2 = 0.007 , VoltPoint = 2, CurrPoint = 5 },
            new Product{ Name = "9171", Model = "DR1001", SpecVolt1 = 10.000, SpecVolt2 = 20.000, SpecCurr1 = 10.000, SpecCurr2 = 5.000, Channel = 1, Slewrate = 2.5, RemainderVolt2 = 0.4, RemainderCurr1 = 0.2, VoltPoint = 3, CurrPoint = 3 },
            new Product{ Name = "9172", Model = "DR1002", SpecVolt1 = 35.000, SpecVolt2 = 70.000, SpecCurr1 = 3.000, SpecCurr2 = 1.500, Channel = 1, Slewrate = 7, RemainderVolt2 = 1.4, RemainderCurr1 = 0.06, VoltPoint = 3, CurrPoint = 4 },
            new Product{ Name = "9173", Model = "DR1201", SpecVolt1 = 10.000, SpecVolt2 = 20.000, SpecCurr1 = 10.000, SpecCurr2 = 5.000, Channel = 2, Slewrate = 2.5, RemainderVolt2 = 0.4, RemainderCurr1 = 0.2, VoltPoint = 3, CurrPoint = 3 },
            new Product{ Name = "9174", Model = "DR1202", SpecVolt1 = 35.000, SpecVolt2 = 70.000, SpecCurr1 = 3.000, SpecCurr2 = 1.500, Channel = 2, Slewrate = 7, RemainderVolt2 = 1.4, RemainderCurr1 = 0.06, VoltPoint = 3, CurrPoint = 4 },
            new Product{ Name = "9181", Model = "DR2001", SpecVolt1 = 18.000, SpecVolt2 = 36.000, SpecCurr1 = 8.000, SpecCurr2 = 4.000, Channel = 1, Slewrate = 4.5, RemainderVolt2 = 0.72, RemainderCurr1 = 0.16, VoltPoint = 3, CurrPoint = 3 },
            new Product{ Name = "9182", Model = "DR2002", SpecVolt1 = 10.000, SpecVolt2 = 20.000, SpecCurr1 = 20.000, SpecCurr2 = 10.000, Channel = 1, Slewrate = 2.5, RemainderVolt2 = 0.4, RemainderCurr1 = 0.4, VoltPoint = 3, CurrPoint = 3 },
            new Product{ Name = "9183", Model = "DR2003", SpecVolt1 = 35.000, SpecVolt2 = 70.000, SpecCurr1 = 6.000, SpecCurr2 = 3.000, Channel = 1, Slewrate = 7, RemainderVolt2 = 1.4, RemainderCurr1 = 0.12, VoltPoint = 3, CurrPoint = 4 },
            new Product{ Name = "9184", Model = "DR2004", SpecVolt1 = 100.000, SpecVolt2 = 200.000, SpecCurr1 = 2.000, SpecCurr2 = 1.000, Channel = 1, Slewrate = 6.666, RemainderVolt2 = 4, RemainderCurr1 = 0.04, RemainderCurr2 = 0.02, VoltPoint = 2, CurrPoint = 4 },
            new Product{ Name = "9185", Model = "DR2005", SpecVolt1 = 400.000, SpecVolt2 = 600.000, SpecCurr1 = 0.500, SpecCurr2 = 0.350, Channel = 1, Slewrate = 15, RemainderVolt2 = 12, RemainderCurr1 = 0.010, RemainderCurr2 = 0.007, VoltPoint = 2, CurrPoint = 5 },
            new Product{ Name = "IT6233", Model = "DR2003", SpecVolt1 = 35.000, SpecVolt2 = 70.000, SpecCurr1 = 6.000, SpecCurr2 = 3.000, Channel = 1, Slewrate = 7, RemainderVolt2 = 1.4, RemainderCurr1 = 0.12, VoltPoint = 3, CurrPoint = 4 },
            new Product{ Name = "IT6235", Model = "DR2004", SpecVolt1 = 100.000, SpecVolt2 = 200.000, SpecCurr1 = 2.000, SpecCurr2 = 1.000, Channel = 1, Slewrate = 6.666, RemainderVolt2 = 4, RemainderCurr1 = 0.04, RemainderCurr2 = 0.02, VoltPoint = 2, CurrPoint = 4 },
            new Product{ Name = "IT6236", Model = "DR2005", SpecVolt1 = 400.000, SpecVolt2 = 600.000, SpecCurr1 = 0.500, SpecCurr2 = 0.350, Channel = 1, Slewrate = 15, RemainderVolt2 = 12, RemainderCurr1 = 0.010, RemainderCurr2 = 0.007, VoltPoint = 2, CurrPoint = 5 }
        };

        /// <summary>
        /// Defines the isConnect.
        /// </summary>
        private bool isConnect = false;

        /// <summary>
        /// Defines the isProgramRun.
        /// </summary>
        private bool isProgramRun = false;

        private bool isOnlineRun = false;

        /// <summary>
        /// Defines the search_timer_Initial.
        /// </summary>
        private bool search_timer_Initial = false;

        /// <summary>
        /// Defines the runProduct.
        /// </summary>
        private Product runProduct = null;

        private LanveTra.ICommunication icom = null;
        private LanveTra.ConnectionClass cc = null;

        /// <summary>
        /// Plain pair of doubles used as one sample in each of the four per-channel point lists
        /// below.
        /// </summary>
        private class ChartPoint
        {
            public double X { get; set; }
            public double Y { get; set; }
        }

        /// <summary>
        /// Defines the CH1_Volt_List.
        /// </summary>
        private List<ChartPoint> CH1_Volt_List = new List<ChartPoint>();

        /// <summary>
        /// Defines the CH1_Curr_List.
        /// </summary>
        private List<ChartPoint> CH1_Curr_List = new List<ChartPoint>();

        /// <summary>
        /// Defines the CH2_Volt_List.
        /// </summary>
        private List<ChartPoint> CH2_Volt_List = new List<ChartPoint>();

        /// <summary>
        /// Defines the CH2_Curr_List.
        /// </summary>
        private List<ChartPoint> CH2_Curr_List = new List<ChartPoint>();

        /// <summary>
        /// Defines the programSettingList.
        /// </summary>
        private List<ProgramSetting> programSettingList = new List<ProgramSetting>();

        /// <summary>
        /// Defines the onlineTestSettingList.
        /// </summary>
        private List<OnlineTestSetting> onlineTestSettingList = new List<OnlineTestSetting>();

        /// <summary>
        /// Defines the search_timer.
        /// </summary>
        private System.Timers.Timer search_timer = new System.Timers.Timer();

        /// <summary>
        /// Defines the delayTime.
        /// </summary>
        private int delayTime = 400;

        /// <summary>
        /// Defines the measTime.
        /// </summary>
        private int measTime = 100;

        private bool isStopOnlineTest = true;

        private bool isEditOnlineTest = true;

        private int maxChartPoint = 100000;
        private string level = "HIGH";

        private string avgTime = string.Empty;

        private string vp = string.Empty;

        private string ip = string.Empty;
        /// <summary>
        /// Defines the components.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Initializes a new instance of the <see cref="Form1"/> class.
        /// </summary>
        public Form1()
        {
            // The controls must exist before Form1_Load runs, which is why they are created first.
            // Load and FormClosing are attached afterwards; Load fires when the form is first
            // shown and FormClosing when it is about to close.
            InitializeComponent();
            this.Load += new System.EventHandler(this.Form1_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing);
        }

        /// <summary>
        /// The Form1_Load.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void Form1_Load(object sender, EventArgs e)
        {
            // The path is split on both separator characters, so the last segment is the file name
            // whatever separator the path uses. Four characters are then cut off its end, which
            // assumes a four-character extension such as ".exe". For example, "...\Tool.exe" gives
            // the title "Tool". A file name shorter than four characters would make Remove throw.
            string[] splitPath = Application.ExecutablePath.Split('\\', '/');
            this.Text = splitPath[splitPath.Length -  1].Remove(splitPath[splitPath.Length - 1].Length - 4, 4);
            // The first interval is only 10 ms and search_timer_Initial is set, so the first port
            // scan happens almost at once after Load. The Elapsed handler then resets the interval
            // to one second.
            search_timer.Elapsed += search_timer_Elapsed;
            search_timer.Interval = 10;
            search_timer_Initial = true;
            search_timer.Enabled = true;
            // Each of the three folders is created under the startup folder only when it is
            // missing. Directory.CreateDirectory would also create any missing parent folders.
            if (!Directory.Exists(Application.StartupPath + "\\ProgramSetting_Script"))
                Directory.CreateDirectory(Application.StartupPath + "\\ProgramSetting_Script");
            if (!Directory.Exists(Application.StartupPath + "\\OnlineTest_Script"))
                Directory.CreateDirectory(Application.StartupPath + "\\OnlineTest_Script");
            if (!Directory.Exists(Application.StartupPath + "\\OnlineTest_Output"))
                Directory.CreateDirectory(Application.StartupPath + "\\OnlineTest_Output");
            // DataInitial runs after the timer is started. The port-list update still waits until
            // it finishes, because BeginInvoke only queues the call on the UI thread, and that
            // thread is busy inside this Load handler until it returns.
            DataInitial();
        }

        /// <summary>
        /// The Form1_FormClosing.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="FormClosingEventArgs"/>.</param>
        private void Form1_FormClosing(object sender, FormClosingEventArgs e)
        {
            // When "form closing" is triggered,and program software is still connecting,close device automatically.
            CloseConnect();
        }

        /// <summary>
        /// The DataInitial.
        /// </summary>
        private void DataInitial()
        {
            // false is passed to EnabledControl for the control collections of the second and
            // third tab pages. If either page name is not found, the lookup yields null and this
            // line throws.
            EnabledControl(tabMain.TabPages["tabPage2"].Controls, false);
            EnabledControl(tabMain.TabPages["tabPage3"].Controls, false);
            // If rb_CheckedChanged is attached to this button, setting Checked here runs it, which
            // disables cmbAddress and enables cmbPort.
            rbUSB.Checked = true;
            // Setting SelectedIndex to 0 requires the list to already hold at least one item from
            // the designer. An empty list throws ArgumentOutOfRangeException here.
            cmbAddress.SelectedIndex = 0;
            cmbLoop.SelectedIndex = 0;
            // 0 is added first so it sits at index 0, ahead of the program numbers. It matches the
            // NextIndex of 0 that every new ProgramSetting receives below.
            cmbNext.Items.Add(0);
            for (int i = 1; i <= 10; i++)
            {
                // The items are boxed ints, not strings, so any code reading them back must unbox
                // or convert them.
                cmbNext.Items.Add(i);
                cmbProgram.Items.Add(i);
                cmbSelectProgram.Items.Add(i);
                // Program numbers 1 to 10 are stored at list positions 0 to 9, so program n is
                // found at position n - 1. Each entry gets its own empty ValueList, so editing one
                // program's values never touches another's.
                programSettingList.Add(new ProgramSetting() { Index = i, Repeat = 0, NextIndex = 0, ValueList = new List<ProgramValue>() });
            }
            // These selections are made only after the loop has filled the lists. Index 0 then
            // refers to program 1 in both boxes.
            cmbProgram.SelectedIndex = 0;
            cmbSelectProgram.SelectedIndex = 0;
            lbWarning.Visible = false;
            // One Font object is shared by the header and row styles of both grids.
            Font tableFont = new Font("Arial", 9, FontStyle.Bold);
            dgvProgram.ColumnHeadersDefaultCellStyle.Font = tableFont;
            dgvProgram.RowsDefaultCellStyle.Font = tableFont;
            dgvOnlineTest.ColumnHeadersDefaultCellStyle.Font = tableFont;
            dgvOnlineTest.RowsDefaultCellStyle.Font = tableFont;

            // The axis minimums are pinned to 0 instead of being chosen automatically, so the
            // plots always start at the origin. Only the maximums still follow the data.
            programChart.ChartAreas[0].AxisX.Minimum = 0;
            programChart.ChartAreas[0].AxisY.Minimum = 0;
            // Y labels show three decimals: 12.5 is shown as "12.500".
            programChart.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.000}";

            chartVoltCH1.ChartAreas[0].AxisX.Minimum = 0;
            chartVoltCH1.ChartAreas[0].AxisY.Minimum = 0;

            chartVoltCH2.ChartAreas[0].AxisX.Minimum = 0;
            chartVoltCH2.ChartAreas[0].AxisY.Minimum = 0;

            chartCurrCH1.ChartAreas[0].AxisX.Minimum = 0;
            chartCurrCH1.ChartAreas[0].AxisY.Minimum = 0;

            chartCurrCH2.ChartAreas[0].AxisX.Minimum = 0;
            chartCurrCH2.ChartAreas[0].AxisY.Minimum = 0;

            // All four measurement charts get gray, dashed major grid lines on both axes.
            chartVoltCH1.ChartAreas[0].AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartVoltCH1.ChartAreas[0].AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartVoltCH2.ChartAreas[0].AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartVoltCH2.ChartAreas[0].AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartCurrCH1.ChartAreas[0].AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartCurrCH1.ChartAreas[0].AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartCurrCH2.ChartAreas[0].AxisX.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartCurrCH2.ChartAreas[0].AxisY.MajorGrid.LineColor = System.Drawing.Color.Gray;
            chartVoltCH1.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartVoltCH1.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartVoltCH2.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartVoltCH2.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartCurrCH1.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartCurrCH1.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartCurrCH2.ChartAreas[0].AxisX.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;
            chartCurrCH2.ChartAreas[0].AxisY.MajorGrid.LineDashStyle = System.Windows.Forms.DataVisualization.Charting.ChartDashStyle.Dash;

            // Voltage labels use three decimals and current labels five. For example, a current of
            // 0.0025 is shown as "0.00250", where three decimals would round it to "0.003".
            chartVoltCH1.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.000}";
            chartVoltCH2.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.000}";
            chartCurrCH1.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00000}";
            chartCurrCH2.ChartAreas[0].AxisY.LabelStyle.Format = "{0:0.00000}";

            // software mouse actions
            chartVoltCH1.ChartAreas[0].CursorX.IsUserEnabled = true;
            // On each measurement chart the user can drag a selection along X and zoom into it.
            // The scrollbar is drawn inside the plot area so it doesn't shrink the chart's outer
            // layout. Only the X axis gets cursor and zoom; Y keeps its full range.
            chartVoltCH1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chartVoltCH1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chartVoltCH1.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;

            chartVoltCH2.ChartAreas[0].CursorX.IsUserEnabled = true;
            chartVoltCH2.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chartVoltCH2.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chartVoltCH2.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;

            chartCurrCH1.ChartAreas[0].CursorX.IsUserEnabled = true;
            chartCurrCH1.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chartCurrCH1.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chartCurrCH1.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;

            chartCurrCH2.ChartAreas[0].CursorX.IsUserEnabled = true;
            chartCurrCH2.ChartAreas[0].CursorX.IsUserSelectionEnabled = true;
            chartCurrCH2.ChartAreas[0].AxisX.ScaleView.Zoomable = true;
            chartCurrCH2.ChartAreas[0].AxisX.ScrollBar.IsPositionedInside = true;

            // StepLine draws a horizontal segment up to the next point and then a vertical jump,
            // so each value is held flat until the next one starts. Series[1] must already exist
            // in the chart, or the indexer throws.
            programChart.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;
            programChart.Series[1].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.StepLine;

            // Both axes of both program series are typed as Double, so X is treated as a number
            // rather than a date or category.
            programChart.Series[0].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            programChart.Series[0].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            programChart.Series[1].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            programChart.Series[1].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            // Series 0 is drawn in red and series 1 in blue, each two pixels wide.
            programChart.Series[0].Color = Color.Red;
            programChart.Series[1].Color = Color.Blue;
            programChart.Series[0].BorderWidth = 2;
            programChart.Series[1].BorderWidth = 2;


            // FastLine is the chart control's line type for large point counts. It draws quicker
            // than Line but doesn't support per-point styling such as markers.
            chartVoltCH1.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            chartVoltCH2.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            chartCurrCH1.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;
            chartCurrCH2.Series[0].ChartType = System.Windows.Forms.DataVisualization.Charting.SeriesChartType.FastLine;

            // Double value types on both axes keep X as a plain number for all four measurement
            // charts.
            chartVoltCH1.Series[0].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            chartVoltCH2.Series[0].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            chartCurrCH1.Series[0].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            chartCurrCH2.Series[0].XValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            chartVoltCH1.Series[0].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            chartVoltCH2.Series[0].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            chartCurrCH1.Series[0].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;
            chartCurrCH2.Series[0].YValueType = System.Windows.Forms.DataVisualization.Charting.ChartValueType.Double;

            // Voltage traces are lime and current traces yellow on both channels.
            chartVoltCH1.Series[0].Color = Color.Lime;
            chartVoltCH2.Series[0].Color = Color.Lime;
            chartCurrCH1.Series[0].Color = Color.Yellow;
            chartCurrCH2.Series[0].Color = Color.Yellow;
            chartVoltCH1.Series[0].BorderWidth = 2;
            chartVoltCH2.Series[0].BorderWidth = 2;
            chartCurrCH1.Series[0].BorderWidth = 2;
            chartCurrCH2.Series[0].BorderWidth = 2;
        }


        /// <summary>
        /// The search_timer_Elapsed.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="System.Timers.ElapsedEventArgs"/>.</param>
        private void search_timer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
        {
            // This runs only on the first tick. The timer is stopped, set to 1000 ms and
            // restarted, so every later tick comes one second after the previous one instead of
            // every 10 ms. Elapsed runs on a thread-pool thread, not the UI thread.
            if (search_timer_Initial)
            {
                search_timer_Initial = false;
                search_timer.Enabled = false;
                search_timer.Interval = 1000;
                search_timer.Enabled = true;
            }
            // The port names are read on the timer thread, but the combo box may only be touched
            // on the UI thread, so BeginInvoke queues UpdateComportHander there without waiting.
            // The array is cast to object so it is passed as a single argument; otherwise it would
            // be taken as the whole params array, and each port name would become a separate
            // argument.
            try
            {
                // detect com port exist or not.
                this.BeginInvoke(new UpdateComport(this.UpdateComportHander), (object)SerialPort.GetPortNames());
            }
            catch (Exception ex)
            {
                // Any exception from reading ports or from BeginInvoke is caught here, for example
                // one thrown once the window handle is gone while the form closes. Its text is
                // built and discarded, and the timer keeps ticking.
                ex.ToString();
            }
        }

        /// <summary>
        /// The UpdateComportHander.
        /// </summary>
        /// <param name="source">The source<see cref="string[]"/>.</param>
        private void UpdateComportHander(string[] source)
        {
            // The list is rebuilt only when the number of ports differs from the number of items.
            // A new list with the same length leaves the current items as they are.
            if (cmbPort.Items.Count != source.Length)
            {
                // The current text is saved before Clear, because clearing the items also drops
                // the selection. If that port is still present it stays selected; otherwise the
                // first port is chosen. For example, with "COM3" selected and a second port added,
                // "COM3" stays selected; if "COM3" is removed instead, index 0 is selected. With
                // no ports at all, the box is left empty.
                string content = cmbPort.Text;
                cmbPort.Items.Clear();
                cmbPort.Items.AddRange(source);
                if (source.Length > 0)
                {
                    if (source.Contains(content))
                        cmbPort.Text = content;
                    else
                        cmbPort.SelectedIndex = 0;
                }
            }
        }


        /// <summary>
        /// The UpdateCmdListBoxHandler.
        /// </summary>
        /// <param name="lbx">The lbx<see cref="ListBox"/>.</param>
        /// <param name="s">The s<see cref="string"/>.</param>
        private void UpdateCmdListBoxHandler(ref ListBox lbx, string s)
        {
            // Each new entry goes to the top, so the newest line is always first.
            lbx.Items.Insert(0, s);
            // The cap applies only when the list box is lbxCmd, matched by Name; any other list
            // box keeps every line. The check follows the insert, so the count never goes past
            // 499. With 499 items, an insert makes 500, and the oldest item at the bottom is
            // removed, bringing it back to 499.
            if (lbx.Name == lbxCmd.Name)
            {
                if (lbx.Items.Count >= 500)
                    lbx.Items.RemoveAt(lbx.Items.Count - 1);
            }
        }

        /// <summary>
        /// The rb_CheckedChanged.
        /// </summary>
        /// <param name="sender">The sender<see cref="object"/>.</param>
        /// <param name="e">The e<see cref="EventArgs"/>.</param>
        private void rb_CheckedChanged(object sender, EventArgs e)
        {
            // sender must be a RadioButton, or the cast throws InvalidCastException.
            RadioButton rb = (RadioButton)sender;
            if (rb.Name == "rbUSB")
            {
                // CheckedChanged fires both on the button being cleared and on the one being set.
                // Acting only when Checked is true means only the newly selected mode changes
                // which input is enabled. USB enables the port list and disables the address list.
                if (rb.Checked)
                {
                    cmbAddress.Enabled = false;
                    cmbPort.Enabled = true;
                }
            }
            else if (rb.Name == "rbGPIB")
            {
                // GPIB is the reverse: the address list is enabled and the port list disabled, so
                // only one of the two inputs can be changed at a time.
                if (rb.Checked)
                {
                    cmbAddress.Enabled = true;
                    cmbPort.Enabled = false;
                }
            }
        }
    }
}
