/*
 * Configures a device on a serial port: it finds the device, reads its version and settings into
 * the form, writes changes back, sets the device clock from the PC, and shows the device clock.
 * Each exchange opens a new CommanderCOM on the port named in cb_comport, sends one Command to the
 * address in _by_address, reads one reply, then closes the port, with tmr_poll_time stopped
 * meanwhile. btn_test_Click must run first: it picks the port and address, reads device info, and
 * enables the setting controls and attaches the radio-button handlers only if the device's
 * settings can be read. After that, changes to the settings call set_config, which sends the mode,
 * the time source and both offsets together. While _b_can_enabled is set, the timer polls the
 * device clock every 300 ms.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO.Ports;
using BENZING.Communication ;
using System.Diagnostics;
using System.Text.RegularExpressions;

namespace ClubSystemConfig
{
    public partial class frm_main : Form
    {
        /// <summary>
        /// Set when the device answered at address 0x00, or when a mode other than CAN off was
        /// confirmed. It gates the clock polling in tmr_poll_time_Tick, and a failed poll clears
        /// it.
        /// </summary>
        private Boolean _b_can_enabled;
        /// <summary>
        /// Device address put on every command: 0x00 when the device answered in the first search
        /// pass, 0x53 when it answered in the second pass or after CAN off was confirmed.
        /// </summary>
        private Byte _by_address;
        /// <summary>
        /// Counts calls to rb_mode_CheckedChanged. Only calls on an even count prompt and write, so
        /// a mode switch, which fires the handler for two buttons, prompts once.
        /// </summary>
        private int _i_checkchanged;
        /// <summary>
        /// Offsets in quarter hours, one per item of comboBox_GPSoffset and in the same order, so
        /// an item's SelectedIndex is also its index here.
        /// </summary>
        private List<sbyte> list_GPSOffsetvalues;
        private List<sbyte> list_RCLOffsetvalues;
        public frm_main()
        {
            // The combo items must exist before the lists are built from them below.
            InitializeComponent() ;
            //GPS Values
            this.list_GPSOffsetvalues = new List<sbyte>();
            this.list_RCLOffsetvalues = new List<sbyte>();
            FillListWithMyValues(this.list_GPSOffsetvalues, this.comboBox_GPSoffset.Items);
            FillListWithMyValues(this.list_RCLOffsetvalues, this.comboBox_RCLoffset.Items);
        }
        /// <summary>
        /// Converts each item text such as "-9h30m" into a count of quarter hours and appends it to
        /// list, so list stays index-aligned with items. Example: "-9h30m" gives 9*4 + 30/15 = 38,
        /// negated to -38. "5h45m" gives 20 + 3 = 23, and "14h" gives 56. Text the pattern does not
        /// match adds 0, which keeps the alignment.
        /// </summary>
        private void FillListWithMyValues(List<sbyte> list, ComboBox.ObjectCollection items){
            foreach (Object item in items){
                Match match = Regex.Match(item.ToString(), @"^(?<sign>[-+])?(?<hour>\d{1,})h(:?(?<minute>\d{1,})m)?$");
                if(match.Success){
                    String _sign=match.Groups["sign"].Value;
                    String _hour=match.Groups["hour"].Value;
                    String _minute=match.Groups["minute"].Value;

                    int value=0;
                    // Hours become quarter hours by multiplying by 4, and minutes are divided by
                    // 15 with the remainder dropped.
                    value+= String.IsNullOrEmpty(_hour) ? 0 : (Int32.Parse(_hour) *4);
                    value+= String.IsNullOrEmpty(_minute) ? 0 : (Int32.Parse(_minute)/15);
                    if (_sign == "-")
                        value *= -1;
                    // Convert.ToSByte accepts only -128 to 127. The largest item, "14h", gives 56.
                    list.Add(Convert.ToSByte(value));
                }else
                    list.Add(0x00);
            }
                                 
        }
        private void frm_main_Load(object sender, EventArgs e)
        {
            // The caption and version label come from the assembly's product name and version.
            this.Text = Application.ProductName;

            lbl_version.Text = ProductVersion;

            // Fills the port list once at load, so ports that appear later show up only in the
            // scan that btn_test_Click runs over all ports.
            cb_comport.Items.AddRange(SerialPort.GetPortNames()) ;

        }
        /// <summary>
        /// Finds the device in two passes and then, if found, reads its info and settings. With a
        /// port chosen in cb_comport only that port is tried; otherwise every port the system
        /// reports is tried. The first pass queries at address 0x00 and does not stop at a hit, so
        /// the last port that answers is kept. The second pass runs only when the first found
        /// nothing, queries at address 0x53, and stops at the first port that answers.
        /// </summary>
        private void btn_test_Click(object sender, EventArgs e)
        {
            bool _b_commander_found = false;
            string[] _as_comports = SerialPort.GetPortNames();

            Cursor = Cursors.WaitCursor;

            // The port array is cut down to one entry, the chosen port, so both passes try only
            // that port.
            if (cb_comport.Text != "")
            {
                Array.Resize(ref _as_comports, 1);
                _as_comports[0] = cb_comport.Text;
            }

            pbar_comportscan.Visible = true;
            pbar_comportscan.Value = 0;
            // One progress step per port tried in the first pass.
            pbar_comportscan.Maximum = _as_comports.Length;

            for (int i = 0; i < _as_comports.Length; i++)
            {
                // The port number is taken from the name, so "COM7" opens port 7.
                CommanderCOM _o_CommanderCOM = new CommanderCOM(Convert.ToByte(_as_comports[i].Replace("COM", "")));

                // Any failure on a port, such as no device or a busy port, is skipped, and the
                // finally closes the port before the next one is tried.
                try
                {

                    _o_CommanderCOM.Open();

                    Command _o_CommandSend;

                    _o_CommandSend = new Command();

                    _o_CommandSend.CommandAddress = 0x00;
                    _o_CommandSend.StartDelemiter = Command.StartDelemiters.lc;
                    _o_CommandSend.CommandCode = 0xAD;
                    _o_CommandSend.CommandData = new byte[] { 0x80, 0x04 };

                    if (_o_CommanderCOM.SendCommand(_o_CommandSend))
                    {
                        Command _o_CommandReceive;

                        _o_CommandReceive = _o_CommanderCOM.ReceiveCommand();

                        if (_o_CommandReceive != null)
                        {
                            // The responding port is put into cb_comport, so every later exchange
                            // uses it.
                            cb_comport.Text = _as_comports[i];
                            _b_commander_found = true;
                            // A device that answers at address 0x00 has its clock polled.
                            _b_can_enabled = true;
                            _by_address = 0x00;
                        }

                    }
                }
                catch
                {

                }
                finally
                {
                    _o_CommanderCOM.Close();
                }
                pbar_comportscan.Value++;
                pbar_comportscan.Refresh();
            }

            pbar_comportscan.Visible = false;

            if (!_b_commander_found)
            {
                for (int i = 0; i < _as_comports.Length; i++)
                {
                    CommanderCOM _o_CommanderCOM = new CommanderCOM(Convert.ToByte(_as_comports[i].Replace("COM", "")));

                    try
                    {
                        _o_CommanderCOM.Open();

                        Command _o_CommandSend;

                        _o_CommandSend = new Command();

                        _o_CommandSend.CommandAddress = 0x53; // 'S'
                        _o_CommandSend.StartDelemiter = Command.StartDelemiters.lc;
                        _o_CommandSend.CommandCode = 0xAD;
                        _o_CommandSend.CommandData = new byte[] { 0x86, 0x03 };

                        if (_o_CommanderCOM.SendCommand(_o_CommandSend))
                        {
                            Command _o_CommandReceive;

                            _o_CommandReceive = _o_CommanderCOM.ReceiveCommand();

                            if (_o_CommandReceive != null)
                            {
                                cb_comport.Text = _as_comports[i];
                                _b_commander_found = true;

                                // A device found only at address 0x53 is not polled, and set_time
                                // stays unavailable.
                                _b_can_enabled = false;
                                _by_address = 0x53;

                                break ;
                            }

                        }
                    }
                    catch
                    {

                    }
                    finally
                    {
                        _o_CommanderCOM.Close();
                    }
                }
            }

            if (_b_commander_found)
            {
                String _s_swversion;
                Boolean _b_settings_read=false;

                // The handlers of an earlier connect are detached before get_settings sets the
                // radio buttons, so that each connect leaves exactly one of each.
                rb_gps.CheckedChanged -= new EventHandler(rb_timesource_CheckedChanged);
                rb_radioclock.CheckedChanged -= new EventHandler(rb_timesource_CheckedChanged);
                rb_mode_normal.CheckedChanged -= new EventHandler(rb_mode_CheckedChanged);
                rb_mode_can_off.CheckedChanged -= new EventHandler(rb_mode_CheckedChanged);
                rb_mode_printer_off.CheckedChanged -= new EventHandler(rb_mode_CheckedChanged);

                // get_deviceinfo leaves "00" in _s_swversion when no valid reply comes, which the
                // check below reports as no device.
                get_deviceinfo(out _s_swversion);

                // The version string has two digits, major then minor: a firmware byte of 0x38
                // becomes "38", so 3.8. Versions below 3.8, such as "37" or "29", are rejected.
                int _i_major = Int32.Parse(_s_swversion.Substring(0,1));
                int _i_minor = Int32.Parse(_s_swversion.Substring(1,1));
                if(_i_major== 0 && _i_minor==0 )
                    MessageBox.Show("No device found.");
                else if(_i_major < 3 || (_i_major == 3 && _i_minor < 8)){
                    MessageBox.Show("The firmware of this device is below 3.8 and therefore not supported by this application. Please update the device first.");
                }
                else
                    _b_settings_read = get_settings();


               // get_settings returns true only when the settings were read, so the controls are
               // enabled only then.
               if(_b_settings_read)
               {
                    gb_mode.Enabled = gb_offset.Enabled = gb_set_time.Enabled = gb_timesource.Enabled = btn_printout.Enabled = true;


                    // The CheckedChanged handlers are attached here rather than in the designer,
                    // so that get_settings can set the radio buttons without writing the config
                    // back. They were detached above, so every change fires each of them once.
                    rb_gps.CheckedChanged += new EventHandler(rb_timesource_CheckedChanged);
                    rb_radioclock.CheckedChanged += new EventHandler(rb_timesource_CheckedChanged);
                    rb_mode_normal.CheckedChanged += new EventHandler(rb_mode_CheckedChanged);
                    rb_mode_can_off.CheckedChanged += new EventHandler(rb_mode_CheckedChanged);
                    rb_mode_printer_off.CheckedChanged += new EventHandler(rb_mode_CheckedChanged);
               }
               else
               {
                    _b_can_enabled = false;
                    gb_mode.Enabled = gb_offset.Enabled = gb_set_time.Enabled = gb_timesource.Enabled = btn_printout.Enabled = false;
               }
            }

            Cursor = Cursors.Default;
        }

        private void btn_exit_Click(object sender, EventArgs e)
        {
            Close() ;
        }

        /// <summary>
        /// Sends the whole configuration in one command 0xAE: the bytes 0x86, 0x04, then the mode,
        /// the time source and the two offsets taken from the form. Mode is 0 normal, 1 printer
        /// off, 2 CAN off. Time source is 0 radio clock, 1 GPS. A reply whose first data byte is
        /// not 0 counts as failure, as does any exception.
        /// </summary>
        private void set_config()
        {
            Byte _by_mode = 0;
            Byte _by_terminaltype = 0;
            Byte _by_gpsoffset = 0 ;
            Byte _by_rcloffset = 0 ;
            // The timer is stopped while the port is held. Message boxes here pump messages, which
            // would otherwise let a poll tick open the port in the middle of this exchange; the
            // finally restarts it.
            tmr_poll_time.Enabled = false ;
            // The port comes from cb_comport, which btn_test_Click fills with the found port.
            CommanderCOM _o_CommanderCOM = new CommanderCOM(Convert.ToByte(cb_comport.Text.Replace("COM", ""))) ;

            try
            {
                _o_CommanderCOM.Open() ;

                Command _o_CommandSend;

                _o_CommandSend = new Command() ;

                _o_CommandSend.CommandAddress = _by_address ;
                _o_CommandSend.StartDelemiter = Command.StartDelemiters.lc ;
                _o_CommandSend.CommandCode = 0xAE;


                // These checks run in order, so if several buttons read as checked the last one
                // wins. Mode defaults to 0 and source to 0 when none is checked.
                if (rb_mode_normal.Checked == true) _by_mode = 0x00;
                if (rb_mode_printer_off.Checked == true) _by_mode = 0x01;
                if (rb_mode_can_off.Checked == true) _by_mode = 0x02;
                if (rb_radioclock.Checked == true) _by_terminaltype = 0x00;
                if (rb_gps.Checked == true) _by_terminaltype = 0x01;


                // The signed quarter-hour count is stored as its two's-complement byte, so -38 is
                // sent as 0xDA, or 218.
                _by_gpsoffset = (Byte)list_GPSOffsetvalues[this.comboBox_GPSoffset.SelectedIndex];
                // SelectedIndex is -1 when nothing is selected. That index throws here, and the
                // catch reports that nothing was set.
                _by_rcloffset = (Byte)list_RCLOffsetvalues[this.comboBox_RCLoffset.SelectedIndex];


                _o_CommandSend.CommandData = new byte[] { 0x86, 0x04, _by_mode, _by_terminaltype, _by_gpsoffset, _by_rcloffset  } ;

                if (_o_CommanderCOM.SendCommand(_o_CommandSend))
                {
                    Command _o_CommandReceive;

                    _o_CommandReceive = _o_CommanderCOM.ReceiveCommand();

                    if (_o_CommandReceive != null && _o_CommandReceive.CommandData[0] != 0x00)
                    {
                        MessageBox.Show(this, "Could not set config data!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }

                }
            }
            catch
            {
                MessageBox.Show(this, "Could not set config data!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _o_CommanderCOM.Close() ;
                tmr_poll_time.Enabled = true ;
            }
        }
        /// <summary>
        /// Reads the configuration with command 0xAD and data 0x86, 0x04, and puts it into the
        /// form. The reply must have six data bytes: byte 2 is the mode, byte 3 the time source,
        /// bytes 4 and 5 the GPS and RCL offsets in the quarter-hour form of set_config. Returns
        /// true only after the controls are set. A reply of the wrong length shows a message and
        /// returns false.
        /// </summary>
        private Boolean get_settings()
        {
            tmr_poll_time.Enabled = false;

            CommanderCOM _o_CommanderCOM = new CommanderCOM(Convert.ToByte(cb_comport.Text.Replace("COM", "")));

            try
            {
                _o_CommanderCOM.Open();

                Command _o_CommandSend;

                _o_CommandSend = new Command();

                _o_CommandSend.CommandAddress = _by_address ;
                _o_CommandSend.StartDelemiter = Command.StartDelemiters.lc;
                _o_CommandSend.CommandCode = 0xAD;
                _o_CommandSend.CommandData = new byte[] { 0x86, 0x04 };

                if (_o_CommanderCOM.SendCommand(_o_CommandSend))
                {
                    Command _o_CommandReceive;

                    _o_CommandReceive = _o_CommanderCOM.ReceiveCommand();

                    if (_o_CommandReceive != null)
                    {
                        if (_o_CommandReceive.CommandData.Length == 6)
                        {
                            // Values outside the known codes leave the radio buttons unchanged.
                            if (_o_CommandReceive.CommandData[3] == 0x00) rb_radioclock.Checked = true;
                            if (_o_CommandReceive.CommandData[3] == 0x01) rb_gps.Checked = true;
                            if (_o_CommandReceive.CommandData[2] == 0x00) rb_mode_normal.Checked = true;
                            if (_o_CommandReceive.CommandData[2] == 0x01) rb_mode_printer_off.Checked = true;
                            if (_o_CommandReceive.CommandData[2] == 0x02) rb_mode_can_off.Checked = true;

                            // The byte is read back as signed, so 0xDA gives -38 and finds the
                            // "-9h30m" item. A value that no item has gives -1, which leaves the
                            // combo box with nothing selected.
                            int _gpsindex=list_GPSOffsetvalues.FindIndex(x => x == (sbyte)_o_CommandReceive.CommandData[4]);
                            // comboBox_offset_SelectedIndexChanged is detached while the read values
                            // are set, so that reading the settings does not write them back.
                            comboBox_GPSoffset.SelectedIndexChanged -= new EventHandler(comboBox_offset_SelectedIndexChanged);
                            comboBox_RCLoffset.SelectedIndexChanged -= new EventHandler(comboBox_offset_SelectedIndexChanged);
                            comboBox_GPSoffset.SelectedIndex = _gpsindex;
                            int _rclindex=list_RCLOffsetvalues.FindIndex(x => x == (sbyte)_o_CommandReceive.CommandData[5]);
                            comboBox_RCLoffset.SelectedIndex = _rclindex;
                            comboBox_GPSoffset.SelectedIndexChanged += new EventHandler(comboBox_offset_SelectedIndexChanged);
                            comboBox_RCLoffset.SelectedIndexChanged += new EventHandler(comboBox_offset_SelectedIndexChanged);
                            return true;
                        }
                        else
                        {
                            MessageBox.Show(this, "Could not read config data!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else return false;
                }
                return false;
            }
            catch
            {
                return false;
            }
            finally
            {
                _o_CommanderCOM.Close();
                tmr_poll_time.Enabled = true;
            }
        }

        /// <summary>
        /// Reads device info with command 0xAD and data 0x00, 0x06, and shows hardware revision,
        /// software version and serial number in the labels. The reply must have eight data bytes:
        /// byte 1 is the software version and byte 3 the hardware revision, both BCD, and bytes 4
        /// to 7 are the serial number. _s_swv is set to "00" first, so it holds that value whenever
        /// no valid reply arrives.
        /// </summary>
        private Boolean get_deviceinfo(out String _s_swv)
        {
            tmr_poll_time.Enabled = false;

            _s_swv = "00";

            CommanderCOM _o_CommanderCOM = new CommanderCOM(Convert.ToByte(cb_comport.Text.Replace("COM", "")));

            try
            {
                _o_CommanderCOM.Open();

                Command _o_CommandSend;

                _o_CommandSend = new Command();

                _o_CommandSend.CommandAddress = _by_address ;
                _o_CommandSend.StartDelemiter = Command.StartDelemiters.lc;
                _o_CommandSend.CommandCode = 0xAD;
                _o_CommandSend.CommandData = new byte[] { 0x00, 0x06 };

                if (_o_CommanderCOM.SendCommand(_o_CommandSend))
                {
                    Command _o_CommandReceive;
                    String _s_hwrev,_s_snr;

                    _o_CommandReceive = _o_CommanderCOM.ReceiveCommand();

                    if (_o_CommandReceive != null)
                    {
                        if (_o_CommandReceive.CommandData.Length == 8)
                        {
                            // The version byte is decoded from BCD, so 0x38 becomes 38 and then
                            // "38".
                            _s_swv = Convert.ToString(bcd2hex(_o_CommandReceive.CommandData[1]));

                            _s_hwrev = Convert.ToString(bcd2hex(_o_CommandReceive.CommandData[3]));
                            // Each byte gives two digits, so a byte of 0x05 adds "05" to the serial
                            // number.
                            _s_snr = bcd2hex(_o_CommandReceive.CommandData[4]).ToString("00") + bcd2hex(_o_CommandReceive.CommandData[5]).ToString("00") + bcd2hex(_o_CommandReceive.CommandData[6]).ToString("00") + bcd2hex(_o_CommandReceive.CommandData[7]).ToString("00");

                            lbl_hwswversion.Text = "HW: " + _s_hwrev + "  SW: "+ _s_swv;
                            lbl_snr.Text = "Serial: " + _s_snr;
                        }
                        else
                        {
                            MessageBox.Show(this, "Could not read config data!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                        }
                    }
                    else return false;
                }
                return true;
            }
            catch
            {
                return false;
            }
            finally
            {
                _o_CommanderCOM.Close();
                tmr_poll_time.Enabled = true;
            }
        }
        /// <summary>
        /// Picking another port disables every setting control and relabels the search button, so
        /// the device has to be connected again before settings are sent to the new port.
        /// </summary>
        private void cb_comport_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cb_comport.Text != "")
            {
                gb_mode.Enabled = false ;
                gb_offset.Enabled = false ;
                gb_set_time.Enabled = false ;
                gb_timesource.Enabled = false ;
                btn_printout.Enabled = false;
                btn_test.Text = "Connect" ;
            }
        }

        /// <summary>
        /// Reads the device clock with command 0x52 and shows it. The reply's first six data bytes
        /// are BCD year after 2000, month, day, hour, minute and second: 0x24, 0x03, 0x15, 0x10,
        /// 0x30, 0x05 give year 2024, month 3, day 15, 10:30:05. A missing reply or an exception
        /// clears _b_can_enabled, which stops later polls until a connect or mode change sets it
        /// again.
        /// </summary>
        private void tmr_poll_time_Tick(object sender, EventArgs e)
        {
            if (_b_can_enabled)
            {

                // The timer is stopped while the port is open and restarted in finally, so ticks
                // keep coming after a failure too; they just do nothing while _b_can_enabled is
                // false.
                tmr_poll_time.Enabled = false;

                CommanderCOM _o_CommanderCOM = new CommanderCOM(Convert.ToByte(cb_comport.Text.Replace("COM", "")));

                try
                {
                    _o_CommanderCOM.Open();

                    Command _o_CommandSend, _o_CommandReceive;

                    _o_CommandSend = new Command();

                    _o_CommandSend.CommandAddress = _by_address;
                    _o_CommandSend.StartDelemiter = Command.StartDelemiters.lc;
                    _o_CommandSend.CommandCode = 0x52;
                    _o_CommandSend.CommandData = new byte[] { 0x00, 0x00 };

                    if (_o_CommanderCOM.SendCommand(_o_CommandSend))
                    {
                        _o_CommandReceive = _o_CommanderCOM.ReceiveCommand();

                        if (_o_CommandReceive != null)
                        {
                            DateTime _o_DateTime = new DateTime(2000 + bcd2hex(_o_CommandReceive.CommandData[0]), bcd2hex(_o_CommandReceive.CommandData[1]), bcd2hex(_o_CommandReceive.CommandData[2]), bcd2hex(_o_CommandReceive.CommandData[3]), bcd2hex(_o_CommandReceive.CommandData[4]), bcd2hex(_o_CommandReceive.CommandData[5]), 0);

                            lbl_current_time.Text = _o_DateTime.ToString();
                        }
                        else
                        {
                            _b_can_enabled = false;
                        }
                    }
                }
                catch
                {
                    _b_can_enabled = false;
                }
                finally
                {
                    _o_CommanderCOM.Close();
                    tmr_poll_time.Enabled = true;
                }
            }
        }
        /// <summary>
        /// Packs 0 to 99 into two BCD digits: 59 gives 5*16 + 9 = 0x59.
        /// </summary>
        private byte hex2bcd(byte b)
        {
            return (byte)(b / 10 * 16 + b % 10);

        }
        /// <summary>
        /// Unpacks two BCD digits: 0x59 gives 5*10 + 9 = 59.
        /// </summary>
        private byte bcd2hex(byte b)
        {
            return (byte)(((b & 0xF0) >> 4) * 10 + (b & 0x0F));

        }

        /// <summary>
        /// Sends the PC's local time to the device with command 0x53, as six BCD bytes in the order
        /// of the reply that tmr_poll_time_Tick reads. Only a missing reply or an exception counts
        /// as failure; the reply's content is not checked.
        /// </summary>
        private void btn_set_time_Click(object sender, EventArgs e)
        {
            tmr_poll_time.Enabled = false;

            CommanderCOM _o_CommanderCOM = new CommanderCOM(Convert.ToByte(cb_comport.Text.Replace("COM", "")));

            try
            {
                _o_CommanderCOM.Open();

                Command _o_CommandSend, _o_CommandReceive;

                _o_CommandSend = new Command();

                _o_CommandSend.CommandAddress = _by_address;
                _o_CommandSend.StartDelemiter = Command.StartDelemiters.lc;
                _o_CommandSend.CommandCode = 0x53;
                DateTime _o_DateTime;
                // Waits until the clock is in the first 80 ms of a second, so the second that is
                // sent differs from the real time by less than 80 ms plus the transfer time.
                do
                {
                    _o_DateTime = DateTime.Now;
                } while (_o_DateTime.Millisecond > 80);
                // All six fields come from that one instant in _o_DateTime.
                _o_CommandSend.CommandData = new byte[] { hex2bcd(Convert.ToByte(_o_DateTime.Year - 2000)), hex2bcd(Convert.ToByte(_o_DateTime.Month)), hex2bcd(Convert.ToByte(_o_DateTime.Day)), hex2bcd(Convert.ToByte(_o_DateTime.Hour)), hex2bcd(Convert.ToByte(_o_DateTime.Minute)), hex2bcd(Convert.ToByte(_o_DateTime.Second)) };

                if (_o_CommanderCOM.SendCommand(_o_CommandSend))
                {
                    _o_CommandReceive = _o_CommanderCOM.ReceiveCommand();

                    if (_o_CommandReceive == null)
                    {
                        MessageBox.Show(this, "Could not set time!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
            catch
            {
                MessageBox.Show(this, "Could not set time!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _o_CommanderCOM.Close();
                tmr_poll_time.Enabled = true;
            }

        }

        private void rb_timesource_CheckedChanged(object sender, EventArgs e)
        {
            // Both buttons fire on a switch; only the one being checked writes the config.
            if (((RadioButton)sender).Checked)
                set_config();
           
        }

        /// <summary>
        /// Prompts on a mode change and, on Yes, writes the config and switches address and polling
        /// to match the new mode: CAN off moves to address 0x53 with no clock polling and no
        /// set-time group, the other modes to address 0x00 with polling.
        /// </summary>
        private void rb_mode_CheckedChanged(object sender, EventArgs e)
        {
            if (_i_checkchanged % 2 == 0)
            {
                if (MessageBox.Show(this, "Do you really want to change the mode?", Application.ProductName, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                {
                    // set_config is sent to the current address before the address changes below,
                    // so the command reaches the device at the address it answered on before the
                    // switch.
                    set_config();


                    if (rb_mode_can_off.Checked == true)
                    {
                        _b_can_enabled = false;
                        _by_address = 0x53;
                        gb_set_time.Enabled = false;
                    }
                    else
                    {
                        _b_can_enabled = true;
                        _by_address = 0x00;
                        gb_set_time.Enabled = true;
                    }


                }
                else
                {
                    // On No the button being unchecked, which is the device's mode, is checked
                    // again. The handlers are detached meanwhile, so the counter stays in step.
                    rb_mode_normal.CheckedChanged -= new EventHandler(rb_mode_CheckedChanged);
                    rb_mode_can_off.CheckedChanged -= new EventHandler(rb_mode_CheckedChanged);
                    rb_mode_printer_off.CheckedChanged -= new EventHandler(rb_mode_CheckedChanged);
                    ((RadioButton)sender).Checked = true;
                    rb_mode_normal.CheckedChanged += new EventHandler(rb_mode_CheckedChanged);
                    rb_mode_can_off.CheckedChanged += new EventHandler(rb_mode_CheckedChanged);
                    rb_mode_printer_off.CheckedChanged += new EventHandler(rb_mode_CheckedChanged);
                }
            }
            _i_checkchanged++;

        }

        private void nud_offset_ValueChanged(object sender, EventArgs e)
        {
            set_config();
        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Opens Device Manager from the system folder, where the user can see which COM ports
            // exist.
            string _s_devmgmt = Environment.GetFolderPath(System.Environment.SpecialFolder.System) + "\\devmgmt.msc";
            System.Diagnostics.Process.Start(_s_devmgmt);
        }

        /// <summary>
        /// Asks the device to print with command 0xAE and data 0xFF, 0x00. Only a missing reply or
        /// an exception counts as failure.
        /// </summary>
        private void btn_printout_Click(object sender, EventArgs e)
        {
            tmr_poll_time.Enabled = false;

            CommanderCOM _o_CommanderCOM = new CommanderCOM(Convert.ToByte(cb_comport.Text.Replace("COM", "")));

            try
            {
                _o_CommanderCOM.Open();

                Command _o_CommandSend, _o_CommandReceive;

                _o_CommandSend = new Command();

                _o_CommandSend.CommandAddress = _by_address;
                _o_CommandSend.StartDelemiter = Command.StartDelemiters.lc;
                _o_CommandSend.CommandCode = 0xAE;
                _o_CommandSend.CommandData = new byte[] { 0xFF, 0x00 };

                if (_o_CommanderCOM.SendCommand(_o_CommandSend))
                {
                    _o_CommandReceive = _o_CommanderCOM.ReceiveCommand();

                    if (_o_CommandReceive == null)
                    {
                        MessageBox.Show(this, "Could not start printout!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                    }
                }

            }
            catch
            {
                MessageBox.Show(this, "Could not start printout!", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            finally
            {
                _o_CommanderCOM.Close();
                tmr_poll_time.Enabled = true;
            }
        }

        private void ll_help_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // The help form is modal and is disposed once it closes.
            frm_help _o_frm_help = new frm_help();

            _o_frm_help.ShowDialog();
            _o_frm_help.Dispose();
        }

        /// <summary>
        /// Shared by both offset combo boxes. A change to either one sends both offsets, together
        /// with the mode and the time source.
        /// </summary>
        private void comboBox_offset_SelectedIndexChanged(object sender, EventArgs e)
        {
            set_config();
        }
    }
}
