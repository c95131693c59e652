/*
 * Shows a step's on time and both channels' values in seven rows; on OK it checks them with the
 * shared readers in order: on time, then CH1, then CH2. The first failed check warns and keeps the
 * dialog open. Success replaces pv with a new step that keeps the original Order.
 */
using System;

namespace Program_Software
{
    /// <summary>
    /// Edits one program step of a two-channel product: on time, then voltage, SRV and current
    /// of each channel.
    /// </summary>
    public class EditProgram_CH2 : EditStepForm
    {
        /// <summary>
        /// The step shown; after OK, a new step with the same Order and the checked values.
        /// </summary>
        public ProgramValue pv;

        private System.Windows.Forms.TextBox txtOnTime;
        private System.Windows.Forms.TextBox txtVolt1;
        private System.Windows.Forms.TextBox txtSRV1;
        private System.Windows.Forms.TextBox txtCurr1;
        private System.Windows.Forms.TextBox txtVolt2;
        private System.Windows.Forms.TextBox txtSRV2;
        private System.Windows.Forms.TextBox txtCurr2;

        public EditProgram_CH2(Product product, ProgramValue pv) : base(product)
        {
            this.pv = pv;
            this.Name = "EditProgram_CH2";
            this.Text = "Step " + pv.Order;
            // Each row's TabIndex is its position, so this call order is also the tab order.
            this.txtOnTime = AddRow("OnTime", "On Time (s)", pv.OnTime);
            this.txtVolt1 = AddRow("Volt1", "CH1 Voltage (V)", pv.Volt1);
            this.txtSRV1 = AddRow("SRV1", "CH1 SRV", pv.SRV1);
            this.txtCurr1 = AddRow("Curr1", "CH1 Current (A)", pv.Curr1);
            this.txtVolt2 = AddRow("Volt2", "CH2 Voltage (V)", pv.Volt2);
            this.txtSRV2 = AddRow("SRV2", "CH2 SRV", pv.SRV2);
            this.txtCurr2 = AddRow("Curr2", "CH2 Current (A)", pv.Curr2);
        }

        protected override bool Accept()
        {
            double onTime, volt1, srv1, curr1, volt2, srv2, curr2;
            // On time must lie in 0.01..20000 s and, unlike online steps, is not cut to one
            // decimal, so 0.015 passes.
            if (!ReadTime(txtOnTime, 0.01, false, out onTime)) return false;
            if (!ReadChannel(txtVolt1, txtSRV1, txtCurr1, out volt1, out srv1, out curr1)) return false;
            if (!ReadChannel(txtVolt2, txtSRV2, txtCurr2, out volt2, out srv2, out curr2)) return false;

            // pv is replaced, not changed, so the caller's stored step changes only when it copies
            // these fields after OK.
            pv = new ProgramValue { Order = pv.Order, OnTime = onTime, Volt1 = volt1, SRV1 = srv1, Curr1 = curr1,
                Volt2 = volt2, SRV2 = srv2, Curr2 = curr2 };
            return true;
        }
    }
}
