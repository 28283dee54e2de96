// Stand-in for an ATB/OPTAT ticket printer on the far end of the serial cable (here one end of a
// socat pty pair; opening it needs the stubs/PtyModemLines LD_PRELOAD library, as for the drivers).
// It reads each ticket frame the drivers send (an optional STX, the data, ETX or ETB, and with
// "lrc" the check byte the Elsavan ATB2 driver adds), prints it, answers with a status frame
// STX "TATB <bytes printed> OK" ETX (plus its check byte with "lrc"; "TATB LRC ERROR" when the
// ticket's check byte is wrong), then takes the host's ACK if one comes.
//   mono AtbPrinter.exe <port> [lrc]
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Text;

namespace AtbPrinter
{
    public class Printer : IDisposable
    {
        private const byte STX = 0x02;
        private const byte ETX = 0x03;
        private const byte ACK = 0x06;
        private const byte ETB = 0x17;

        private readonly SerialPort _port;
        private readonly bool _lrc;
        private int _pending = -1;

        public Printer(string portName, bool lrc)
        {
            _lrc = lrc;
            _port = new SerialPort(portName, 9600, Parity.None, 8, StopBits.One) { ReadTimeout = 200 };
            _port.Open();
        }

        /// <summary>
        /// The last ticket frame as received (every byte), and whether the host ACKed its answer.
        /// </summary>
        public byte[] LastFrame { get; private set; }
        public bool LastAcked { get; private set; }

        /// <summary>
        /// Serves one ticket: returns its data, or null when none ended within the timeout.
        /// </summary>
        public byte[] ServeOne(int timeoutMs)
        {
            var deadline = DateTime.Now.AddMilliseconds(timeoutMs);
            var frame = new List<byte>();
            int b;
            do
            {
                if ((b = Next(deadline)) < 0) return null;
                frame.Add((byte)b);
            } while (b != ETX && b != ETB);
            if (_lrc)
            {
                if ((b = Next(deadline)) < 0) return null;
                frame.Add((byte)b);
            }

            var start = frame[0] == STX ? 1 : 0;
            var end = frame.Count - (_lrc ? 2 : 1);
            var data = frame.Skip(start).Take(end - start).ToArray();
            var lrcOk = !_lrc || Lrc(frame.Skip(start).Take(end - start + 1)) == frame[frame.Count - 1];

            var answer = new List<byte> { STX };
            answer.AddRange(Encoding.ASCII.GetBytes(lrcOk ? "TATB " + data.Length + " OK" : "TATB LRC ERROR"));
            answer.Add(ETX);
            if (_lrc) answer.Add(Lrc(answer.Skip(1)));
            _port.Write(answer.ToArray(), 0, answer.Count);

            var reply = Next(DateTime.Now.AddSeconds(1));
            if (reply >= 0 && reply != ACK) _pending = reply;
            LastFrame = frame.ToArray();
            LastAcked = reply == ACK;
            return data;
        }

        private static byte Lrc(IEnumerable<byte> bytes)
        {
            return bytes.Aggregate((byte)0, (current, b) => (byte)(current ^ b));
        }

        private int Next(DateTime deadline)
        {
            if (_pending >= 0)
            {
                var b = _pending;
                _pending = -1;
                return b;
            }
            while (DateTime.Now < deadline)
            {
                try
                {
                    return _port.ReadByte();
                }
                catch (TimeoutException)
                {
                }
            }
            return -1;
        }

        public void Dispose()
        {
            _port.Dispose();
        }

        public static void Main(string[] args)
        {
            if (args.Length < 1)
            {
                Console.WriteLine("usage: AtbPrinter.exe <port> [lrc]");
                return;
            }
            using (var printer = new Printer(args[0], args.Length > 1 && args[1] == "lrc"))
            {
                Console.WriteLine("ATB printer on " + args[0]);
                while (true)
                {
                    var data = printer.ServeOne(int.MaxValue);
                    if (data == null) continue;
                    Console.WriteLine("ticket (" + data.Length + " bytes" + (printer.LastAcked ? ", ACKed" : "") + "):");
                    Console.WriteLine(Encoding.ASCII.GetString(data));
                }
            }
        }
    }
}
