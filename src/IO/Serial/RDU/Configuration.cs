/*
 * Holds a recorder's start, trigger, timing, sampling, motor and logging settings and converts
 * them to and from the serial configuration packet. The packet is 10 bytes, or 11 from version 211
 * on. The 11-byte form adds the logging mode at index 9. The last byte is always the checksum from
 * Connection.
 */
using System;
using System.Text;

namespace Hyperion.IO.Serial.RDU
{
	class Configuration
	{
		private int m_version;
		private StartMode m_startMode;
		private int m_triggerCurrent;
		private int m_startDelay;
		private int m_recordTime;
		private SampleRate m_sampleRate;
		private int m_magnets;
		private float m_gearRatio;
		private byte m_loggingMode;

		public int Version
		{
			get { return m_version; }
			// Raising the version to 211 or more switches to the 11-byte layout. Setting a lower
			// version later does not switch it back.
			set 
			{ 
				m_version = value;
				if (m_version >= 211)
				{
					CONFIGURATION_PACKAGE_LENGTH = 11;
				}
			}
		}
		
		public StartMode StartMode
		{
			get { return m_startMode; }
			set { m_startMode = value; }
		}

		public int TriggerCurrent
		{
			get { return m_triggerCurrent; }
			set { m_triggerCurrent = value; }
		}

		public int StartDelay
		{
			get { return m_startDelay; }
			set { m_startDelay = value; }
		}

		public int RecordTime
		{
			get { return m_recordTime; }
			set { m_recordTime = value; }
		}

		public SampleRate SampleRate
		{
			get { return m_sampleRate; }
			set { m_sampleRate = value; }
		}

		public int Magnets
		{
			get 
			{ 
				return m_magnets; 
			}
			set { m_magnets = value; }
		}

		public float GearRatio
		{
			get { return m_gearRatio; }
			set { m_gearRatio = value; }
		}

		public byte LoggingMode
		{
			get { return m_loggingMode; }
			set { m_loggingMode = value; }
		}

		/// <summary>
		/// The length counts the trailing checksum byte. Both the parser and GetConfigurationData
		/// use it to pick the layout.
		/// </summary>
		private int CONFIGURATION_PACKAGE_LENGTH = 10; // v2.11 increased to 11 because we added the loggingMode

		/// <summary>
		/// Defaults for a new configuration. For example, 14 magnets is sent as 7 and gear ratio 1
		/// is sent as 10.
		/// </summary>
		public Configuration(int version)
		{
			m_version = version;
			if (m_version >= 211)
			{
				CONFIGURATION_PACKAGE_LENGTH = 11; // new length
			}

			m_startMode = StartMode.Manual;
			m_triggerCurrent = 5;
			m_startDelay = 5;
			m_recordTime = 4000;
			m_sampleRate = SampleRate.TwoHz;
			m_magnets = 14;
			m_gearRatio = 1;
			m_loggingMode = 1;
		}

		/// <summary>
		/// Construct a configuration object from a byte array
		/// </summary>
		/// <param name="configurationData"></param>
		public Configuration(int version, byte[] configurationData)
		{
			m_version = version;
			// When parsing, version 0 is also treated as the 11-byte layout.
			if (m_version >= 211 || m_version == 0)
			{
				CONFIGURATION_PACKAGE_LENGTH = 11; // new length
			}

			// The length is checked before the checksum, so a short packet raises
			// IncorrectPacketLengthException rather than a checksum error.
			if (configurationData.Length != CONFIGURATION_PACKAGE_LENGTH)
			{
				throw new IncorrectPacketLengthException(CONFIGURATION_PACKAGE_LENGTH, configurationData.Length);
			}
			if (!Connection.VerifyChecksum(configurationData))
			{
				throw new ChecksumErrorException();
			}

			m_startMode = (StartMode)configurationData[0];
			m_triggerCurrent = configurationData[1];
			// Big-endian 16-bit values. For example, bytes 0x01, 0xF4 give 256 + 244 = 500.
			m_startDelay = (configurationData[2] * 256) + configurationData[3];
			m_recordTime = (configurationData[4] * 256) + configurationData[5];
			m_sampleRate = (SampleRate)configurationData[6];
			// The device sends magnets as a count of pairs, so byte 7 becomes 14 magnets.
			m_magnets = configurationData[7] * 2;
			// Gear ratio arrives in tenths, so byte 25 becomes 2.5.
			m_gearRatio = (float)configurationData[8] / 10;
			// In a 10-byte packet, index 9 is the checksum. The logging mode then keeps the field
			// default of 0, not the 1 the other constructor sets.
			if (CONFIGURATION_PACKAGE_LENGTH == 11)
			{
				m_loggingMode = configurationData[9];
			}
		}

		/// <summary>
		/// Get the configuration class as a byte array.
		/// Included in this is also control sum.
		/// </summary>
		/// <returns></returns>
		public byte[] GetConfigurationData()
		{
			byte[] ret = new byte[CONFIGURATION_PACKAGE_LENGTH];
			ret[0] = (byte)m_startMode;
			ret[1] = (byte)m_triggerCurrent;
			// Values are cast to ushort, so only the low 16 bits are sent. Taking val[1] before
			// val[0] writes big-endian on a little-endian platform, matching the parser.
			byte[] val = BitConverter.GetBytes((ushort)m_startDelay);
			ret[2] = val[1];
			ret[3] = val[0];
			byte[] val2 = BitConverter.GetBytes((ushort)m_recordTime);
			ret[4] = val2[1];
			ret[5] = val2[0];
			ret[6] = (byte)m_sampleRate;
			ret[7] = (byte)(m_magnets / 2);
			// Rounded to tenths, so 2.54 becomes 25.4, which rounds to 25.
			ret[8] = ((byte)Math.Round(m_gearRatio * 10.0, 0));
			if (CONFIGURATION_PACKAGE_LENGTH == 11)
			{
				ret[9] = m_loggingMode;
				// The checksum is computed over ret while its final slot still holds 0.
				ret[10] = Connection.CalculateChecksum(ret);
			}
			else
			{
				ret[9] = Connection.CalculateChecksum(ret);
			}

			return ret;
		}
	}
}
