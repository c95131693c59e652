using System;
using System.Globalization;
using System.Windows.Forms;

namespace Program_Software
{
    /// <summary>
    /// Shared layout and range check of the four step editors: labelled TextBoxes in rows above
    /// OK and Cancel. A subclass adds its rows and overrides <see cref="Accept"/> to check them
    /// and fill its result; OK closes the dialog only when Accept returns true.
    /// </summary>
    public class EditStepForm : Form
    {
        private const int RowHeight = 28;

        /// <summary>
        /// The product whose limits the values are checked against.
        /// </summary>
        protected Product product;

        private int rowCount = 0;

        private System.Windows.Forms.Button btnOK;
        private System.Windows.Forms.Button btnCancel;

        protected EditStepForm(Product product)
        {
            this.product = product;
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(116, 20);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 100;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(197, 20);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 101;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // EditStepForm
            // 
            this.AcceptButton = this.btnOK;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(284, 55);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.btnCancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "EditStepForm";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Adds a row with the label "lbl" + name and the TextBox "txt" + name showing value, and
        /// moves the buttons below it.
        /// </summary>
        protected TextBox AddRow(string name, string caption, double value)
        {
            int top = 12 + rowCount * RowHeight;
            Label label = new Label();
            label.AutoSize = true;
            label.Location = new System.Drawing.Point(12, top + 3);
            label.Name = "lbl" + name;
            label.Text = caption;
            TextBox textBox = new TextBox();
            textBox.Location = new System.Drawing.Point(110, top);
            textBox.Name = "txt" + name;
            textBox.Size = new System.Drawing.Size(90, 20);
            textBox.TabIndex = rowCount;
            textBox.Text = value.ToString();
            this.Controls.Add(label);
            this.Controls.Add(textBox);
            rowCount++;

            top += RowHeight + 8;
            this.btnOK.Top = top;
            this.btnCancel.Top = top;
            this.ClientSize = new System.Drawing.Size(284, top + 35);
            return textBox;
        }

        /// <summary>
        /// Adds the "cmbUnit" list (sec, min, hr) right of txtTime, showing unit; an unknown unit
        /// shows "sec".
        /// </summary>
        protected ComboBox AddUnit(TextBox txtTime, string unit)
        {
            ComboBox cmbUnit = new ComboBox();
            cmbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cmbUnit.Items.AddRange(new object[] { "sec", "min", "hr" });
            cmbUnit.Location = new System.Drawing.Point(txtTime.Right + 6, txtTime.Top);
            cmbUnit.Name = "cmbUnit";
            cmbUnit.Size = new System.Drawing.Size(60, 20);
            cmbUnit.TabIndex = txtTime.TabIndex;
            cmbUnit.SelectedIndex = Math.Max(0, cmbUnit.Items.IndexOf(unit ?? ""));
            this.Controls.Add(cmbUnit);
            return cmbUnit;
        }

        /// <summary>
        /// Checks the rows and fills the result; false keeps the dialog open.
        /// </summary>
        protected virtual bool Accept()
        {
            return true;
        }

        /// <summary>
        /// Reads a step time in min..20000. An online time is first truncated to one decimal, as
        /// the online script loader does, so 0.09 fails.
        /// </summary>
        protected bool ReadTime(TextBox txtTime, double min, bool oneDecimal, out double time)
        {
            bool ok = Parse(txtTime, out time);
            if (oneDecimal) time = Math.Floor(time * 10) / 10;
            if (ok && time >= min && time <= 20000) return true;
            return Warn("time");
        }

        /// <summary>
        /// Reads one channel's voltage, SRV (skipped when txtSRV is null) and current by the
        /// script loaders' rules, and truncates them to VoltPoint, 3 and CurrPoint decimals.
        /// With a wide range (SpecVolt2 not 0) voltage may reach RealVolt2, and a voltage above
        /// RealVolt1 limits current to RealCurr2 instead of RealCurr1.
        /// </summary>
        protected bool ReadChannel(TextBox txtVolt, TextBox txtSRV, TextBox txtCurr, out double volt, out double srv, out double curr)
        {
            srv = 0;
            curr = 0;
            double maxVolt = product.SpecVolt2 == 0 ? product.RealVolt1 : product.RealVolt2;
            if (!Parse(txtVolt, out volt) || volt < 0 || volt > maxVolt) return Warn("voltage");
            if (txtSRV != null && (!Parse(txtSRV, out srv) || srv < 0 || srv > product.Slewrate)) return Warn("SRV");
            double maxCurr = product.SpecVolt2 != 0 && volt > product.RealVolt1 ? product.RealCurr2 : product.RealCurr1;
            if (!Parse(txtCurr, out curr) || curr < 0 || curr > maxCurr) return Warn("current");

            volt = Truncate(volt, product.VoltPoint);
            srv = Truncate(srv, 3);
            curr = Truncate(curr, product.CurrPoint);
            return true;
        }

        /// <summary>
        /// Parses a number in the current culture; NaN and infinities count as not a number.
        /// </summary>
        private static bool Parse(TextBox textBox, out double value)
        {
            return double.TryParse(textBox.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out value)
                && !double.IsNaN(value) && !double.IsInfinity(value);
        }

        private static double Truncate(double value, int decimals)
        {
            return Math.Floor(value * Math.Pow(10, decimals)) / Math.Pow(10, decimals);
        }

        private static bool Warn(string what)
        {
            MessageBox.Show(string.Format("The value of {0} is out of the range.", what), "Warning", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            return false;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            if (Accept()) this.DialogResult = DialogResult.OK;
        }
    }
}
