using System;

namespace Program_Software
{
    /// <summary>
    /// Adds or edits one online test step of a two-channel product: time with its unit, then
    /// voltage and current of each channel.
    /// </summary>
    public class EditOnline_CH2 : EditStepForm
    {
        /// <summary>
        /// The step shown; after OK, a new step with the same Index and the checked values.
        /// </summary>
        public OnlineTestSetting ots;

        private System.Windows.Forms.TextBox txtTime;
        private System.Windows.Forms.ComboBox cmbUnit;
        private System.Windows.Forms.TextBox txtVolt1;
        private System.Windows.Forms.TextBox txtCurr1;
        private System.Windows.Forms.TextBox txtVolt2;
        private System.Windows.Forms.TextBox txtCurr2;

        /// <summary>
        /// A new step, starting at 1 sec, 0 V and 0.1 A on both channels.
        /// </summary>
        public EditOnline_CH2(Product product)
            : this(product, new OnlineTestSetting { TimeValue = 1, TimeUnit = "sec", Curr1 = 0.1, Curr2 = 0.1 })
        {
            this.Text = "New Step";
        }

        public EditOnline_CH2(Product product, OnlineTestSetting ots) : base(product)
        {
            this.ots = ots;
            this.Name = "EditOnline_CH2";
            this.Text = "Step " + ots.Index;
            this.txtTime = AddRow("Time", "Time", ots.TimeValue);
            this.cmbUnit = AddUnit(txtTime, ots.TimeUnit);
            this.txtVolt1 = AddRow("Volt1", "CH1 Voltage (V)", ots.Volt1);
            this.txtCurr1 = AddRow("Curr1", "CH1 Current (A)", ots.Curr1);
            this.txtVolt2 = AddRow("Volt2", "CH2 Voltage (V)", ots.Volt2);
            this.txtCurr2 = AddRow("Curr2", "CH2 Current (A)", ots.Curr2);
        }

        protected override bool Accept()
        {
            double time, volt1, curr1, volt2, curr2, srv;
            if (!ReadTime(txtTime, 0.1, true, out time)) return false;
            if (!ReadChannel(txtVolt1, null, txtCurr1, out volt1, out srv, out curr1)) return false;
            if (!ReadChannel(txtVolt2, null, txtCurr2, out volt2, out srv, out curr2)) return false;

            ots = new OnlineTestSetting { Index = ots.Index, TimeValue = time, TimeUnit = cmbUnit.Text,
                Volt1 = volt1, Curr1 = curr1, Volt2 = volt2, Curr2 = curr2 };
            return true;
        }
    }
}
