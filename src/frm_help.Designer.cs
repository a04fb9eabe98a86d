namespace ClubSystemConfig
{
    partial class frm_help
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lbl_help = new System.Windows.Forms.Label();
            this.btn_close = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lbl_help
            // 
            this.lbl_help.Location = new System.Drawing.Point(12, 9);
            this.lbl_help.Name = "lbl_help";
            this.lbl_help.Size = new System.Drawing.Size(302, 250);
            this.lbl_help.TabIndex = 0;
            this.lbl_help.Text = "COM Port: choose the port of the ClubSystem, or none to try every port, and press " +
    "\"Search ClubSystem\". Its hardware, firmware and serial number are shown on the right.\r\n\r\n" +
    "Time Source: the clock follows the radio clock or GPS.\r\n\r\n" +
    "Time Offset: the offset from GPS time (UTC) and from radio clock time (RCL).\r\n\r\n" +
    "Mode: Normal, Printer off or CAN off. In CAN off mode the time of the ClubSystem is not shown.\r\n\r\n" +
    "Set PC Time: sets the clock of the ClubSystem to the time of this PC.\r\n\r\n" +
    "Print Information Page: the ClubSystem prints its settings.";
            // 
            // btn_close
            // 
            this.btn_close.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.btn_close.Location = new System.Drawing.Point(239, 266);
            this.btn_close.Name = "btn_close";
            this.btn_close.Size = new System.Drawing.Size(75, 23);
            this.btn_close.TabIndex = 1;
            this.btn_close.Text = "Close";
            this.btn_close.UseVisualStyleBackColor = true;
            // 
            // frm_help
            // 
            this.AcceptButton = this.btn_close;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 301);
            this.Controls.Add(this.btn_close);
            this.Controls.Add(this.lbl_help);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "frm_help";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Help";
            this.ResumeLayout(false);

        }

        private System.Windows.Forms.Label lbl_help;
        private System.Windows.Forms.Button btn_close;
    }
}
