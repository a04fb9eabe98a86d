// Replaces the maker's communication library BENZING.Communication, which is not available here:
// a command for the ClubSystem device and the port that sends it and reads the answer.
// Port n is the file COM<n> in the working directory (the device stand-in in stubs/ClubSystem links
// it to its pseudo-terminal), opened with FileShare.None, so a port that is held can't be opened again.
// A frame, both ways: start delimiter, address, code, data length, data, checksum, where the checksum
// is the XOR of address, code, data length and data. A read that returns no byte is a timeout.
using System;
using System.IO;

namespace BENZING.Communication
{
    public class Command
    {
        public enum StartDelemiters : byte { lc = 0x02 }

        public Byte CommandAddress { get; set; }
        public StartDelemiters StartDelemiter { get; set; }
        public Byte CommandCode { get; set; }
        public Byte[] CommandData { get; set; }
    }

    public class CommanderCOM
    {
        private readonly Byte _by_port;
        private FileStream _o_port;

        public CommanderCOM(Byte _by_portnumber)
        {
            _by_port = _by_portnumber;
        }

        public void Open()
        {
            _o_port = new FileStream("COM" + _by_port, FileMode.Open, FileAccess.ReadWrite, FileShare.None, 1);
        }

        public void Close()
        {
            if (_o_port != null)
                _o_port.Close();
            _o_port = null;
        }

        public Boolean SendCommand(Command _o_command)
        {
            Byte[] _aby_frame = new Byte[_o_command.CommandData.Length + 5];
            _aby_frame[0] = (Byte)_o_command.StartDelemiter;
            _aby_frame[1] = _o_command.CommandAddress;
            _aby_frame[2] = _o_command.CommandCode;
            _aby_frame[3] = (Byte)_o_command.CommandData.Length;
            _o_command.CommandData.CopyTo(_aby_frame, 4);
            _aby_frame[_aby_frame.Length - 1] = Checksum(_aby_frame);
            _o_port.Write(_aby_frame, 0, _aby_frame.Length);
            _o_port.Flush();
            return true;
        }

        /// <summary>
        /// The answer frame as a Command, or null when it did not come in time, does not start with a
        /// known delimiter or has the wrong checksum.
        /// </summary>
        public Command ReceiveCommand()
        {
            Byte[] _aby_head = Read(4);
            if (_aby_head == null || !Enum.IsDefined(typeof(Command.StartDelemiters), _aby_head[0]))
                return null;
            Byte[] _aby_frame = new Byte[_aby_head[3] + 5];
            Byte[] _aby_rest = Read(_aby_head[3] + 1);
            if (_aby_rest == null)
                return null;
            _aby_head.CopyTo(_aby_frame, 0);
            _aby_rest.CopyTo(_aby_frame, 4);
            if (Checksum(_aby_frame) != _aby_frame[_aby_frame.Length - 1])
                return null;

            Command _o_command = new Command();
            _o_command.StartDelemiter = (Command.StartDelemiters)_aby_head[0];
            _o_command.CommandAddress = _aby_head[1];
            _o_command.CommandCode = _aby_head[2];
            _o_command.CommandData = new Byte[_aby_head[3]];
            Array.Copy(_aby_rest, _o_command.CommandData, _aby_head[3]);
            return _o_command;
        }

        private Byte[] Read(int _i_count)
        {
            Byte[] _aby_buffer = new Byte[_i_count];
            for (int _i_done = 0, _i_read; _i_done < _i_count; _i_done += _i_read)
            {
                _i_read = _o_port.Read(_aby_buffer, _i_done, _i_count - _i_done);
                if (_i_read == 0)
                    return null;
            }
            return _aby_buffer;
        }

        /// <summary>
        /// XOR of every byte of the frame between the start delimiter and the checksum itself.
        /// </summary>
        private static Byte Checksum(Byte[] _aby_frame)
        {
            Byte _by_sum = 0;
            for (int i = 1; i < _aby_frame.Length - 1; i++)
                _by_sum ^= _aby_frame[i];
            return _by_sum;
        }
    }
}
