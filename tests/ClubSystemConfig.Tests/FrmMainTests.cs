using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using ClubSystemConfig;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ClubSystemConfig.Tests
{
    /// <summary>
    /// Drives frm_main through its own controls and handlers. Every dialog that opens is answered
    /// by a timer with _answer, and its text is kept in _said.
    /// </summary>
    public class FrmMainTests : IDisposable
    {
        private readonly List<string> _said = new List<string>();
        private DialogResult _answer = DialogResult.OK;
        private System.Windows.Forms.Timer _tmr_answer;

        public void Dispose()
        {
            _tmr_answer?.Dispose();
            foreach (Form form in Application.OpenForms.Cast<Form>().ToList())
                form.Dispose();
        }

        private static T Get<T>(frm_main form, string name)
        {
            return (T)typeof(frm_main).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
        }

        private frm_main Open()
        {
            if (_tmr_answer == null)
            {
                _tmr_answer = new System.Windows.Forms.Timer { Interval = 50 };
                _tmr_answer.Tick += (s, e) =>
                {
                    foreach (Form dialog in Application.OpenForms.Cast<Form>().Where(f => !(f is frm_main) && f.Visible && f.DialogResult == DialogResult.None).ToList())
                    {
                        FieldInfo text = dialog.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance);
                        _said.Add(text == null ? dialog.Name : (string)text.GetValue(dialog));
                        dialog.DialogResult = _answer;
                    }
                };
                _tmr_answer.Start();
            }
            frm_main form = new frm_main();
            form.Show();
            return form;
        }

        [Fact]
        public void Start_ShowsProductNameVersionAndSystemPorts()
        {
            frm_main form = Open();

            Assert.Equal("ClubSystemConfig", form.Text);
            Assert.Equal(form.ProductVersion, Get<Label>(form, "lbl_version").Text);
            Assert.Equal(SerialPort.GetPortNames(), Get<ComboBox>(form, "cb_comport").Items.Cast<string>());
        }

        [Fact]
        public void Help_OpensHelpDialog()
        {
            frm_main form = Open();

            typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(Get<LinkLabel>(form, "ll_help"), new object[] { new LinkLabelLinkClickedEventArgs(null) });

            Assert.Equal(new[] { "frm_help" }, _said);
        }
    }
}
