// Stand-in for the ClubSystem device, which is not here; run it with mono on Linux.
// It makes a pseudo-terminal, sets its terminal side raw (a read waits 0.5 s at the most), keeps that
// side open and links it as COM<n> in the working directory (first argument, default COM5), where the
// replacement CommanderCOM of stubs/BENZING.Communication opens it. It reads frames in that library's
// framing and answers from its own state, at its address only: 0x53 in mode 2 ("CAN off"), else 0x00.
// Second argument: the firmware as two BCD digits (default 38, that is 3.8).
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace ClubSystem
{
    static class Program
    {
        [DllImport("libc")] static extern int posix_openpt(int flags);
        [DllImport("libc")] static extern int grantpt(int fd);
        [DllImport("libc")] static extern int unlockpt(int fd);
        [DllImport("libc")] static extern IntPtr ptsname(int fd);
        [DllImport("libc")] static extern int open(string path, int flags);
        [DllImport("libc")] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc")] static extern int tcsetattr(int fd, int when, byte[] termios);
        [DllImport("libc")] static extern int unlink(string path);
        [DllImport("libc")] static extern int symlink(string target, string path);
        [DllImport("libc")] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc")] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);

        const int O_RDWR = 2, O_NOCTTY = 0x100;
        // struct termios of Linux: c_cc starts at byte 17, VTIME is c_cc[5] and VMIN c_cc[6].
        const int VTIME = 17 + 5, VMIN = 17 + 6;

        static int _i_master;
        static byte _by_firmware, _by_mode, _by_timesource;
        // Offsets in signed quarter hours: GPS 0h, RCL 1h.
        static sbyte _sb_gpsoffset = 0, _sb_rcloffset = 4;
        static DateTime _o_clock = new DateTime(2000, 1, 1);
        static Stopwatch _o_clock_runs = Stopwatch.StartNew();

        static void Main(string[] args)
        {
            string _s_port = args.Length > 0 ? args[0] : "COM5";
            _by_firmware = Convert.ToByte(args.Length > 1 ? args[1] : "38", 16);

            _i_master = posix_openpt(O_RDWR | O_NOCTTY);
            grantpt(_i_master);
            unlockpt(_i_master);
            string _s_terminal = Marshal.PtrToStringAnsi(ptsname(_i_master));
            int _i_terminal = open(_s_terminal, O_RDWR | O_NOCTTY);
            byte[] _aby_termios = new byte[64];
            tcgetattr(_i_terminal, _aby_termios);
            cfmakeraw(_aby_termios);
            _aby_termios[VMIN] = 0;
            _aby_termios[VTIME] = 5;
            tcsetattr(_i_terminal, 0, _aby_termios);
            unlink(_s_port);
            symlink(_s_terminal, _s_port);
            Console.WriteLine("ClubSystem stand-in on " + _s_port + " (" + _s_terminal + ")");

            while (true)
            {
                if (ReadByte() != 0x02)
                    continue;
                byte _by_address = ReadByte(), _by_code = ReadByte();
                byte[] _aby_data = new byte[ReadByte()];
                byte _by_sum = (byte)(_by_address ^ _by_code ^ _aby_data.Length);
                for (int i = 0; i < _aby_data.Length; i++)
                    _by_sum ^= _aby_data[i] = ReadByte();
                if (ReadByte() == _by_sum && _by_address == (_by_mode == 2 ? 0x53 : 0x00))
                    Answer(_by_address, _by_code, _aby_data);
            }
        }

        static void Answer(byte _by_address, byte _by_code, byte[] _aby_data)
        {
            byte[] _aby_answer = null;
            string _s_request = _by_code.ToString("X2") + " " + BitConverter.ToString(_aby_data).Replace("-", " ");
            string _s_said = null;
            DateTime _o_now = _o_clock + _o_clock_runs.Elapsed;

            if (_s_request == "AD 80 04" || _s_request == "AD 86 03")
            {
                _aby_answer = _aby_data;
                _s_said = "probe answered";
            }
            else if (_s_request == "AD 86 04")
            {
                _aby_answer = new byte[] { 0x86, 0x04, _by_mode, _by_timesource, (byte)_sb_gpsoffset, (byte)_sb_rcloffset };
                _s_said = "settings read";
            }
            else if (_s_request == "AD 00 06")
            {
                _aby_answer = new byte[] { 0x00, _by_firmware, 0x00, 0x12, 0x00, 0x01, 0x23, 0x45 };
                _s_said = "device info read";
            }
            else if (_s_request.StartsWith("AE 86 04 ") && _aby_data.Length == 6)
            {
                _by_mode = _aby_data[2];
                _by_timesource = _aby_data[3];
                _sb_gpsoffset = (sbyte)_aby_data[4];
                _sb_rcloffset = (sbyte)_aby_data[5];
                _aby_answer = new byte[] { 0x00 };
                _s_said = "settings written: " + Settings();
            }
            else if (_s_request == "AE FF 00")
            {
                _aby_answer = new byte[] { 0x00 };
                _s_said = "information page:\n  Firmware " + (_by_firmware >> 4) + "." + (_by_firmware & 0x0F)
                    + "\n  Hardware 1.2\n  Serial number 00012345\n  " + Settings().Replace(", ", "\n  ")
                    + "\n  Clock " + _o_now.ToString("dd.MM.yyyy HH:mm:ss");
            }
            else if (_s_request == "52 00 00")
            {
                _aby_answer = new byte[] { Bcd(_o_now.Year - 2000), Bcd(_o_now.Month), Bcd(_o_now.Day), Bcd(_o_now.Hour), Bcd(_o_now.Minute), Bcd(_o_now.Second) };
                _s_said = "clock read";
            }
            else if (_by_code == 0x53 && _aby_data.Length == 6)
            {
                _o_clock = new DateTime(2000 + Dec(_aby_data[0]), Dec(_aby_data[1]), Dec(_aby_data[2]), Dec(_aby_data[3]), Dec(_aby_data[4]), Dec(_aby_data[5]));
                _o_clock_runs.Restart();
                _aby_answer = new byte[] { 0x00 };
                _s_said = "clock set: " + _o_clock.ToString("dd.MM.yyyy HH:mm:ss");
            }
            if (_aby_answer == null)
                return;

            byte[] _aby_frame = new byte[_aby_answer.Length + 5];
            _aby_frame[0] = 0x02;
            _aby_frame[1] = _by_address;
            _aby_frame[2] = _by_code;
            _aby_frame[3] = (byte)_aby_answer.Length;
            _aby_answer.CopyTo(_aby_frame, 4);
            for (int i = 1; i < _aby_frame.Length - 1; i++)
                _aby_frame[_aby_frame.Length - 1] ^= _aby_frame[i];
            Console.WriteLine(_s_request + ": " + _s_said);
            write(_i_master, _aby_frame, (IntPtr)_aby_frame.Length);
        }

        static string Settings()
        {
            return "mode " + new[] { "normal", "printer off", "CAN off" }[_by_mode] + ", time source "
                + (_by_timesource == 0 ? "radio clock" : "GPS") + ", GPS offset " + Offset(_sb_gpsoffset) + ", RCL offset " + Offset(_sb_rcloffset);
        }

        static string Offset(sbyte _sb_quarters)
        {
            int _i_minutes = Math.Abs(_sb_quarters) * 15;
            return (_sb_quarters < 0 ? "-" : "") + _i_minutes / 60 + "h" + (_i_minutes % 60 == 0 ? "" : _i_minutes % 60 + "m");
        }

        static byte ReadByte()
        {
            byte[] _aby_byte = new byte[1];
            while ((long)read(_i_master, _aby_byte, (IntPtr)1) != 1) { }
            return _aby_byte[0];
        }

        static byte Bcd(int _i_value)
        {
            return (byte)(_i_value / 10 * 16 + _i_value % 10);
        }

        static int Dec(byte _by_bcd)
        {
            return (_by_bcd >> 4) * 10 + (_by_bcd & 0x0F);
        }
    }
}
