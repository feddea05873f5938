/*
 * Drives a measuring unit over a serial link at 115200 baud, 8 data bits, no parity and one stop
 * bit. Public methods send two-letter ASCII commands. Bytes arriving on the SerialPort
 * DataReceived thread are collected in a 256-byte buffer until their count equals the length
 * expected for the current reply type, and are then raised as events. Each command opens the port
 * if needed under m_serialPortMutex, then resets m_bufferIndex and sets m_nextReply under
 * m_bufferMutex, and only then writes, so the receive thread frames the reply by the right length.
 * Multi-step exchanges such as the configuration write and firmware upgrade continue from
 * UseBuffer on new threads when the unit answers, and static members drive port autodetection with
 * one Hello poll per port.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Timers;

namespace Hyperion.IO.Serial.RDU
{
	/// <summary>
	/// Event signatures used by Connection; every event except the static ComPortFound is raised
	/// with the instance as sender.
	/// </summary>
	public delegate void LiveSampleReceivedEventHandler(object sender, LiveSampleReceivedEventArgs e);
	public delegate void LoggedSampleReceivedEventHandler(object sender, LoggedSampleReceivedEventArgs e);
	public delegate void ConfigurationReceivedEventHandler(object sender, ConfigurationReceivedEventArgs e);
	public delegate void LCDReceivedEventHandler(object sender, LCDReceivedEventArgs e);
	public delegate void VersionReceivedEventHandler(object sender, VersionReceivedEventArgs e);
	public delegate void HelloReceivedEventHandler(object sender, HelloReceivedEventArgs e);
    public delegate void ComPortFoundEventHandler(object sender, ComPortFoundEventArgs e);
	public delegate void FirmwareUpdateProgressEventHandler(object sender, FirmwareUpdateProgressEventArgs e);
	public delegate void FirmwareUpdateCompletedEventHandler(object sender, EventArgs e);
	public delegate void FirmwareUpdateFailedEventHandler(object sender, EventArgs e);
	public delegate void CommunicationErrorEventHandler(object sender, EventArgs e);

	public class Connection
	{
		/// <summary>
		/// Unit kinds, chosen in UseBuffer from the Hello reply byte.
		/// </summary>
		public enum UnitType { RDU = 1, LDU = 2, MDU = 3 };
		/// <summary>
		/// Static, so a Hello reply decoded by any Connection instance sets it for all of them; it
		/// stays RDU until a Hello reply with a known code arrives.
		/// </summary>
		private static UnitType m_unitType = UnitType.RDU;
		public static UnitType unitType
		{
			get { return Connection.m_unitType; }
		}

        /// <summary>
        /// Signalled by the Hello or error handlers during AutodetectCOMPort; a new event is
        /// created at the start of each autodetect run.
        /// </summary>
        static AutoResetEvent AutoPortSync = null;
        /// <summary>
        /// Last Hello reply byte seen during autodetection, or 0 after a communication error.
        /// </summary>
        static byte AutoPortPollReply = 0;

		private SerialPort m_SerialPort;
		private Mutex m_serialPortMutex;
		/// <summary>
		/// Number of bytes in a configuration reply and in a configuration write; it is 10 until
		/// version is set to 211 or more.
		/// </summary>
		private int CONFIGURATION_PACKAGE_LENGTH = 10;
		public int version
		{
			// Setting 211 or above raises the length to 11; setting a lower value later leaves it
			// at 11.
			set 
			{
				this.m_version = value;
				if (this.m_version >= 211)
				{
					CONFIGURATION_PACKAGE_LENGTH = 11;
				}
			}
		}
		/// <summary>
		/// Receive buffer. Each reply starts at index 0 because every command resets m_bufferIndex
		/// before writing, and the index wraps to 0 after 256 bytes.
		/// </summary>
		private byte[] m_buffer = null;
		private int m_bufferIndex = 0;
		private Mutex m_bufferMutex = null;
		/// <summary>
		/// Reply the receive thread is waiting for, which selects the byte count CheckBuffer waits
		/// for; read and written under m_bufferMutex.
		/// </summary>
		private ReplyTypes m_nextReply = ReplyTypes.None;
		/// <summary>
		/// Says which data block follows a Ready reply; only Configuration makes UseBuffer send
		/// data.
		/// </summary>
		private NextWrite m_nextWrite;
		private System.Timers.Timer m_LiveTimer = null;
		/// <summary>
		/// Poll interval in milliseconds, 500 by default; it reads 0 only when the timer field is
		/// null.
		/// </summary>
		public double LivePollDelay
		{
			get 
			{
				if (m_LiveTimer != null)
				{
					return m_LiveTimer.Interval;
				}
				return 0;
			}
			set 
			{
				if (m_LiveTimer != null)
				{
					m_LiveTimer.Interval = value;
				}
			}
		}
		/// <summary>
		/// Restarted after each logged sample; when 500 ms pass with no further sample it raises
		/// LoggedSessionComplete.
		/// </summary>
		private System.Timers.Timer m_LogTimeoutTimer = null;
		/// <summary>
		/// Bytes StoreConfig sends; they are written only if their length equals
		/// CONFIGURATION_PACKAGE_LENGTH.
		/// </summary>
		private byte[] m_rduConfiguration = null;
		public byte[] RDUConfiguration
		{
			set { this.m_rduConfiguration = value; }
		}
		private byte[] m_rduLCDinformation = null;
		public byte[] LCDConfiguration
		{
			set { this.m_rduLCDinformation = value; }
		}

		private string m_firmwareFile;
		/// <summary>
		/// Count of 40-byte firmware packages sent so far; after 1024 the next go-ahead completes
		/// the upgrade.
		/// </summary>
		private int m_packageOffset;
		private int m_version;
		private FileStream m_firmwareFileStream;
		private BinaryReader m_firmwareFileBinaryReader;

		public bool IsOpen
		{
			get
			{
				if (this.m_SerialPort != null && this.m_SerialPort.IsOpen)
					return true;
				else
					return false;
			}
		}

		public event LiveSampleReceivedEventHandler LiveSampleReceived;
		public event LoggedSampleReceivedEventHandler LoggedSampleReceived;
		public event ConfigurationReceivedEventHandler ConfigurationReceived;
		public event LCDReceivedEventHandler LCDReceived;
		public event VersionReceivedEventHandler VersionReceived;
		public event HelloReceivedEventHandler HelloReceived;
		public event EventHandler LoggedSessionComplete;
		public event CommunicationErrorEventHandler CommunicationError;
		public static event ComPortFoundEventHandler ComPortFound;
		public event FirmwareUpdateProgressEventHandler FirmwareUpdateProgressChanged;
		public event FirmwareUpdateCompletedEventHandler FirmwareUpdateCompleted;
		public event FirmwareUpdateFailedEventHandler FirmwareUpdateFailed;
		
		/// <summary>
		/// Sets up the port and both timers but does not open the port; each command opens it on
		/// first use.
		/// </summary>
		public Connection(string comPort)
		{
			m_SerialPort = new SerialPort();
			m_serialPortMutex = new Mutex();
			
			m_buffer = new byte[256];
			m_bufferIndex = 0;
			m_bufferMutex = new Mutex();
			m_nextReply = ReplyTypes.None;

			// ChangeComPort applies the same settings; ReadTimeout makes a single-byte read wait
			// at most 2000 ms.
			m_SerialPort.BaudRate = 115200;
			m_SerialPort.PortName = comPort;
			m_SerialPort.Parity = Parity.None;
			m_SerialPort.DataBits = 8;
			m_SerialPort.StopBits = StopBits.One;
			m_SerialPort.ReadTimeout = 2000;
			m_SerialPort.DataReceived += new SerialDataReceivedEventHandler(m_SerialPort_DataAvailable);

			m_LiveTimer = new System.Timers.Timer();
			m_LiveTimer.Interval = 500;
			m_LiveTimer.Elapsed += new ElapsedEventHandler(m_LiveTimer_Elapsed);

			m_LogTimeoutTimer = new System.Timers.Timer();
			m_LogTimeoutTimer.Interval = 500;
			m_LogTimeoutTimer.Elapsed += new ElapsedEventHandler(m_LogTimeoutTimer_Elapsed);

			this.m_firmwareFile = "";
		}

		/// <summary>
		/// Stops and releases the timers, mutexes and port, ignoring every exception. Each group
		/// has its own try, so a failure in one group still lets the next run. Later calls that
		/// wait on the closed mutexes throw.
		/// </summary>
		public void cleanUp()
		{
			try
			{
				try
				{
					m_LiveTimer.Stop();
					m_LiveTimer.Elapsed -= new ElapsedEventHandler(m_LiveTimer_Elapsed);
					m_LiveTimer.Dispose();
					m_LogTimeoutTimer.Stop();
					m_LogTimeoutTimer.Elapsed -= new ElapsedEventHandler(m_LogTimeoutTimer_Elapsed);
					m_LogTimeoutTimer.Dispose();
					m_SerialPort.DataReceived -= new SerialDataReceivedEventHandler(m_SerialPort_DataAvailable);
				}
				catch { }

				try
				{
					m_serialPortMutex.Close();
					m_bufferMutex.Close();
				}
				catch { }

				if (m_SerialPort.IsOpen)
					m_SerialPort.Close();
				m_SerialPort.Dispose();
			}
			catch { }
		}
		
		/// <summary>
		/// Reads exactly one byte, blocking until one arrives or until ReadTimeout (2000 ms) ends
		/// with a TimeoutException.
		/// </summary>
		private int SerialPortRead()
		{
			byte[] readByte = new byte[1];
			m_SerialPort.Read(readByte, 0, 1);
			return readByte[0];
		}
		
		/// <summary>
		/// Sends the low 8 bits of mData as a single byte.
		/// </summary>
		private void SerialPortWrite(int mData)
		{
			byte[] writeByte = new byte[1];
			writeByte[0] = (byte)mData;
			m_SerialPort.Write(writeByte, 0, 1);
		}

		/// <summary>
		/// Runs on the SerialPort event thread and drains the waiting bytes one at a time.
		/// CheckBuffer runs after each byte, so a reply is recognised as soon as its last byte
		/// lands, even when more bytes follow in the same batch. Holding m_serialPortMutex for the
		/// whole loop keeps Close and ChangeComPort from closing or replacing the port mid-read.
		/// </summary>
		private void m_SerialPort_DataAvailable(object sender, EventArgs e)
		{
			m_serialPortMutex.WaitOne();
			while (m_SerialPort.IsOpen && m_SerialPort.BytesToRead > 0)
			{
				m_bufferMutex.WaitOne();
				int read = SerialPortRead();
				if (read != -1)
				{
					m_buffer[m_bufferIndex] = (byte)read;
					m_bufferIndex++;

					// No reply type waits for more than 47 bytes, so wrapping here only discards
					// data that never matched.
					if (m_bufferIndex == 256)
						m_bufferIndex = 0;
				}
				m_bufferMutex.ReleaseMutex();
				// CheckBuffer takes m_bufferMutex again, and any event handler it triggers runs on
				// this thread while m_serialPortMutex is still held.
				CheckBuffer();
			}
			m_serialPortMutex.ReleaseMutex();
		}

		/// <summary>
		/// Acts only when m_bufferIndex equals exactly the length of the reply named by
		/// m_nextReply, so replies are framed by byte count alone; with Version expected, for
		/// example, the first byte completes the reply. Each matching branch resets the index to 0
		/// so the next reply starts at the front.
		/// </summary>
		private void CheckBuffer()
		{
			m_bufferMutex.WaitOne();
            if (m_bufferIndex == 47 && m_nextReply == ReplyTypes.LiveSample)
			// Live Sample
			{
				// A live reply is 47 bytes: start marker 36, 45 payload bytes, end marker 13. Only
				// the payload at indexes 1 to 45 is passed on, and a frame with bad markers is
				// dropped whole.
				if ((m_buffer[0] == (byte)36) && (m_buffer[46] == (byte)13))
				{
					// Start and end markers are good
					byte[] data = new byte[45];
					for (int i = 0; i < data.Length; i++)
						data[i] = m_buffer[i + 1];
					UseBuffer(data, m_nextReply);
					m_bufferIndex = 0;
				}
				else
				{
					// Oops, something must have gone wrong
					// trashing received data
					m_bufferIndex = 0;
				}
			}
			else if (m_bufferIndex == 26 && m_nextReply == ReplyTypes.LoggedSample)
			// Logged Sample
			{
				// Stops the completion timer while the sample is handled, so a slow handler does
				// not trigger LoggedSessionComplete.
				m_LogTimeoutTimer.Stop();
				// Logged samples are 26 bytes with no markers and are passed on in full.
				byte[] data = new byte[26];
				for (int i = 0; i < data.Length; i++)
					data[i] = m_buffer[i];
				UseBuffer(data, m_nextReply);
				m_bufferIndex = 0;
				// Send ACK
				m_SerialPort.Write(new byte[] { 0x01 }, 0, 1);
				m_LogTimeoutTimer.Interval = 500;
				m_LogTimeoutTimer.Start();
			}
			else if (m_bufferIndex == CONFIGURATION_PACKAGE_LENGTH && m_nextReply == ReplyTypes.Configuration)
			// Configuration
			{
				// Passes the shared 256-byte m_buffer itself; only its first
				// CONFIGURATION_PACKAGE_LENGTH bytes belong to this reply.
				UseBuffer(m_buffer, m_nextReply);
				m_bufferIndex = 0;
			}
			else if (m_bufferIndex == 1 && m_nextReply == ReplyTypes.Version)
			// Version
			{
				UseBuffer(m_buffer, m_nextReply);
				m_bufferIndex = 0;
			}
			else if (m_bufferIndex == 1 && m_nextReply == ReplyTypes.Hello)
			// Hello (Reply on unit)
			{
				UseBuffer(m_buffer, m_nextReply);
				m_bufferIndex = 0;
			}
			else if (m_bufferIndex == 1 && m_nextReply == ReplyTypes.Ready)
			// Ready for data (Reply on unit)
			{
				UseBuffer(m_buffer, m_nextReply);
				m_bufferIndex = 0;
			}
			else if (m_bufferIndex == 3 && m_nextReply == ReplyTypes.FirmwareUpgradeReady)
			{
				// Three-byte answer to the upgrade start sequence; UseBuffer checks it for DD EE
				// FF.
				UseBuffer(m_buffer, m_nextReply);
				m_bufferIndex = 0;
			}
			else if (m_bufferIndex == 1 && m_nextReply == ReplyTypes.FirmwareUpgradeNextReady)
			{
				UseBuffer(m_buffer, m_nextReply);
				m_bufferIndex = 0;
			}
			else if (m_bufferIndex == 9 && m_nextReply == ReplyTypes.LCD)
			// LCD
			{
				UseBuffer(m_buffer, m_nextReply);
				m_bufferIndex = 0;
			}
			else if ((m_bufferIndex > 0) && (m_nextReply == ReplyTypes.None))
			{
				// With no reply expected, each byte is discarded at once, so a later command still
				// starts at index 0.
				m_bufferIndex = 0;
			}
			m_bufferMutex.ReleaseMutex();
		}

		/// <summary>
		/// Turns a completed reply into its event or its next protocol step, and raises events only
		/// when a handler is attached. For Hello, the unit type is updated even with no handler.
		/// Ready, FirmwareUpgradeReady and FirmwareUpgradeNextReady start the next write on a new
		/// thread, which holds neither mutex.
		/// </summary>
		private void UseBuffer(byte[] buffer, ReplyTypes replyType)
		{
			if (replyType == ReplyTypes.LiveSample && LiveSampleReceived != null)
				LiveSampleReceived(this, new LiveSampleReceivedEventArgs(buffer));
			else if (replyType == ReplyTypes.LoggedSample && LoggedSampleReceived != null)
				LoggedSampleReceived(this, new LoggedSampleReceivedEventArgs(buffer));
			else if (replyType == ReplyTypes.Configuration && ConfigurationReceived != null)
				ConfigurationReceived(this, new ConfigurationReceivedEventArgs(buffer));
			else if (replyType == ReplyTypes.LCD && LCDReceived != null)
				LCDReceived(this, new LCDReceivedEventArgs(buffer));
			else if (replyType == ReplyTypes.Version && VersionReceived != null)
				VersionReceived(this, new VersionReceivedEventArgs(buffer[0]));
			else if (replyType == ReplyTypes.Hello)
			{
				// Codes not listed leave the static unit type as it was; both 0xFC and 0xFD mean
				// RDU.
				if (buffer[0] == 0xFB)
					Connection.m_unitType = UnitType.LDU;
				else if (buffer[0] == 0xFD || buffer[0] == 0xFC)
					Connection.m_unitType = UnitType.RDU;
                else if (buffer[0] == 0xFA || buffer[0] == 0xFE)
                    Connection.m_unitType = UnitType.MDU;
				if (HelloReceived != null)
					HelloReceived(this, new HelloReceivedEventArgs(buffer[0]));
			}
			else if (replyType == ReplyTypes.Ready)
			{
				// Only a 0x01 answer after WriteConfig leads to StoreConfig; any other byte, or a
				// Ready after WriteLCD, ends the exchange here.
				if ((buffer[0] == 0x01) && (m_nextWrite == NextWrite.Configuration))
				{
					Thread t = new Thread(new ThreadStart(StoreConfig));
					t.Start();
				}
			}
			else if (replyType == ReplyTypes.FirmwareUpgradeReady)
			{
				if (buffer[0] == 0xDD && buffer[1] == 0xEE && buffer[2] == 0xFF)
				{
					Thread t = new Thread(new ThreadStart(SendNextFirmwarePackage));
					t.Start();
				}
			}
			else if (replyType == ReplyTypes.FirmwareUpgradeNextReady)
			{
				// 0x00 asks for the next 40-byte package and 0x01 aborts; other values stop the
				// upgrade with no event.
				if (buffer[0] == 0x00)
				{
                    Thread t = new Thread(new ThreadStart(SendNextFirmwarePackage));
					t.Start();
				}
				else if (buffer[0] == 0x01)
				{
                    Thread t = new Thread(new ThreadStart(AbortFirmwareUpgrade));
					t.Start();
				}
			}
		}

		/// <summary>
		/// Runs on a timer thread and sets the expected reply before writing the poll, so the
		/// 47-byte answer is framed as a live sample. The buffer index is not reset here, so
		/// framing relies on the previous live reply having ended at index 0.
		/// </summary>
		private void m_LiveTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			m_bufferMutex.WaitOne();
			this.m_nextReply = ReplyTypes.LiveSample;
			m_bufferMutex.ReleaseMutex();
			m_SerialPort.Write("DA");
		}
		
		/// <summary>
		/// Opens the port if needed, ignoring an open failure, then starts polling. The first poll
		/// is sent after one LivePollDelay interval, not at once.
		/// </summary>
		public void StartLive()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch(Exception)
				{
				}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.LiveSample;
			m_bufferMutex.ReleaseMutex();
			m_LiveTimer.Start();
		}
		
		/// <summary>
		/// Stops the timer first so no new poll starts. Taking and releasing the port mutex then
		/// waits for any receive loop in progress to finish before the expected reply is set to
		/// None and partial data is dropped.
		/// </summary>
		public void StopLive()
		{
            m_LiveTimer.Stop();
			m_serialPortMutex.WaitOne();
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.None;
			m_bufferMutex.ReleaseMutex();
		}
		
		/// <summary>
		/// No reply is expected, so any bytes the unit sends back are discarded one by one in
		/// CheckBuffer.
		/// </summary>
		public void ClearStatistics()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch(Exception)
				{
				}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			m_bufferIndex = 0;
			m_nextReply = ReplyTypes.None;
			m_bufferMutex.ReleaseMutex();
			m_SerialPort.Write("DE");
		}

		/// <summary>
		/// Sends DI with no reply expected; StopInternalTimer sends DJ the same way.
		/// </summary>
		public void StartInternalTimer()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch(Exception)
				{
				}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.None;
			m_bufferMutex.ReleaseMutex();
			m_SerialPort.Write("DI");
		}
		
		public void StopInternalTimer()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch(Exception)
				{
				}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.None;
			m_bufferMutex.ReleaseMutex();
			m_SerialPort.Write("DJ");
		}
		
		/// <summary>
		/// Expects a 9-byte reply, raised as LCDReceived.
		/// </summary>
		public void ReadLCD()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch( Exception ){}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			this.m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.LCD;
			m_bufferMutex.ReleaseMutex();
			m_SerialPort.Write("DN");
		}
		
		/// <summary>
		/// Unlike WriteConfig, sends the nine LCD bytes 10 ms after the command without waiting for
		/// the unit's Ready byte. m_rduLCDinformation must hold at least nine bytes, or this Write
		/// throws.
		/// </summary>
		public void WriteLCD()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch( Exception ){}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			this.m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.Ready;
			m_bufferMutex.ReleaseMutex();
			this.m_nextWrite = NextWrite.LCD;
			m_SerialPort.Write("DM");
			Thread.Sleep(10);
			m_SerialPort.Write(this.m_rduLCDinformation, 0, 9);
		}

		private void StoreLCD()
		{
			if (this.m_rduLCDinformation != null && this.m_rduLCDinformation.Length == 9)
			{
				m_SerialPort.Write(this.m_rduLCDinformation, 0, 9);
			}
		}
		
		/// <summary>
		/// The reply length depends on version, so version must be set first for units at 211 or
		/// above; otherwise the reply is framed at 10 bytes.
		/// </summary>
		public void ReadConfig()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch( Exception ){}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			this.m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.Configuration;
			m_bufferMutex.ReleaseMutex();
			m_SerialPort.Write("DG");
		}

		/// <summary>
		/// First step of a two-step write: sends DH and waits for a one-byte Ready answer.
		/// UseBuffer then starts StoreConfig on a new thread when that byte is 0x01.
		/// </summary>
		public void WriteConfig()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch( Exception ){}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			this.m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.Ready;
			m_bufferMutex.ReleaseMutex();
			this.m_nextWrite = NextWrite.Configuration;
			m_SerialPort.Write("DH");
		}
		
		/// <summary>
		/// Writes nothing when no configuration was set or its length differs from
		/// CONFIGURATION_PACKAGE_LENGTH, for example a 10-byte array after version was set to 211.
		/// </summary>
		private void StoreConfig()
		{
			if (this.m_rduConfiguration != null && this.m_rduConfiguration.Length == CONFIGURATION_PACKAGE_LENGTH)
			{
				m_SerialPort.Write(this.m_rduConfiguration, 0, CONFIGURATION_PACKAGE_LENGTH);
			}
		}
		
		/// <summary>
		/// Unlike the other commands, reports open and write failures through CommunicationError.
		/// The 1200 ms sleep keeps the caller busy while the one-byte reply is handled on the
		/// receive thread; AutodetectCOMPort runs this on its own thread and waits only 500 ms.
		/// </summary>
		public void Hello()
		{
			m_serialPortMutex.WaitOne();
			
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch(Exception)
				{
					if (CommunicationError != null)
						CommunicationError(this, new EventArgs());

				}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			this.m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.Hello;
			m_bufferMutex.ReleaseMutex();
			try
			{
				m_SerialPort.Write("DZ");
				Thread.Sleep(1200);
			}
			catch(Exception)
			{
				if (CommunicationError != null)
					CommunicationError(this, new EventArgs());

			}
		}
		
		/// <summary>
		/// Expects 26-byte logged samples. The completion timer starts only after the first sample,
		/// so LoggedSessionComplete comes 500 ms after the last sample and never comes if no sample
		/// arrives.
		/// </summary>
		public void DownloadLogSession()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch(Exception)
				{
				}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.LoggedSample;
			m_bufferMutex.ReleaseMutex();
			m_SerialPort.Write("DK");
		}
		
		/// <summary>
		/// Fires once, 500 ms after the last acknowledged sample.
		/// </summary>
		private void m_LogTimeoutTimer_Elapsed(object sender, System.Timers.ElapsedEventArgs e)
		{
			this.m_LogTimeoutTimer.Stop();
			LoggedSessionComplete(this, new EventArgs());
		}
		
		public void ClearMemory()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch(Exception)
				{
				}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.None;
			m_bufferMutex.ReleaseMutex();
			m_SerialPort.Write("DB");
		}
		
		/// <summary>
		/// Like UpgradeFirmware, sends nothing when the port cannot be opened; the one-byte reply
		/// is raised as VersionReceived.
		/// </summary>
		public void GetFirmwareVersion()
		{
			m_serialPortMutex.WaitOne();
			
			if (m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
				}
				catch(Exception)
				{
					// The mutex is owned by this thread, so it must be released before the early
					// return.
					m_serialPortMutex.ReleaseMutex();
					return;
				}
			}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.Version;
			m_bufferMutex.ReleaseMutex();
			m_SerialPort.Write("DV");
		}

		/// <summary>
		/// Starts the upgrade and returns; the rest runs from UseBuffer on new threads. DF and then
		/// 0xAA, 0xBB, 0xCC go out with short pauses. A DD EE FF answer starts the first package
		/// and each 0x00 answer the next, until 1024 packages of 40 bytes (40960 bytes) have gone
		/// and the next 0x00 completes the upgrade. The reader stays open between packages.
		/// </summary>
		public void UpgradeFirmware(string firmwareFile)
		{
			this.m_firmwareFile = firmwareFile;
			this.m_packageOffset = 0;
			// If the file cannot be opened, the FileStream exception goes to the caller before
			// anything is sent, and no event is raised.
			this.m_firmwareFileStream = new FileStream(this.m_firmwareFile, FileMode.Open, FileAccess.Read);
			this.m_firmwareFileBinaryReader = new BinaryReader(m_firmwareFileStream);
			if (this.m_firmwareFile.Trim().Length > 0)
			{
				// Lock COM port
				m_serialPortMutex.WaitOne();
				
				// Open COM port if necessary
				if (m_SerialPort.IsOpen == false)
				{
					try
					{
						m_SerialPort.Open();
					}
					catch(Exception)
					{
						m_firmwareFileBinaryReader.Close();
						m_serialPortMutex.ReleaseMutex();
						return;
					}
				}
				m_serialPortMutex.ReleaseMutex();
				m_bufferMutex.WaitOne();
				m_bufferIndex = 0;
				this.m_nextReply = ReplyTypes.FirmwareUpgradeReady;
				m_bufferMutex.ReleaseMutex();
				
				// Start firmware upgrade on unit
				m_SerialPort.Write("DF");
				Thread.Sleep(50);
				SerialPortWrite(0xAA);
				Thread.Sleep(20);
				SerialPortWrite(0xBB);
				Thread.Sleep(20);
				SerialPortWrite(0xCC);
			}
			else
			{
				throw new Exception("Firmware file can't be empty string");
			}
		}
					
		/// <summary>
		/// Called on a new thread for each go-ahead from the unit. The expected reply is set to the
		/// one-byte package answer before writing, so that answer is framed correctly.
		/// </summary>
		private void SendNextFirmwarePackage()
		{
            if (m_packageOffset < 1024)
            {
				byte[] data;
				try
				{
					// Each step reads the next 40 bytes of the file and writes them. Near the end
					// of the file ReadBytes returns fewer bytes, and writing 40 from the shorter
					// array throws, which is reported as a failure.
					data = m_firmwareFileBinaryReader.ReadBytes(40);
					m_bufferMutex.WaitOne();
					m_bufferIndex = 0;
					this.m_nextReply = ReplyTypes.FirmwareUpgradeNextReady;
					m_bufferMutex.ReleaseMutex();
									
					m_SerialPort.Write(data, 0, 40);
					m_packageOffset++;
					// Progress is reported every 10 packages as a rounded percentage of 1024:
					// after 10 packages 0.98 gives 1, after 510 49.8 gives 50, and after 1020 99.6
					// gives 100.
					if ((m_packageOffset % 10) == 0)
					{
						int progress = (int)Math.Round((decimal)m_packageOffset / (decimal)1024 * (decimal)100);
						if (FirmwareUpdateProgressChanged != null)
							FirmwareUpdateProgressChanged(this, new FirmwareUpdateProgressEventArgs(progress));
					}
				}
				catch(Exception)
				{
					m_firmwareFileBinaryReader.Close();
					if (FirmwareUpdateFailed != null)
						FirmwareUpdateFailed(this, EventArgs.Empty);
				}
			}
			else
			{
                // Completion is signalled one second after the last package, when a handler is
                // attached; the reader is closed either way.
                System.Threading.Thread.Sleep(1000);
				m_firmwareFileBinaryReader.Close();
				if (FirmwareUpdateCompleted != null)
				{
                    FirmwareUpdateCompleted(this, EventArgs.Empty);
				}
			}
		}
		
		/// <summary>
		/// Runs on a new thread after a 0x01 package answer; it closes the firmware reader and
		/// raises FirmwareUpdateFailed when a handler is attached.
		/// </summary>
		private void AbortFirmwareUpgrade()
		{
			m_firmwareFileBinaryReader.Close();
			if (FirmwareUpdateFailed != null)
				FirmwareUpdateFailed(this, EventArgs.Empty);
		}

		/// <summary>
		/// Replaces the SerialPort object under m_serialPortMutex, so no receive loop runs
		/// meanwhile. An open failure on the new port is ignored, and IsOpen then reads false.
		/// </summary>
		public void ChangeComPort(string port)
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen)
				m_SerialPort.Close();
			// The pause after Close avoids the .NET serial-port fault described in Close(). The
			// new port gets the ReadTimeout and the DataReceived handler that the constructor sets.
			System.Threading.Thread.Sleep(1000);
			m_SerialPort.Dispose();
			m_SerialPort = new SerialPort();
			m_SerialPort.PortName = port;
			m_SerialPort.BaudRate = 115200;
			m_SerialPort.Parity = Parity.None;
			m_SerialPort.DataBits = 8;
			m_SerialPort.StopBits = StopBits.One;
			m_SerialPort.ReadTimeout = 2000;
			m_SerialPort.DataReceived += new SerialDataReceivedEventHandler(m_SerialPort_DataAvailable);
			try
			{
				m_SerialPort.Open();
			}
			catch (Exception)
			{}
			m_serialPortMutex.ReleaseMutex();
			m_bufferMutex.WaitOne();
			this.m_bufferIndex = 0;
			this.m_nextReply = ReplyTypes.None;
			m_bufferMutex.ReleaseMutex();
		}

		/// <summary>
		/// Opens without taking m_serialPortMutex. Returns true when the port already is or becomes
		/// open, and false on any open exception.
		/// </summary>
		public bool Open()
		{
			if (this.m_SerialPort.IsOpen == false)
			{
				try
				{
					m_SerialPort.Open();
					if (this.m_SerialPort.IsOpen == true)
						return true;
					return false;		
				}
				catch(Exception){ return false; }
			}
			else
				return true;
		}
		
		/// <summary>
		/// Holds m_serialPortMutex, so a receive loop in progress finishes before the port closes.
		/// The one-second pause happens only when the port was open.
		/// </summary>
		public void Close()
		{
			m_serialPortMutex.WaitOne();
			if (m_SerialPort.IsOpen)
			{
				m_SerialPort.Close();
				// Beware of known bug in .NET framework which causes exception for valid COM ports unless process is paused after port is closed
				System.Threading.Thread.Sleep(1000);
			}
			m_serialPortMutex.ReleaseMutex();
		}
		
		/// <summary>
		/// Adds all bytes and keeps the low 8 bits, that is the sum modulo 256: {0x10, 0xF5, 0x02}
		/// sums to 0x107 and gives 0x07. An empty array gives 0.
		/// </summary>
		public static byte CalculateChecksum(byte[] data)
		{
			uint checksum = (uint)0;
			for (int i = 0; i < data.Length; i++)
				checksum = checksum + data[i];
			checksum = checksum & 0xFF;
			return (byte)checksum;
		}
		
		/// <summary>
		/// Treats the last byte as the CalculateChecksum of all bytes before it, so {0x10, 0xF5,
		/// 0x02, 0x07} is valid. A one-byte array is valid only if that byte is 0, and an empty
		/// array throws IndexOutOfRangeException.
		/// </summary>
		public static bool VerifyChecksum(byte[] dataWithChecksum)
		{
			uint checksum = (uint)0;
			for (int i = 0; i < dataWithChecksum.Length - 1; i++)
				checksum = checksum + dataWithChecksum[i];
			checksum = checksum & 0xFF;
			if ((byte)checksum == dataWithChecksum[dataWithChecksum.Length - 1])
				return true;
			return false;
		}

        /// <summary>
        /// Tries each port name in turn: a new Connection sends Hello on its own thread, and the
        /// static handlers store the reply and signal AutoPortSync. The first port whose reply is
        /// one of the five known Hello codes ends the search. All exceptions are swallowed, so the
        /// caller learns the result only through ComPortFound.
        /// </summary>
        public static void AutodetectCOMPort()
        {
            // Make !almost! sure exceptions are caught
            try
            {
                Connection testConnection = null;
                bool found = false;
                string[] PortNames = SerialPort.GetPortNames();

                // Verify all ComPorts
                AutoPortSync = new AutoResetEvent(false);
                if (PortNames != null)
                {
                    foreach (string p in PortNames)
                    {
                        // Reset syncronisation
                        AutoPortSync.Reset();

                        // If testConnection exists, close it
                        if (testConnection != null)
                            testConnection.Close();
                        
                        // Create new testConnection, and attach event handlers
                        testConnection = new Connection(p);
                        testConnection.HelloReceived += new HelloReceivedEventHandler(conn_HelloReceived);
                        testConnection.CommunicationError += new CommunicationErrorEventHandler(conn_CommunicationError);

                        // Try Hello (Poll)
                        Thread pollThread = null;
                        try
                        {
                            // Hello sleeps 1200 ms after writing, so it runs on its own thread and
                            // the wait below can end sooner.
                            pollThread = new Thread(testConnection.Hello);
                            pollThread.Start();
                            // If thread has not started yet, wait for it (a Hello on a port that
                            // fails to open can end before this is first checked)
                            while ((pollThread.ThreadState & ThreadState.Unstarted) != 0)
                            {
                                System.Threading.Thread.Sleep(100);
                            }

                        }
                        catch (Exception)
                        {
                        }

                        int result;

                        // Wait 500msec for HelloReceivedHandlerEvent
                        WaitHandle[] helloEventHandle = new WaitHandle[1];
                        helloEventHandle[0] = AutoPortSync;
                        // Returns 0 when either handler signals within 500 ms, otherwise
                        // WaitTimeout. An error signal sets the reply to 0, which fails the code
                        // check below, so the search moves on.
                        result = WaitHandle.WaitAny(helloEventHandle, 500, false);
                        // Response timeout
                        if (result == WaitHandle.WaitTimeout)
                        {
                            if (pollThread != null)
                            {
                                // If pollThread still alive, kill it
                                pollThread.Abort();
                            }
                            // The event stays set until it is reset at the top of the next
                            // iteration.
                            AutoPortSync.Set();
                            // Continue verifying ComPorts
                        }
                        else
                        {
                            // Check if correct unit type returned
                            if ((AutoPortPollReply == 0xFC) || (AutoPortPollReply == 0xFD) || (AutoPortPollReply == 0xFB) || (AutoPortPollReply == 0xFA) || (AutoPortPollReply == 0xFE))
                            {
                                // Unit successfully found
                                testConnection.Close();
                                // found is set only when a ComPortFound handler is attached, but
                                // the loop stops either way.
                                if (ComPortFound != null)
                                {
                                    // Notify event
                                    ComPortFound(null, new ComPortFoundEventArgs(p, true));
                                    found = true;
                                }
                                break;
                            }
                        }

                        // Remove event handlers and close port
                        testConnection.HelloReceived -= new HelloReceivedEventHandler(conn_HelloReceived);
                        testConnection.CommunicationError -= new CommunicationErrorEventHandler(conn_CommunicationError);
                        testConnection.Close();

                    } // End foreach

                }

                // Raised with NONE and false when no port matched or no port names were returned.
                if (!found)
                {
                    ComPortFound(null, new ComPortFoundEventArgs("NONE", false));
                }
            }
            catch (Exception) { }
        }

        static void conn_CommunicationError(object sender, EventArgs e)
        {
            // Timeout or failure: no reply, so an earlier port's reply is not taken for this one
            Connection.AutoPortPollReply = 0;
            AutoPortSync.Set();
        }

        /// <summary>
        /// Runs on the test connection's receive thread and stores the reply byte before
        /// signalling, so the waiting loop reads the new value.
        /// </summary>
        static void conn_HelloReceived(object sender, HelloReceivedEventArgs e)
        {
            Connection.AutoPortPollReply = e.Reply;
            // Message received, signal event
            AutoPortSync.Set();
        }
	}

}
