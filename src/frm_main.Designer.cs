namespace ClubSystemConfig
{
    partial class frm_main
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frm_main));
            this.btn_test = new System.Windows.Forms.Button();
            this.cb_comport = new System.Windows.Forms.ComboBox();
            this.gb_comport = new System.Windows.Forms.GroupBox();
            this.btn_exit = new System.Windows.Forms.Button();
            this.gb_timesource = new System.Windows.Forms.GroupBox();
            this.rb_gps = new System.Windows.Forms.RadioButton();
            this.rb_radioclock = new System.Windows.Forms.RadioButton();
            this.gb_offset = new System.Windows.Forms.GroupBox();
            this.comboBox_GPSoffset = new System.Windows.Forms.ComboBox();
            this.gb_mode = new System.Windows.Forms.GroupBox();
            this.rb_mode_can_off = new System.Windows.Forms.RadioButton();
            this.rb_mode_printer_off = new System.Windows.Forms.RadioButton();
            this.rb_mode_normal = new System.Windows.Forms.RadioButton();
            this.gb_set_time = new System.Windows.Forms.GroupBox();
            this.btn_set_time = new System.Windows.Forms.Button();
            this.lbl_current_time = new System.Windows.Forms.Label();
            this.tmr_poll_time = new System.Windows.Forms.Timer(this.components);
            this.lbl_version = new System.Windows.Forms.Label();
            this.linkLabel1 = new System.Windows.Forms.LinkLabel();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.lbl_snr = new System.Windows.Forms.Label();
            this.lbl_hwswversion = new System.Windows.Forms.Label();
            this.btn_printout = new System.Windows.Forms.Button();
            this.ll_help = new System.Windows.Forms.LinkLabel();
            this.pbar_comportscan = new System.Windows.Forms.ProgressBar();
            this.comboBox_RCLoffset = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.gb_comport.SuspendLayout();
            this.gb_timesource.SuspendLayout();
            this.gb_offset.SuspendLayout();
            this.gb_mode.SuspendLayout();
            this.gb_set_time.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // btn_test
            // 
            this.btn_test.Location = new System.Drawing.Point(14, 46);
            this.btn_test.Name = "btn_test";
            this.btn_test.Size = new System.Drawing.Size(115, 23);
            this.btn_test.TabIndex = 0;
            this.btn_test.Text = "Search ClubSystem";
            this.btn_test.UseVisualStyleBackColor = true;
            this.btn_test.Click += new System.EventHandler(this.btn_test_Click);
            // 
            // cb_comport
            // 
            this.cb_comport.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cb_comport.FormattingEnabled = true;
            this.cb_comport.Location = new System.Drawing.Point(14, 19);
            this.cb_comport.Name = "cb_comport";
            this.cb_comport.Size = new System.Drawing.Size(115, 21);
            this.cb_comport.TabIndex = 1;
            this.cb_comport.SelectedIndexChanged += new System.EventHandler(this.cb_comport_SelectedIndexChanged);
            // 
            // gb_comport
            // 
            this.gb_comport.Controls.Add(this.cb_comport);
            this.gb_comport.Controls.Add(this.btn_test);
            this.gb_comport.Location = new System.Drawing.Point(12, 8);
            this.gb_comport.Name = "gb_comport";
            this.gb_comport.Size = new System.Drawing.Size(145, 82);
            this.gb_comport.TabIndex = 2;
            this.gb_comport.TabStop = false;
            this.gb_comport.Text = "COM Port";
            // 
            // btn_exit
            // 
            this.btn_exit.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_exit.Location = new System.Drawing.Point(246, 286);
            this.btn_exit.Name = "btn_exit";
            this.btn_exit.Size = new System.Drawing.Size(75, 23);
            this.btn_exit.TabIndex = 3;
            this.btn_exit.Text = "Exit";
            this.btn_exit.UseVisualStyleBackColor = true;
            this.btn_exit.Click += new System.EventHandler(this.btn_exit_Click);
            // 
            // gb_timesource
            // 
            this.gb_timesource.Controls.Add(this.rb_gps);
            this.gb_timesource.Controls.Add(this.rb_radioclock);
            this.gb_timesource.Enabled = false;
            this.gb_timesource.Location = new System.Drawing.Point(12, 96);
            this.gb_timesource.Name = "gb_timesource";
            this.gb_timesource.Size = new System.Drawing.Size(145, 70);
            this.gb_timesource.TabIndex = 4;
            this.gb_timesource.TabStop = false;
            this.gb_timesource.Text = "Time Source";
            // 
            // rb_gps
            // 
            this.rb_gps.AutoSize = true;
            this.rb_gps.Location = new System.Drawing.Point(14, 42);
            this.rb_gps.Name = "rb_gps";
            this.rb_gps.Size = new System.Drawing.Size(47, 17);
            this.rb_gps.TabIndex = 1;
            this.rb_gps.TabStop = true;
            this.rb_gps.Text = "GPS";
            this.rb_gps.UseVisualStyleBackColor = true;
            // 
            // rb_radioclock
            // 
            this.rb_radioclock.AutoSize = true;
            this.rb_radioclock.Location = new System.Drawing.Point(14, 19);
            this.rb_radioclock.Name = "rb_radioclock";
            this.rb_radioclock.Size = new System.Drawing.Size(83, 17);
            this.rb_radioclock.TabIndex = 0;
            this.rb_radioclock.TabStop = true;
            this.rb_radioclock.Text = "Radio Clock";
            this.rb_radioclock.UseVisualStyleBackColor = true;
            // 
            // gb_offset
            // 
            this.gb_offset.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_offset.Controls.Add(this.label2);
            this.gb_offset.Controls.Add(this.label1);
            this.gb_offset.Controls.Add(this.comboBox_RCLoffset);
            this.gb_offset.Controls.Add(this.comboBox_GPSoffset);
            this.gb_offset.Enabled = false;
            this.gb_offset.Location = new System.Drawing.Point(166, 172);
            this.gb_offset.Name = "gb_offset";
            this.gb_offset.Size = new System.Drawing.Size(155, 68);
            this.gb_offset.TabIndex = 5;
            this.gb_offset.TabStop = false;
            this.gb_offset.Text = "Time Offset";
            // 
            // comboBox_GPSoffset
            // 
            this.comboBox_GPSoffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_GPSoffset.FormattingEnabled = true;
            this.comboBox_GPSoffset.Items.AddRange(new object[] {
            "-12h",
            "-11h",
            "-10h",
            "-9h30m",
            "-9h",
            "-8h",
            "-7h",
            "-6h",
            "-5h",
            "-4h30m",
            "-4h",
            "-3h30m",
            "-3h",
            "-2h30m",
            "-2h",
            "-1h",
            "0h",
            "1h",
            "2h",
            "3h",
            "3h30m",
            "4h",
            "4h30m",
            "5h",
            "5h30m",
            "5h45m",
            "6h",
            "6h30m",
            "7h",
            "8h",
            "9h",
            "9h30m",
            "10h",
            "10h30m",
            "11h",
            "11h30m",
            "12h",
            "12h45m",
            "13h",
            "13h45m",
            "14h"});
            this.comboBox_GPSoffset.Location = new System.Drawing.Point(6, 41);
            this.comboBox_GPSoffset.Name = "comboBox_GPSoffset";
            this.comboBox_GPSoffset.Size = new System.Drawing.Size(63, 21);
            this.comboBox_GPSoffset.TabIndex = 2;
            this.comboBox_GPSoffset.SelectedIndexChanged += new System.EventHandler(this.comboBox_offset_SelectedIndexChanged);
            // 
            // gb_mode
            // 
            this.gb_mode.Controls.Add(this.rb_mode_can_off);
            this.gb_mode.Controls.Add(this.rb_mode_printer_off);
            this.gb_mode.Controls.Add(this.rb_mode_normal);
            this.gb_mode.Enabled = false;
            this.gb_mode.Location = new System.Drawing.Point(12, 172);
            this.gb_mode.Name = "gb_mode";
            this.gb_mode.Size = new System.Drawing.Size(145, 99);
            this.gb_mode.TabIndex = 6;
            this.gb_mode.TabStop = false;
            this.gb_mode.Text = "Mode";
            // 
            // rb_mode_can_off
            // 
            this.rb_mode_can_off.AutoSize = true;
            this.rb_mode_can_off.Location = new System.Drawing.Point(6, 65);
            this.rb_mode_can_off.Name = "rb_mode_can_off";
            this.rb_mode_can_off.Size = new System.Drawing.Size(62, 17);
            this.rb_mode_can_off.TabIndex = 2;
            this.rb_mode_can_off.TabStop = true;
            this.rb_mode_can_off.Text = "CAN off";
            this.rb_mode_can_off.UseVisualStyleBackColor = true;
            // 
            // rb_mode_printer_off
            // 
            this.rb_mode_printer_off.AutoSize = true;
            this.rb_mode_printer_off.Location = new System.Drawing.Point(6, 42);
            this.rb_mode_printer_off.Name = "rb_mode_printer_off";
            this.rb_mode_printer_off.Size = new System.Drawing.Size(70, 17);
            this.rb_mode_printer_off.TabIndex = 1;
            this.rb_mode_printer_off.TabStop = true;
            this.rb_mode_printer_off.Text = "Printer off";
            this.rb_mode_printer_off.UseVisualStyleBackColor = true;
            // 
            // rb_mode_normal
            // 
            this.rb_mode_normal.AutoSize = true;
            this.rb_mode_normal.Location = new System.Drawing.Point(6, 19);
            this.rb_mode_normal.Name = "rb_mode_normal";
            this.rb_mode_normal.Size = new System.Drawing.Size(58, 17);
            this.rb_mode_normal.TabIndex = 0;
            this.rb_mode_normal.TabStop = true;
            this.rb_mode_normal.Text = "Normal";
            this.rb_mode_normal.UseVisualStyleBackColor = true;
            // 
            // gb_set_time
            // 
            this.gb_set_time.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.gb_set_time.Controls.Add(this.btn_set_time);
            this.gb_set_time.Controls.Add(this.lbl_current_time);
            this.gb_set_time.Enabled = false;
            this.gb_set_time.Location = new System.Drawing.Point(166, 96);
            this.gb_set_time.Name = "gb_set_time";
            this.gb_set_time.Size = new System.Drawing.Size(155, 70);
            this.gb_set_time.TabIndex = 7;
            this.gb_set_time.TabStop = false;
            this.gb_set_time.Text = "Current Time of ClubSystem";
            // 
            // btn_set_time
            // 
            this.btn_set_time.Location = new System.Drawing.Point(22, 39);
            this.btn_set_time.Name = "btn_set_time";
            this.btn_set_time.Size = new System.Drawing.Size(105, 23);
            this.btn_set_time.TabIndex = 2;
            this.btn_set_time.Text = "Set PC Time";
            this.btn_set_time.UseVisualStyleBackColor = true;
            this.btn_set_time.Click += new System.EventHandler(this.btn_set_time_Click);
            // 
            // lbl_current_time
            // 
            this.lbl_current_time.AutoSize = true;
            this.lbl_current_time.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lbl_current_time.Location = new System.Drawing.Point(10, 17);
            this.lbl_current_time.Name = "lbl_current_time";
            this.lbl_current_time.Size = new System.Drawing.Size(126, 15);
            this.lbl_current_time.TabIndex = 0;
            this.lbl_current_time.Text = "dd.mm.yyyy hh:mm:ss";
            // 
            // tmr_poll_time
            // 
            this.tmr_poll_time.Interval = 300;
            this.tmr_poll_time.Tick += new System.EventHandler(this.tmr_poll_time_Tick);
            // 
            // lbl_version
            // 
            this.lbl_version.AutoSize = true;
            this.lbl_version.Location = new System.Drawing.Point(12, 299);
            this.lbl_version.Name = "lbl_version";
            this.lbl_version.Size = new System.Drawing.Size(57, 13);
            this.lbl_version.TabIndex = 8;
            this.lbl_version.Text = "lbl_version";
            // 
            // linkLabel1
            // 
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new System.Drawing.Point(71, 279);
            this.linkLabel1.Name = "linkLabel1";
            this.linkLabel1.Size = new System.Drawing.Size(86, 13);
            this.linkLabel1.TabIndex = 9;
            this.linkLabel1.TabStop = true;
            this.linkLabel1.Text = "Device Manager";
            this.linkLabel1.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkLabel1_LinkClicked);
            // 
            // pictureBox1
            // 
            this.pictureBox1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(166, 8);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(145, 40);
            this.pictureBox1.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pictureBox1.TabIndex = 10;
            this.pictureBox1.TabStop = false;
            // 
            // lbl_snr
            // 
            this.lbl_snr.AutoSize = true;
            this.lbl_snr.Location = new System.Drawing.Point(163, 51);
            this.lbl_snr.Name = "lbl_snr";
            this.lbl_snr.Size = new System.Drawing.Size(0, 13);
            this.lbl_snr.TabIndex = 11;
            // 
            // lbl_hwswversion
            // 
            this.lbl_hwswversion.AutoSize = true;
            this.lbl_hwswversion.Location = new System.Drawing.Point(163, 72);
            this.lbl_hwswversion.Name = "lbl_hwswversion";
            this.lbl_hwswversion.Size = new System.Drawing.Size(0, 13);
            this.lbl_hwswversion.TabIndex = 12;
            // 
            // btn_printout
            // 
            this.btn_printout.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.btn_printout.Enabled = false;
            this.btn_printout.Location = new System.Drawing.Point(198, 246);
            this.btn_printout.Name = "btn_printout";
            this.btn_printout.Size = new System.Drawing.Size(123, 34);
            this.btn_printout.TabIndex = 13;
            this.btn_printout.Text = "Print Information Page";
            this.btn_printout.UseVisualStyleBackColor = true;
            this.btn_printout.Click += new System.EventHandler(this.btn_printout_Click);
            // 
            // ll_help
            // 
            this.ll_help.AutoSize = true;
            this.ll_help.Location = new System.Drawing.Point(12, 279);
            this.ll_help.Name = "ll_help";
            this.ll_help.Size = new System.Drawing.Size(29, 13);
            this.ll_help.TabIndex = 14;
            this.ll_help.TabStop = true;
            this.ll_help.Text = "Help";
            this.ll_help.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.ll_help_LinkClicked);
            // 
            // pbar_comportscan
            // 
            this.pbar_comportscan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pbar_comportscan.Location = new System.Drawing.Point(166, 66);
            this.pbar_comportscan.Name = "pbar_comportscan";
            this.pbar_comportscan.Size = new System.Drawing.Size(155, 23);
            this.pbar_comportscan.TabIndex = 15;
            this.pbar_comportscan.Visible = false;
            // 
            // comboBox_RCLoffset
            // 
            this.comboBox_RCLoffset.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_RCLoffset.FormattingEnabled = true;
            this.comboBox_RCLoffset.Items.AddRange(new object[] {
            "-9h",
            "-8h",
            "-7h",
            "-6h",
            "-5h",
            "-4h",
            "-3h",
            "-2h",
            "-1h",
            "0h",
            "1h",
            "2h",
            "3h",
            "4h",
            "5h",
            "6h",
            "7h",
            "8h",
            "9h"});
            this.comboBox_RCLoffset.Location = new System.Drawing.Point(86, 41);
            this.comboBox_RCLoffset.Name = "comboBox_RCLoffset";
            this.comboBox_RCLoffset.Size = new System.Drawing.Size(63, 21);
            this.comboBox_RCLoffset.TabIndex = 2;
            this.comboBox_RCLoffset.SelectedIndexChanged += new System.EventHandler(this.comboBox_offset_SelectedIndexChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 25);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(60, 13);
            this.label1.TabIndex = 3;
            this.label1.Text = "GPS (UTC)";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(83, 25);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(28, 13);
            this.label2.TabIndex = 3;
            this.label2.Text = "RCL";
            // 
            // frm_main
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(326, 321);
            this.Controls.Add(this.pbar_comportscan);
            this.Controls.Add(this.ll_help);
            this.Controls.Add(this.btn_printout);
            this.Controls.Add(this.lbl_hwswversion);
            this.Controls.Add(this.lbl_snr);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.gb_offset);
            this.Controls.Add(this.linkLabel1);
            this.Controls.Add(this.lbl_version);
            this.Controls.Add(this.gb_set_time);
            this.Controls.Add(this.gb_mode);
            this.Controls.Add(this.gb_timesource);
            this.Controls.Add(this.btn_exit);
            this.Controls.Add(this.gb_comport);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "frm_main";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso Clubsystem Config";
            this.Load += new System.EventHandler(this.frm_main_Load);
            this.gb_comport.ResumeLayout(false);
            this.gb_timesource.ResumeLayout(false);
            this.gb_timesource.PerformLayout();
            this.gb_offset.ResumeLayout(false);
            this.gb_offset.PerformLayout();
            this.gb_mode.ResumeLayout(false);
            this.gb_mode.PerformLayout();
            this.gb_set_time.ResumeLayout(false);
            this.gb_set_time.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.Button btn_test;
        private System.Windows.Forms.ComboBox cb_comport;
        private System.Windows.Forms.GroupBox gb_comport;
        private System.Windows.Forms.Button btn_exit;
        private System.Windows.Forms.GroupBox gb_timesource;
        private System.Windows.Forms.RadioButton rb_gps;
        private System.Windows.Forms.RadioButton rb_radioclock;
        private System.Windows.Forms.GroupBox gb_offset;
        private System.Windows.Forms.GroupBox gb_mode;
        private System.Windows.Forms.RadioButton rb_mode_can_off;
        private System.Windows.Forms.RadioButton rb_mode_printer_off;
        private System.Windows.Forms.RadioButton rb_mode_normal;
        private System.Windows.Forms.GroupBox gb_set_time;
        private System.Windows.Forms.Button btn_set_time;
        private System.Windows.Forms.Label lbl_current_time;
        private System.Windows.Forms.Timer tmr_poll_time;
        private System.Windows.Forms.Label lbl_version;
        private System.Windows.Forms.LinkLabel linkLabel1;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.Label lbl_snr;
        private System.Windows.Forms.Label lbl_hwswversion;
        private System.Windows.Forms.Button btn_printout;
        private System.Windows.Forms.LinkLabel ll_help;
        private System.Windows.Forms.ProgressBar pbar_comportscan;
        private System.Windows.Forms.ComboBox comboBox_GPSoffset;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ComboBox comboBox_RCLoffset;
    }
}
