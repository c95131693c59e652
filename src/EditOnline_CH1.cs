using System;

namespace Program_Software
{
    /// <summary>
    /// Adds or edits one online test step of a one-channel product: time with its unit, voltage
    /// and current.
    /// </summary>
    public class EditOnline_CH1 : EditStepForm
    {
        /// <summary>
        /// The step shown; after OK, a new step with the same Index and the checked values.
        /// </summary>
        public OnlineTestSetting ots;

        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.TextBox txtVolt1;
        private System.Windows.Forms.TextBox txtCurr1;

        /// <summary>
        /// A new step, starting at 1 sec, 0 V and 0.1 A.
        /// </summary>
        public EditOnline_CH1(Product product)
            : this(product, new OnlineTestSetting { TimeValue = 1, TimeUnit = "sec", Curr1 = 0.1 })
        {
            this.Text = "New Step";
        }

        public EditOnline_CH1(Product product, OnlineTestSetting ots) : base(product)
        {
            this.ots = ots;
            this.Name = "EditOnline_CH1";
            this.Text = "Step " + ots.Index;
            this.txtTime = AddRow("Time", "Time", ots.TimeValue);
            this.cmbUnit = AddUnit(txtTime, ots.TimeUnit);
            this.txtVolt1 = AddRow("Volt1", "Voltage (V)", ots.Volt1);
            this.txtCurr1 = AddRow("Curr1", "Current (A)", ots.Curr1);
        }

        protected override bool Accept()
        {
            double time, volt1, curr1, srv;
            if (!ReadTime(txtTime, 0.1, true, out time)) return false;
            if (!ReadChannel(txtVolt1, null, txtCurr1, out volt1, out srv, out curr1)) return false;

            ots = new OnlineTestSetting { Index = ots.Index, TimeValue = time, TimeUnit = cmbUnit.Text, Volt1 = volt1, Curr1 = curr1 };
            return true;
        }
    }
}
