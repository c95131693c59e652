using System;

namespace Program_Software
{
    /// <summary>
    /// Edits one program step of a one-channel product: on time, voltage, SRV and current.
    /// </summary>
    public class EditProgram_CH1 : EditStepForm
    {
        /// <summary>
        /// The step shown; after OK, a new step with the same Order and the checked values.
        /// </summary>
        public ProgramValue pv;

        private System.Windows.Forms.TextBox txtOnTime;
        private System.Windows.Forms.TextBox txtVolt1;
        private System.Windows.Forms.TextBox txtSRV1;
        private System.Windows.Forms.TextBox txtCurr1;

        public EditProgram_CH1(Product product, ProgramValue pv) : base(product)
        {
            this.pv = pv;
            this.Name = "EditProgram_CH1";
            this.Text = "Step " + pv.Order;
            this.txtOnTime = AddRow("OnTime", "On Time (s)", pv.OnTime);
            this.txtVolt1 = AddRow("Volt1", "Voltage (V)", pv.Volt1);
            this.txtSRV1 = AddRow("SRV1", "SRV", pv.SRV1);
            this.txtCurr1 = AddRow("Curr1", "Current (A)", pv.Curr1);
        }

        protected override bool Accept()
        {
            double onTime, volt1, srv1, curr1;
            if (!ReadTime(txtOnTime, 0.01, false, out onTime)) return false;
            if (!ReadChannel(txtVolt1, txtSRV1, txtCurr1, out volt1, out srv1, out curr1)) return false;

            pv = new ProgramValue { Order = pv.Order, OnTime = onTime, Volt1 = volt1, SRV1 = srv1, Curr1 = curr1 };
            return true;
        }
    }
}
