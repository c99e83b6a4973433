/*
 * Frames commands over a serial port and parses the replies. Each frame is the start byte 0xAA, a
 * command byte, a four-byte length, the payload, and an 8-bit additive checksum over everything
 * after the start byte. Packet_DataReceived feeds incoming bytes through a state machine. A
 * completed frame is passed to PacketReceived if that event has subscribers, and otherwise queued
 * for ReadPacket to poll. SendPacket builds a frame and writes it on a worker thread while the
 * caller waits, reporting progress through SendUpdate. Open must succeed before sending or
 * reading; Close stops a running write and clears the buffers and the queue.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;
using System.IO.Ports;

using System.Diagnostics;

namespace JalvaVia.Ports
{
    /// <summary>
    /// A received command and its payload, as queued for ReadPacket; the constructor keeps the
    /// array reference it is given.
    /// </summary>
    public class PacketData
    {
        public readonly Command Command;
        public readonly byte[] Data;

        public PacketData(Command command, byte[] data)
        {
            Command = command;
            Data = data;
        }
    }

    /// <summary>
    /// 封包物件
    /// </summary>
    public class Packet
    {
        #region Member Defines

        /// <summary>
        /// Marker for ReadPacket meaning "use the Timeout property", not an unbounded wait.
        /// </summary>
        public const int INFINITE = int.MaxValue;

        /// <summary>
        /// Receive parser states, in the order the fields of a frame arrive.
        /// </summary>
        private enum States : int
        {
            Start = 0,
            Command,
            Length,
            Data,
            CRC
        }

        // Packet Params
        private const byte STX = 0xAA;
        private SerialPort packetPort;
        /// <summary>
        /// Payload length, assembled from the four length bytes.
        /// </summary>
        private int packetLength;
        private List<byte> packetData;
        private States packetState;
        /// <summary>
        /// Bytes read so far within the current field, either length bytes or payload bytes.
        /// </summary>
        private int packetCount;
        private byte packetCommand = (byte)Command.Unknown;
        /// <summary>
        /// Running checksum of the frame being received.
        /// </summary>
        private byte packetCrc;
        private List<byte> sendBuffer;
        private Queue<PacketData> packetQueue;
        /// <summary>
        /// Time the last byte arrived, used to drop a frame that stalls midway.
        /// </summary>
        private DateTime packetTimeout = DateTime.Now;
        /// <summary>
        /// The current writer thread, kept so Close can abort a send in progress.
        /// </summary>
        private Thread _thdWrite;

        private object sendLock = new object();
        private object readLock = new object();

        #endregion

        #region packet
        public static string[] Ports { get { return SerialPort.GetPortNames(); } }

        /// <summary>
        /// Milliseconds. This is both the gap after which a partial frame is discarded and the
        /// default wait for ReadPacket.
        /// </summary>
        public int Timeout { get; set; }
        
        /// <summary>
        /// Bytes in the frame being sent, and how many the writer thread has written so far.
        /// </summary>
        public int SendDataLength { get; internal set; }
        public int SendDataIndex { get; internal set; }

        [MonitoringDescription("PacketReceived")]
        public event PacketReceivedEventHandler PacketReceived;
        #endregion

        #region SerialPort

        public bool IsOpen { get { return packetPort.IsOpen; } }
        public string PortName { get { return packetPort.PortName; } set { packetPort.PortName = value; } }
        public int BaudRate { get { return packetPort.BaudRate; } set { packetPort.BaudRate = value; } }
        public int DataBits { get { return packetPort.DataBits; } set { packetPort.DataBits = value; } }
        public Parity Parity { get { return packetPort.Parity; } set { packetPort.Parity = value; } }
        public StopBits StopBits { get { return packetPort.StopBits; } set { packetPort.StopBits = value; } }

        #endregion

        /// <summary>
        /// Packet initialization
        /// </summary>
        public Packet()
        {
            packetPort = new SerialPort();
            packetData = new List<byte>();
            sendBuffer = new List<byte>();
            packetQueue = new Queue<PacketData>();

            // SerialPort raises DataReceived on its own thread, so parsing runs in parallel with
            // callers of ReadPacket.
            packetPort.DataReceived += Packet_DataReceived;

            Timeout = 3000;
        }

        /// <summary>
        /// Open port
        /// </summary>
        /// <returns></returns>
        public void Open()
        {
            try
            {
                packetPort.Open();
                // Restarts the parser so bytes from an earlier session cannot continue a partial
                // frame.
                packetState = States.Start;
                packetTimeout = DateTime.Now;

                // Mono's SerialPort never raises DataReceived, so there a loop calls the handler
                // while the port stays open.
                if (Type.GetType("Mono.Runtime") != null)
                    new Thread(() => {
                        try
                        {
                            while (packetPort.IsOpen)
                            {
                                Packet_DataReceived(packetPort, null);
                                Thread.Sleep(1);
                            }
                        }
                        catch (Exception) { }
                    }) { IsBackground = true }.Start();
            }
            catch (Exception ex)
            {
                // The port is closed again on failure, and the error is rethrown as a plain
                // Exception carrying only its message.
                packetPort.Close();
                throw new Exception(ex.Message);
            }
        }

        /// <summary>
        /// Shutdown port
        /// </summary>
        public void Close()
        {
            try
            {
                if (_thdWrite != null && _thdWrite.IsAlive)
                {
                    // Waits up to 3 s for the aborted writer before the port is closed under it.
                    _thdWrite.Abort();
                    _thdWrite.Join(3000);
                    _thdWrite = null;
                }

                packetPort.Close();
                sendBuffer.Clear();
                packetData.Clear();
                // The queue is cleared under readLock because the receive handler and ReadPacket
                // also use it.
                lock (readLock)
                    packetQueue.Clear();
            }
            catch (Exception) { }
        }

        /// <summary>
        /// packet received event handler
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void Packet_DataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Only the bytes available now are processed; later bytes arrive in a later call.
            int readbytes = packetPort.BytesToRead;
            if (readbytes <= 0)
                return;

            // A gap of at least Timeout since the last byte drops any partial frame. For example,
            // with 3000 ms, bytes that resume after 3 s must start over with 0xAA.
            if ((DateTime.Now - packetTimeout).TotalMilliseconds >= Timeout)
                packetState = States.Start;

            for (int i = 0; i < readbytes; ++i)
            {
                int ch = packetPort.ReadByte();
                // ReadByte returns -1 when no byte could be read, and such values are skipped.
                if (ch >= 0)
                {
                    packetTimeout = DateTime.Now;

                    switch (packetState)
                    {
                        case States.Start:
                            packetCrc = 0;
                            // Any byte other than 0xAA is ignored here, which resynchronises the
                            // parser after garbage or a dropped frame.
                            if (ch == STX)
                                packetState = States.Command;

                            packetCount = 0;
                            break;

                        case States.Command:
                            // The checksum starts at the command byte, leaving out the start byte,
                            // just as the sender's sum starts at index 1.
                            packetCrc = (byte)ch;
                            packetCommand = (byte)ch;
                            packetLength = 0;
                            packetState = States.Length;
                            packetCount = 0;
                            break;

                        case States.Length:
                            packetCrc += (byte)ch;
                            // The length is read low byte first. For example, the bytes 05 01 00
                            // 00 give 5 | (1 << 8) = 261.
                            packetLength |= ch << (8 * packetCount);
                            packetCount++;
                            if (packetCount == 4)
                            {
                                // A zero length skips straight to the checksum. Clearing
                                // packetData makes such a frame deliver an empty array.
                                packetState = (packetLength != 0) ? States.Data : States.CRC;
                                packetCount = 0;
                                packetData.Clear();
                            }
                            break;

                        case States.Data:
                            packetCrc += (byte)ch;
                            packetData.Add((byte)ch);
                            packetCount++;
                            // Moves on once the declared number of payload bytes has been stored.
                            if (packetCount >= packetLength)
                            {
                                packetState = States.CRC;
                                packetCount = 0;
                            }
                            break;

                        case States.CRC:
                            // For example, command 0x10 with payload 01 02 sums to 0x10 + 0x02 +
                            // 0x01 + 0x02 = 0x15. A mismatch drops the frame without notice, and
                            // either way parsing returns to Start.
                            if (packetCrc == (byte)ch)
                            {
                                // While a subscriber is attached, frames go only to the event and
                                // are never queued, so ReadPacket would time out.
                                if (PacketReceived != null)
                                {
                                    // ToArray gives the handler a snapshot, unaffected when
                                    // packetData is reused for the next frame.
                                    PacketReceived(this, new PacketReceivedEventArgs((Command)packetCommand, packetData.ToArray()));
                                }
                                else
                                {
                                    lock (readLock)
                                        packetQueue.Enqueue(new PacketData((Command)packetCommand, packetData.ToArray()));
                                }
                            }
                            packetState = States.Start;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Raised on the writer thread, only when the whole percentage in SendProgress changes.
        /// </summary>
        public event EventHandler SendUpdate;

        public int SendProgress;

        /// <summary>
        /// Send packet request
        /// </summary>
        /// <param name="command"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        public bool SendPacket(Command command, byte[] data = null)
        {
            // Serialises SendPacket calls, so sendBuffer, _thdWrite and the progress fields belong
            // to one send at a time.
            lock (this)
            {
                bool bResult = true;
                // Captured by the writer thread. Starting at -1 guarantees that the first chunk
                // raises SendUpdate.
                int progress = -1;

                try
                {
                    // Caught below, so a closed port makes SendPacket return false rather than
                    // throw.
                    if (!packetPort.IsOpen)
                        throw new System.IO.IOException("SerialPort is not opened!");

                    // Prepare for packet buffer
                    byte chs = 0; //checksums

                    sendBuffer.Clear();
                    {
                        sendBuffer.Add(STX);
                        sendBuffer.Add((byte)command);

                        // packet data
                        if (data != null && data.Length > 0)
                        {
                            // BitConverter uses the machine's byte order; the receiver reads the
                            // length low byte first, and the two match on little-endian machines.
                            sendBuffer.AddRange(BitConverter.GetBytes(data.Length));
                            sendBuffer.AddRange(data);
                        }
                        else
                        {
                            // A null or empty payload sends a zero length and no data bytes.
                            sendBuffer.AddRange(BitConverter.GetBytes(0));
                        }

                        // Calculate checksums
                        for (int i = 1; i < sendBuffer.Count; i++)
                            chs += sendBuffer[i];

                        // checksums
                        sendBuffer.Add(chs);
                    }

                    // Send packet
                    {
                        // For example, on a little-endian machine, command 0x10 with data {1, 2}
                        // gives the nine bytes AA 10 02 00 00 00 01 02 15.
                        byte[] sendData = sendBuffer.ToArray();
                        SendDataIndex = 0;
                        SendDataLength = sendData.Length;

                        _thdWrite = new Thread(() => {
                            try
                            {
                                while (SendDataIndex < SendDataLength)
                                {
                                    // Writes in chunks no larger than the driver's write buffer. A
                                    // 10 000-byte frame with a 2048-byte buffer goes out as four
                                    // chunks of 2048 and one of 1808.
                                    var writeByte = Math.Min(sendData.Length - SendDataIndex, packetPort.WriteBufferSize);
                                    packetPort.Write(sendData, SendDataIndex, writeByte);
                                    SendDataIndex += writeByte;

                                    if (SendUpdate != null)
                                    {
                                        // For example, 2048 of 10 000 bytes gives 20; integer
                                        // division rounds down, so the final chunk reports exactly
                                        // 100.
                                        SendProgress = SendDataIndex * 100 / sendData.Length;
                                        if (progress != SendProgress)
                                        {
                                            progress = SendProgress;
                                            SendUpdate.Invoke(this, new EventArgs());
                                        }
                                    }

                                    // Yields the rest of the time slice between chunks.
                                    Thread.Sleep(0);
                                }
                            }
                            catch (Exception)
                            {
                                // A failed write, for example on a lost port, fails the send
                                // instead of ending the process.
                                bResult = false;
                            }
                            return;
                        });
                        _thdWrite.Start();

                        // The caller polls until the writer ends, so SendPacket blocks for the
                        // whole send, and the writer's result is read only afterwards.
                        while (_thdWrite.IsAlive)
                            Thread.Sleep(1);

                        // Cleared so a later Close does not try to abort a thread that has already
                        // finished.
                        _thdWrite = null;
                    }
                }
                catch (Exception)
                {
                    // Failures before the write starts, such as a closed port, also end as false.
                    bResult = false;
                }

                return bResult;
            }
        }

        /// <summary>
        /// Read packet
        /// </summary>
        /// <param name="timeout">Command respond time out</param>
        /// <returns>Respond packet data</returns>
        public PacketData ReadPacket(int timeout = INFINITE)
        {
            bool bDone = false;
            DateTime StartTime = DateTime.Now;

            // The default therefore waits Timeout ms, 3000 unless it is changed.
            if (timeout == INFINITE)
                timeout = Timeout;

            // Check if SerialPort opened
            if (!packetPort.IsOpen)
                throw new System.IO.IOException("SerialPort is not opened!");

            // Waitting responed packet
            do
            {
                // Polls without sleeping and takes the lock on each check, since the receive
                // thread enqueues concurrently.
                lock (readLock)
                    if (packetQueue.Count > 0)
                        bDone = true;

                // For example, ReadPacket(500) throws TimeoutException once 500 ms pass with the
                // queue still empty.
                if ((DateTime.Now - StartTime).TotalMilliseconds >= timeout)
                {
                    bDone = true;
                    throw new TimeoutException();
                }
            } while (bDone == false);

            // Returns the oldest queued frame, so replies are read in the order they arrived.
            lock (readLock)
                return packetQueue.Dequeue();
        }

        public void Flush()
        {
            // Flushes the port's underlying stream.
            packetPort.BaseStream.Flush();
        }
    }

    /********** Packet Receive Event Handler **********/

    /// <summary>
    /// Packet received event arguments
    /// </summary>
    public class PacketReceivedEventArgs : EventArgs
    {
        public readonly Command Command;
        public readonly byte[] Data;

        public PacketReceivedEventArgs(Command command, byte[] data)
        {
            Command = command;
            // Copies the payload so each event carries its own array; an empty payload leaves Data
            // null.
            if (data.Length > 0)
            {
                Data = new byte[data.Length];
                Array.Copy(data, Data, data.Length);
            }
        }
    }
}
