using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClubSystemConfig.Tests
{
    /// <summary>
    /// Drives frm_main through its own controls and handlers. Device jobs run against the device
    /// stand-in (stubs/ClubSystem), started on its own COM port in the working directory. Every
    /// dialog that opens is answered by a timer with _answer, and its text is kept in _said.
    /// </summary>
    public class FrmMainTests : IDisposable
    {
        private readonly List<Process> _devices = new List<Process>();
        private readonly List<string> _printed = new List<string>();
        private readonly List<string> _said = new List<string>();
        private DialogResult _answer = DialogResult.OK;
        /// <summary>
        /// Created once per test instance, on the first call to Open.
        /// </summary>
        private System.Windows.Forms.Timer _tmr_answer;

        /// <summary>
        /// xUnit makes a new instance for each test, so this runs after every test.
        /// </summary>
        public void Dispose()
        {
            _tmr_answer?.Dispose();
            // The open forms are copied first because disposing a form removes it from
            // Application.OpenForms during the loop.
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
            foreach (Process device in _devices.Where(device => !device.HasExited))
                device.Kill();
        }

        private void StartDevice(string port, string firmware = "38")
        {
            // The exe path is quoted so that a base directory containing spaces stays one
            // argument.
            Process device = Process.Start(new ProcessStartInfo("mono", "\"" + Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ClubSystem.exe") + "\" " + port + " " + firmware) { UseShellExecute = false, RedirectStandardOutput = true });
            device.OutputDataReceived += (s, e) => { lock (_printed) _printed.Add(e.Data); };
            // Without this call no OutputDataReceived events are raised.
            device.BeginOutputReadLine();
            _devices.Add(device);
            WaitFor(() => Printed("stand-in on " + port) == 1);
        }

        /// <summary>
        /// Returns a count, not a yes or no, so tests can assert that a request was answered
        /// exactly once.
        /// </summary>
        private int Printed(string text)
        {
            lock (_printed)
                return _printed.Count(line => line != null && line.Contains(text));
        }

        /// <summary>
        /// Polls every 20 ms for up to 10 s, running DoEvents so that timers and form events run on
        /// this thread. The final Assert checks the condition again, so a timeout fails the test.
        /// </summary>
        private static void WaitFor(Func<bool> condition)
        {
            Stopwatch watch = Stopwatch.StartNew();
            while (!condition() && watch.Elapsed.TotalSeconds < 10)
            {
                Application.DoEvents();
                Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        /// <summary>
        /// If the name matches no private instance field, GetField returns null and the call throws
        /// NullReferenceException.
        /// </summary>
        private static T Get<T>(frm_main form, string name)
        {
            return (T)typeof(frm_main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        /// <summary>
        /// The timer starts before any form is shown. A Windows Forms timer also ticks inside the
        /// message loop of a modal dialog, so dialogs shown from a handler still get answered.
        /// </summary>
        private frm_main Open()
        {
            if (_tmr_answer == null)
            {
                _tmr_answer = new System.Windows.Forms.Timer { Interval = 50 };
                _tmr_answer.Tick += (s, e) =>
                {
                    // Only visible forms whose DialogResult is still None are taken, so a dialog
                    // already answered but not yet closed is not recorded twice. Setting
                    // DialogResult closes a modal dialog and returns control to the handler that
                    // showed it.
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is frm_main) && f.Visible && f.DialogResult == DialogResult.None).ToList())
                    {
                        // Forms without a msgbox_text field, such as frm_help, are recorded by
                        // their Name.
                        FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        _said.Add(text == null ? dialog.Name : (string)text.GetValue(dialog));
                        dialog.DialogResult = _answer;
                    }
                };
                _tmr_answer.Start();
            }
            frm_main form = new frm_main();
            // Show rather than ShowDialog, so the test keeps control and drives the form itself.
            form.Show();
            return form;
        }

        private frm_main Search(string port)
        {
            frm_main form = Open();
            ComboBox cb_comport = Get<ComboBox>(form, "cb_comport");
            cb_comport.Items.Add(port);
            cb_comport.SelectedItem = port;
            Get<Button>(form, "btn_test").PerformClick();
            return form;
        }

        [Fact]
        public void Start_ShowsProductNameVersionAndSystemPorts()
        {
            frm_main form = Open();

            Assert.Equal("ClubSystemConfig", form.Text);
            Assert.Equal(form.ProductVersion, Get<Label>(form, "lbl_version").Text);
            // Expects the system ports in the same order as SerialPort.GetPortNames returns them.
            Assert.Equal(SerialPort.GetPortNames(), Get<ComboBox>(form, "cb_comport").Items.Cast<string>());
        }

        [Fact]
        public void Help_OpensHelpDialog()
        {
            frm_main form = Open();

            // LinkLabel offers no public way to raise LinkClicked, so its protected OnLinkClicked
            // is invoked by reflection with a null link.
            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Get<LinkLabel>(form, "ll_help"), new object[] { new LinkLabelLinkClickedEventArgs(null) });

            Assert.Equal(new[] { "frm_help" }, _said);
        }

        /// <summary>
        /// Passes only when all four group boxes and the printout button are enabled. The failure
        /// tests assert false, which holds as soon as any one of them is disabled.
        /// </summary>
        private static bool DeviceControlsEnabled(frm_main form)
        {
            return new[] { "gb_mode", "gb_offset", "gb_set_time", "gb_timesource" }.All(name => Get<GroupBox>(form, name).Enabled)
                && Get<Button>(form, "btn_printout").Enabled;
        }

        [Fact]
        public void Search_FindsDeviceAt00AndShowsItsState()
        {
            StartDevice("COM11");

            frm_main form = Search("COM11");

            Assert.Equal("HW: 12  SW: 38", Get<Label>(form, "lbl_hwswversion").Text);
            Assert.Equal("Serial: 00012345", Get<Label>(form, "lbl_snr").Text);
            Assert.True(Get<RadioButton>(form, "rb_radioclock").Checked);
            Assert.True(Get<RadioButton>(form, "rb_mode_normal").Checked);
            Assert.Equal("0h", Get<ComboBox>(form, "comboBox_GPSoffset").Text);
            Assert.Equal("1h", Get<ComboBox>(form, "comboBox_RCLoffset").Text);
            Assert.True(DeviceControlsEnabled(form));
            Assert.Empty(_said);
        }

        [Fact]
        public void Search_FindsDeviceAt53AfterModeCanOff()
        {
            StartDevice("COM12");
            _answer = DialogResult.Yes;
            Get<RadioButton>(Search("COM12"), "rb_mode_can_off").Checked = true;
            WaitFor(() => Printed("mode CAN off") == 1);

            frm_main form = Search("COM12");

            Assert.Equal(1, Printed("AD 86 03: probe answered"));
            Assert.True(Get<RadioButton>(form, "rb_mode_can_off").Checked);
            Assert.Equal("HW: 12  SW: 38", Get<Label>(form, "lbl_hwswversion").Text);
            Assert.True(DeviceControlsEnabled(form));
        }

        [Fact]
        public void Search_OldFirmwareOrNoDevice_LeavesControlsDisabled()
        {
            // Firmware "37" is below the 3.8 that the expected dialog text names.
            StartDevice("COM13", "37");

            frm_main form = Search("COM13");

            Assert.Equal(new[] { "The firmware of this device is below 3.8 and therefore not supported by this application. Please update the device first." }, _said);
            Assert.False(DeviceControlsEnabled(form));

            form = Search("COM14");

            // The failed search is expected to add no further dialog and to leave lbl_snr empty.
            Assert.Single(_said);
            Assert.Equal("", Get<Label>(form, "lbl_snr").Text);
            Assert.False(DeviceControlsEnabled(form));
        }

        [Fact]
        public void TimeSourceAndOffsets_AreWrittenAndReadBack()
        {
            StartDevice("COM15");
            frm_main form = Search("COM15");

            Get<RadioButton>(form, "rb_gps").Checked = true;
            Get<ComboBox>(form, "comboBox_GPSoffset").SelectedItem = "-9h30m";
            Get<ComboBox>(form, "comboBox_RCLoffset").SelectedItem = "2h";
            form.Dispose();
            form = Search("COM15");

            Assert.True(Get<RadioButton>(form, "rb_gps").Checked);
            Assert.Equal("-9h30m", Get<ComboBox>(form, "comboBox_GPSoffset").Text);
            Assert.Equal("2h", Get<ComboBox>(form, "comboBox_RCLoffset").Text);

            _devices[0].Kill();
            _devices[0].WaitForExit();
            Get<RadioButton>(form, "rb_radioclock").Checked = true;

            Assert.Equal(new[] { "Could not set config data!" }, _said);
        }

        [Fact]
        public void Mode_NoLeavesDevice_YesWritesAndSwitchesAddress()
        {
            StartDevice("COM16");
            frm_main form = Search("COM16");

            // No refuses the mode prompt: one dialog is expected, normal stays checked and nothing
            // is written.
            _answer = DialogResult.No;
            Get<RadioButton>(form, "rb_mode_can_off").Checked = true;
            Assert.Single(_said);
            Assert.True(Get<RadioButton>(form, "rb_mode_normal").Checked);
            Assert.Equal(0, Printed("settings written"));

            _answer = DialogResult.Yes;
            Get<RadioButton>(form, "rb_mode_printer_off").Checked = true;
            WaitFor(() => Printed("settings written: mode printer off") == 1);
            Get<RadioButton>(form, "rb_mode_can_off").Checked = true;
            WaitFor(() => Printed("settings written: mode CAN off") == 1);
            Get<Button>(form, "btn_printout").PerformClick();

            WaitFor(() => Printed("AE FF 00: information page") == 1);
            Assert.Equal(new[] { "Do you really want to change the mode?" }, _said.Distinct());
            // Three prompts are expected: the refused one, then printer off, then CAN off.
            Assert.Equal(3, _said.Count);
        }

        [Fact]
        public void Mode_AfterSecondSearch_AsksOnceAndWritesOnce()
        {
            StartDevice("COM21");
            frm_main form = Search("COM21");
            // Searching the same port a second time must not make a mode change prompt or write
            // once per search.
            Get<Button>(form, "btn_test").PerformClick();
            _answer = DialogResult.Yes;

            Get<RadioButton>(form, "rb_mode_printer_off").Checked = true;

            WaitFor(() => Printed("settings written") == 1);
            // Gives a second write, if one is sent, 300 ms to be printed before the count is
            // checked.
            Thread.Sleep(300);
            Assert.Equal(1, Printed("settings written"));
            Assert.Single(_said);
        }

        [Fact]
        public void SetPcTime_ThenPollingShowsIt()
        {
            StartDevice("COM17");
            frm_main form = Search("COM17");

            Get<Button>(form, "btn_set_time").PerformClick();

            Label lbl_current_time = Get<Label>(form, "lbl_current_time");
            WaitFor(() => DateTime.TryParse(lbl_current_time.Text, out DateTime shown) && Math.Abs((shown - DateTime.Now).TotalSeconds) < 3);
            Assert.Equal(1, Printed("clock set: "));
        }

        [Fact]
        public void Printout_DevicePrintsInformationPage()
        {
            StartDevice("COM18");

            Get<Button>(Search("COM18"), "btn_printout").PerformClick();

            WaitFor(() => Printed("Serial number 00012345") == 1);
            Assert.Empty(_said);
        }

        [Fact]
        public void ChangingPort_DisablesDeviceControls()
        {
            StartDevice("COM19");
            frm_main form = Search("COM19");
            Assert.True(DeviceControlsEnabled(form));

            ComboBox cb_comport = Get<ComboBox>(form, "cb_comport");
            // Items.Add returns the new index, so COM20 is added and selected in one step. That
            // alone is expected to disable the device controls and reset btn_test to Connect.
            cb_comport.SelectedIndex = cb_comport.Items.Add("COM20");

            Assert.False(DeviceControlsEnabled(form));
            Assert.Equal("Connect", Get<Button>(form, "btn_test").Text);
        }

        [Fact]
        public void Exit_ClosesWindow()
        {
            frm_main form = Open();

            Get<Button>(form, "btn_exit").PerformClick();

            // Closing a form shown with Show disposes it, so IsDisposed shows that btn_exit closed
            // the window.
            Assert.True(form.IsDisposed);
        }
    }
}
