/*
 * Decodes one telemetry sample, either from a checksummed serial packet of 26 or 45 bytes or from
 * one text line of a stored log in one of several formats. Values are held in meters and Celsius,
 * and the plain getters convert them to the chosen export units on each read. Efficiency and
 * thrust come from the RPM and the prop coefficients in _prop, so they only match a prop that was
 * in place at construction or applied later through SetProp(prop, true). Castle CSV parsing keeps
 * running state in static fields shared by every instance, so that session's lines must be fed in
 * file order; nothing in this class resets those fields.
 */
using System;
using System.Globalization;
using Hyperion.UI.Units;

namespace Hyperion.IO.Serial.RDU
{
	/// <summary>
	/// Represents a single RDU Data Sample.
	/// </summary>
	internal class DataSample : ICloneable
	{
		/// <summary>
		/// Used to specify the kind of file format from which a <see cref="DataSample"/> object
		/// will be constructed.
		/// </summary>
		public enum FileFormat : int
		{
			/// <summary>Hyperion file format</summary>
			Hyperion,
			/// <summary>Another name of the Hyperion file format</summary>
			RDU2 = Hyperion,
			/// <summary>Eagle Tree file format</summary>
			EagleTree,			
			/// <summary>Castle Creations CSV file format</summary>
			CastleICE
		}

		/// <summary>
		/// Decoded values in SI units (volts, amps, meters, Celsius); the unit-converting
		/// properties read these on demand and never change them.
		/// </summary>
		float m_voltage, m_current;
		int m_chargeOut, m_chargeIn, m_rpm, m_throttlePW;
		double m_timer;
		int m_altitude;
		float m_temp1, m_temp2, m_temp3, m_tempAmbient;
		/// <summary>
		/// Minima and maxima are only filled from a 45-byte live packet; for every other source
		/// they stay zero.
		/// </summary>
		float m_voltageMin, m_voltageMax, m_currentMax, m_temp1Max, m_temp2Max, m_temp3Max;
		int m_rpmMax, m_altitudeMax;
		float m_efficiency, m_thrust;
		SampleType m_sampleType;
		
		/// <summary>
		/// Only the byte constructor and the single-argument string constructor set these
		/// explicitly; the getters fall back to meters or Celsius for any unit they do not
		/// recognise.
		/// </summary>
		Hyperion.UI.Units.Lengths m_lengthExportUnit;
		Hyperion.UI.Units.Temperatures m_temperatureExportUnit;
		
		/// <summary>
		/// Running state for Castle CSV parsing: rowCount counts rows within the current second,
		/// totalSeconds counts whole seconds elapsed, mahUsed is the accumulated charge in mAh and
		/// rate is samples per second. Being static, one session's values carry into the next
		/// parse.
		/// </summary>
		public static int rowCount		= 0;
		public static int totalSeconds	= 0;
		public static decimal mahUsed	= 0;
		public static decimal rate		= 4;
		
		public Hyperion.UI.Units.Lengths LengthExportUnit
		{
			get    { return m_lengthExportUnit; }
			set    { m_lengthExportUnit = value; }
		}
		
		public Hyperion.UI.Units.Temperatures TemperatureExportUnit
		{
			get    { return m_temperatureExportUnit; }
			set    { m_temperatureExportUnit = value; }
		}
		
		public float Voltage    { 
			get { return m_voltage; } 
			set { m_voltage = value; }
		}
		public float Current    { get {return m_current;} }
		public float Efficiency { get {return m_efficiency;} }
		public float Thrust     { get {return m_thrust;} }
		public int ChargeOut    { get {return m_chargeOut;}
			set { m_chargeOut = value; }
		}
		public int ChargeIn     { get {return m_chargeIn;} }
		public int RPM          { 
			get { return m_rpm; }
			set { m_rpm = value; }
		}
		public double Timer     { 
			get { return m_timer; }
			set { m_timer = value; }
		}
		/// <summary>
		/// Converts the stored meters on each read. For example, with Feet selected it returns
		/// whatever Conversion.MetersToFeet gives for m_altitude, while AltitudeSI keeps returning
		/// raw meters.
		/// </summary>
		public int Altitude     {
			get {
				if (m_lengthExportUnit == Hyperion.UI.Units.Lengths.Feet)
				{
					return Conversion.MetersToFeet(m_altitude);
				}
				else if (m_lengthExportUnit == Hyperion.UI.Units.Lengths.Yards)
				{
					return Conversion.MetersToYards(m_altitude);
				}
				else
				{
					// Length must be set to Meters
					return m_altitude;
				}
			}   			
		}
		/// <summary>
		/// The SI accessors bypass unit conversion, so values written through them must already be
		/// in meters or Celsius.
		/// </summary>
		public int AltitudeSI {
			get { return m_altitude; }
			set { m_altitude = value; }
		}
		
		
		/// <summary>
		/// Same pattern as Altitude: Fahrenheit and Kelvin are converted from the Celsius field,
		/// and any other unit returns it unchanged.
		/// </summary>
		public float Temp1      {
			get {
				if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Fahrenheit)
				{
					return Conversion.CelciusToFahrenheit(m_temp1);
				}
				else if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Kelvin)
				{
					return Conversion.CelciusToKelvin(m_temp1);
				}
				else
				{
					// Temperature must be set to Celcius
					return m_temp1;	
				}
			}   			
		}
		public float Temp1SI    {
			get { return m_temp1; }
			set { m_temp1 = value; }
		}
		public float Temp2      {
			get {
				if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Fahrenheit)
				{
					return Conversion.CelciusToFahrenheit(m_temp2);
				}
				else if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Kelvin)
				{
					return Conversion.CelciusToKelvin(m_temp2);
				}
				else
				{
					// Temperature must be set to Celcius
					return m_temp2;	
				}
			}   
		}
		public float Temp2SI    {
			get { return m_temp2; }
			set { m_temp2 = value; }
		}
		public float Temp3      {
			get {
				if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Fahrenheit)
				{
					return Conversion.CelciusToFahrenheit(m_temp3);
				}
				else if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Kelvin)
				{
					return Conversion.CelciusToKelvin(m_temp3);
				}
				else
				{
					// Temperature must be set to Celcius
					return m_temp3;	
				}
			}   
		}
		public float Temp3SI    { 
			get { return m_temp3; }
			set { m_temp3 = value; }
		}
		public int ThrottlePW   { get {return m_throttlePW;} }
		public float TempAmbient{
			get {
				if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Fahrenheit)
				{
					return Conversion.CelciusToFahrenheit(m_tempAmbient);
				}
				else if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Kelvin)
				{
					return Conversion.CelciusToKelvin(m_tempAmbient);
				}
				else
				{
					// Temperature must be set to Celcius
					return m_tempAmbient;	
				}
			}    
		}
		public float TempAmbientSI{
			get { return m_tempAmbient; }
			set { m_tempAmbient = value; }
		}
		/// <summary>
		/// These read zero unless the sample came from a 45-byte live packet.
		/// </summary>
		public float VoltageMin { get {return m_voltageMin;} }
		public float VoltageMax { get {return m_voltageMax;} }
		public float CurrentMax { get {return m_currentMax;} }
		public float Temp1Max   { 
			get { 
				if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Fahrenheit)
				{
					return Conversion.CelciusToFahrenheit(m_temp1Max);
				}
				else if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Kelvin)
				{
					return Conversion.CelciusToKelvin(m_temp1Max);
				}
				else
				{
					// Temperature must be set to Celcius
					return m_temp1Max;
				}
			} 
		}
		public float Temp1MaxSI   { 
			get { return m_temp1Max; }  
			set { m_temp1Max = value; }
		}
		public float Temp2Max   { 
			get { 
				if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Fahrenheit)
				{
					return Conversion.CelciusToFahrenheit(m_temp2Max);
				}
				else if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Kelvin)
				{
					return Conversion.CelciusToKelvin(m_temp2Max);
				}
				else
				{
					// Temperature must be set to Celcius
					return m_temp2Max;
				}
			} 
		}
		public float Temp2MaxSI   { 
			get { return m_temp2Max; } 
			set { m_temp2Max = value; }
		}
		public float Temp3Max   { 
			get { 
				if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Fahrenheit)
				{
					return Conversion.CelciusToFahrenheit(m_temp3Max);
				}
				else if (m_temperatureExportUnit == Hyperion.UI.Units.Temperatures.Kelvin)
				{
					return Conversion.CelciusToKelvin(m_temp3Max);
				}
				else
				{
					// Temperature must be set to Celcius
					return m_temp3Max;
				}
			} 
		}
		public float Temp3MaxSI   { 
			get { return m_temp3Max; }
			set { m_temp3Max = value; }
		}
		public int RPMMax       { get {return m_rpmMax;} }
		public int AltitudeMax   { get {
				if (m_lengthExportUnit == Hyperion.UI.Units.Lengths.Feet)
				{
					return Conversion.MetersToFeet(m_altitudeMax);
				}
				else if (m_lengthExportUnit == Hyperion.UI.Units.Lengths.Yards)
				{
					return Conversion.MetersToYards(m_altitudeMax);
				}
				else
				{
					// Length must be set to Meters
					return m_altitudeMax;
				}
			}}
		public int AltitudeMaxSI { 
			get { return m_altitudeMax; }
			set { m_altitudeMax = value; }
		}

		/// <summary>
		/// Prop coefficients used by EM_CalcPower and EM_CalcThrust; the field initializer runs
		/// before any constructor body, so the byte constructor computes with this prop.
		/// </summary>
		Prop _prop = new Prop(0.0f, 0.0f, 0.0f, 0.0f);

		/// <summary>
		/// Constructs a Data Sample from an array of bytes.
		/// </summary>
		/// <param name="data">An array of 26 or 45 bytes containing the data of the Data Sample. Arrays of any other length will throw an exception.</param>
		public DataSample(byte[] data)
		{
			m_lengthExportUnit = Hyperion.UI.Units.Lengths.Meters;
			m_temperatureExportUnit = Hyperion.UI.Units.Temperatures.Celcius;
			
			// Only 26 or 45 bytes are accepted. Fewer than 26 reports 26 as expected; any other
			// length above 26, such as 30, reports 45 as expected.
			if (data.Length < 26)
			{
				throw new IncorrectPacketLengthException(26, data.Length);
			}
			if (data.Length > 26 && data.Length != 45)
			{
				throw new IncorrectPacketLengthException(45, data.Length);
			}
			// The checksum is checked over the whole array before any field is decoded, so a
			// corrupt packet leaves no partly filled sample.
			if (!Connection.VerifyChecksum(data))
			{
				throw new ChecksumErrorException();
			}

			if (data.Length == 26)
			{
				m_sampleType = SampleType.RegularSample;
			}
			else if (data.Length == 45)
			{
				m_sampleType = SampleType.LiveSample;
			}

			// Each field is a big-endian unsigned 16-bit word: high byte times 256 plus low byte.
			// Voltage and current are in hundredths and temperatures in tenths; for example 0x04,
			// 0xB0 gives 4*256+176 = 1200, that is 12.00 V.
			m_voltage = ((data[0]*256 + data[1]) / 100f);
			m_current = ((data[2]*256 + data[3]) / 100f);
			m_chargeOut = data[4]*256 + data[5];
			m_chargeIn = data[6]*256 + data[7];
			m_rpm = data[8]*256 + data[9];
			m_timer = data[10] * 256 + data[11];
			m_altitude = data[12]*256 + data[13];
			m_temp1 = ((data[14]*256 + data[15]) / 10f);
			m_temp2 = ((data[16]*256 + data[17]) / 10f);
			m_temp3 = ((data[18]*256 + data[19]) / 10f);
			m_throttlePW = data[20]*256 + data[21];
			m_tempAmbient = ((data[22]*256 + data[23]) / 10f);
			// Need to calculate m_efficiency and m_thrust
			m_thrust = EM_CalcThrust();
			m_efficiency = EM_CalcEffic();

			// Bytes 26 to 41 carry the live-only minimum and maximum values. When a live packet's
			// timer is zero, it is replaced with the current time of day in seconds, so
			// 13:05:20.500 becomes 47120.5.
			if (m_sampleType == SampleType.LiveSample)
			{
				m_voltageMin = ((data[26]*256 + data[27]) / 100f);
				m_voltageMax = ((data[28]*256 + data[29]) / 100f);
				m_currentMax = ((data[30]*256 + data[31]) / 100f);
				m_temp1Max = ((data[32]*256 + data[33]) / 10f);
				m_temp2Max = ((data[34]*256 + data[35]) / 10f);
				m_temp3Max = ((data[36]*256 + data[37]) / 10f);
				m_rpmMax = (data[38]*256 + data[39]);
				m_altitudeMax = (data[40]*256 + data[41]);
				// Restore timer for test datalogger connection
				if (m_timer == 0)
					m_timer = (DateTime.Now.Hour * 60 * 60) + (DateTime.Now.Minute * 60) + (DateTime.Now.Second) + (DateTime.Now.Millisecond * 0.001);
			}
		}
		
		/// <summary>
		/// Constructs an empty Data Sample, with all its members with default values.
		/// </summary>
		public DataSample() : this(new byte[45])
		{
		}

		/// <summary>
		/// Constructs a Data Sample from a stored sample line.
		/// </summary>
		public DataSample(string storedSampleLine, FileFormat format)
		{
			// Same layout as the single-argument constructor below, but this path leaves the
			// export units unset.
			if (format == FileFormat.Hyperion) 
			{
				string[] elements;
				// Lines starting with '#' are skipped and the sample keeps its default values; an
				// empty line throws from Substring before this check.
				if (storedSampleLine.Substring(0,1) != "#") 
				{
					elements = storedSampleLine.Split(new char[]{','});
					
					// Column order: 0 voltage, 1 current, 2 RPM, 3 charge out, 4 charge in, 5
					// altitude, 6 time as a TimeSpan string, 7 ambient, 8 to 10 temperatures, 11
					// throttle, 12 efficiency, 13 thrust. Efficiency and thrust are taken from the
					// file, not recomputed.
					if (elements.Length != 15)
					{
						throw new IncorrectPacketLengthException(15, elements.Length);
					}
					
					m_sampleType = SampleType.RegularSample;
	
					try 
					{
						// mild hardcoding follows!
						m_voltage = float.Parse(elements[0], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						// en-US parsing makes '.' the decimal separator whatever the machine
						// culture is. TimeSpan "00:01:30" becomes 90 seconds.
						m_current = float.Parse(elements[1], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_chargeOut = Int32.Parse(elements[3], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_chargeIn = Int32.Parse(elements[4], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_rpm = Int32.Parse(elements[2], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_timer = System.TimeSpan.Parse(elements[6]).TotalSeconds;
						m_altitude = Int32.Parse(elements[5], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_temp1 = float.Parse(elements[8], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_temp2 = float.Parse(elements[9], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_temp3 = float.Parse(elements[10], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_throttlePW = Int32.Parse(elements[11], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_tempAmbient = float.Parse(elements[7], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_efficiency = float.Parse(elements[12], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
						m_thrust = float.Parse(elements[13], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					}
					catch (FormatException)
					{
						// Only FormatException is converted; any other parse exception, such as an
						// overflow, passes through unchanged.
						throw new IncorrectFileFormatException((int)FileFormat.Hyperion, storedSampleLine);
					}	
				}
			}
			else if (format == FileFormat.EagleTree)
			{
				string[] elements;
				// Fields are split on single spaces. Lines whose first field is "Milliseconds" or
				// "Altitude" are header text and are ignored, and so are lines with a field count
				// other than 31 or 13.
				elements = storedSampleLine.Split(new char[]{' '});
				if (elements.Length == 31)
				{
					if (elements[0] != "Milliseconds" && elements[0] != "Altitude")
					{
						// only use the sample if it's numeric (not text)
						try
 						{
 							// Parsing here uses no format provider, so the current culture's
 							// decimal separator applies. Milliseconds become seconds, voltage and
 							// current are in hundredths and temperatures in tenths.
 							m_voltage = float.Parse(elements[8]) / 100;
 							m_current = float.Parse(elements[9]) / 100;
 							m_timer = float.Parse(elements[0]) / 1000;
 							m_temp1 = float.Parse(elements[10]) / 10;
 							m_temp2 = float.Parse(elements[11]) / 10;
 							m_temp3 = float.Parse(elements[12]) / 10;
 							m_rpm = Int32.Parse(elements[13]);
 							// Derived from current alone. For example, 18 A gives 18*1000/60/60/5
 							// = 1.
 							m_chargeOut = decimal.ToInt32((decimal)(m_current * 1000 / 60 / 60 / 5));
 						}
 						catch (Exception)
 						{
 							
 						}
					}
				}
				else if (elements.Length == 13)
				{
					if (elements[0] != "Milliseconds" && elements[0] != "Altitude")
					{
						try
 						{
 							m_voltage = float.Parse(elements[4]) / 100;
 							m_current = float.Parse(elements[5]) / 100;
 							m_timer = float.Parse(elements[12]) / 1000;
 							m_temp1 = float.Parse(elements[6]) / 10;
 							m_temp2 = float.Parse(elements[7]) / 10;
 							m_rpm = Int32.Parse(elements[8]);
 							m_chargeOut = decimal.ToInt32((decimal)(m_current * 1000 / 60 / 60 / 5));
 						}
 						catch (Exception)
 						{
 							
 						}
					}
				}
			}
			else if (format == FileFormat.CastleICE)
			{
				// The rate is samples per second. It is kept in the static rate from the session's
				// header line on (4 until one is read). For example, "Sample Time: 0.25" gives
				// 1/0.25 = 4.
				try
				{
					if (storedSampleLine.IndexOf("# Start Of Session - Sample Time:") != -1)
					{
						string rateString		= storedSampleLine.Replace("# Start Of Session - Sample Time: ", "").Replace(",", ".");
						decimal rateValue		= 0;

						NumberFormatInfo provider = new NumberFormatInfo();
						provider.NumberDecimalSeparator = ".";

						// The earlier comma-to-dot replacement lets "0,25" and "0.25" parse alike.
						decimal.TryParse(rateString, NumberStyles.AllowDecimalPoint, provider, out rateValue);

						rate = 1 / rateValue;
					}

					// The header line also reaches this point. Unless it splits into 7 or 13
					// fields it ends in IncorrectFileFormatException, after rate has already been
					// updated.
					string[] elements = storedSampleLine.Split(new char[]{','});
					if (elements.Length == 7 || elements.Length == 13)
					{
						NumberFormatInfo provider = new NumberFormatInfo();
						provider.NumberDecimalSeparator = ".";

						// Column-header rows and rows starting with True or False are rejected
						// with an exception. Like every error in this branch, it carries the
						// Hyperion format code.
						if(elements[0].Trim(' ') != "Throttle" &&
							elements[0].Trim(' ') != "True" &&
							elements[0].Trim(' ') != "False")
						{
							DateTime PacketTime		= new DateTime();
							PacketTime				= PacketTime.AddSeconds(totalSeconds);
							// The timestamp is whole seconds plus rowCount steps of 1000/rate
							// milliseconds, using integer division. At rate 4 the third row of
							// second 10 (rowCount 2) lands at 10.5 s; rate 3 would give 333 ms
							// steps.
							PacketTime				= PacketTime.AddMilliseconds(rowCount * (1000 / (int)rate));

							// Values are cut from fixed 12-character columns at character offsets
							// 14, 28, 56, 70 and 84, not taken from the comma split. A line
							// shorter than 96 characters throws ArgumentOutOfRangeException, which
							// the FormatException handler does not catch.
							decimal amperage		= decimal.Parse(storedSampleLine.Substring(56, 12).Trim(' ').Replace(",", "."), provider);
							// Each row adds amps*1000/3600 divided by rate mAh. For example, 36 A
							// at rate 4 adds 2.5 mAh per row.
							mahUsed					+= ((amperage * 1000) / 60 / 60) / rate;
							m_voltage				= float.Parse(storedSampleLine.Substring(28, 12).Trim(' ').Replace(",", "."), provider);
							m_current				= float.Parse(storedSampleLine.Substring(56, 12).Trim(' ').Replace(",", "."), provider);
							// The time since the session start, milliseconds included.
							m_timer					= (PacketTime - new DateTime()).TotalSeconds;
							m_temp1					= float.Parse(storedSampleLine.Substring(70, 12).Trim(' ').Replace(",", "."), provider);
							// The column is Fahrenheit and is converted to Celsius, for example
							// 212 becomes 100.
							m_temp1					= (m_temp1 - 32) * (5f / 9);
							m_temp2					= float.Parse(storedSampleLine.Substring(14, 12).Trim(' ').Replace(",", "."), provider);
							m_rpm					= Int32.Parse(storedSampleLine.Substring(84, 12).Trim(' ').Replace(",", "."), provider);
							// The running total is truncated, so 2.5 mAh is stored as 2.
							m_chargeOut				= (int)mahUsed;
							rowCount++;
						}
						else
						{
							throw new IncorrectFileFormatException((int)FileFormat.Hyperion, storedSampleLine);
						}
						// When the counter reaches the samples-per-second rate, it rolls over into
						// the next whole second. At rate 4, the fourth row resets rowCount to 0
						// and increments totalSeconds.
						if(rowCount == rate)
						{
							rowCount = 0;
							totalSeconds++;
						}
					}
					else
					{
						throw new IncorrectFileFormatException((int)FileFormat.Hyperion, storedSampleLine);
					}
				}
				catch (FormatException)
				{
					throw new IncorrectFileFormatException((int)FileFormat.Hyperion, storedSampleLine);
				}
			}
		}

		/// <summary>
		/// Constructs a Data Sample from a stored sample line.
		/// </summary>
		public DataSample(string storedSampleLine)
		{
			// Parses the same 15-column layout as the Hyperion branch above, and also sets meters
			// and Celsius as export units.
			m_lengthExportUnit = Hyperion.UI.Units.Lengths.Meters;
			m_temperatureExportUnit = Hyperion.UI.Units.Temperatures.Celcius;

			string[] elements;
			if (storedSampleLine.Substring(0,1) != "#") 
			{
				elements = storedSampleLine.Split(new char[]{','});
				if (elements.Length != 15)
				{
					throw new IncorrectPacketLengthException(15, elements.Length);
				}
				
				m_sampleType = SampleType.RegularSample;
	
				try 
				{
					// mild hardcoding follows!
					m_voltage = float.Parse(elements[0], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_current = float.Parse(elements[1], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_chargeOut = Int32.Parse(elements[3], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_chargeIn = Int32.Parse(elements[4], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_rpm = Int32.Parse(elements[2], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_timer = System.TimeSpan.Parse(elements[6]).TotalSeconds;
					m_altitude = Int32.Parse(elements[5], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_temp1 = float.Parse(elements[8], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_temp2 = float.Parse(elements[9], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_temp3 = float.Parse(elements[10], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_throttlePW = Int32.Parse(elements[11], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_tempAmbient = float.Parse(elements[7], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_efficiency = float.Parse(elements[12], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
					m_thrust = float.Parse(elements[13], CultureInfo.CreateSpecificCulture("en-US").NumberFormat);
				}
				catch (FormatException)
				{
					throw new IncorrectFileFormatException((int)FileFormat.Hyperion, storedSampleLine);
				}	
			}
		}

		/// <summary>
		/// Takes a Data Sample and sets the timer so that it's offset by timerOffset.
		/// </summary>
		/// <param name="timerOffset">The amount of time by which the Data Sample is offset.</param>
		public void AdjustSampleTime(double timerOffset)
		{
			// The offset is added in seconds and can be negative.
			m_timer += timerOffset;
		}

		public void SetProp(Prop myProp)
		{
			// Stored efficiency and thrust keep their old values until SetProp(prop, true) is
			// called.
			_prop = myProp;

		}

		public void SetProp(Prop myProp, bool recalculate)
		{
			_prop = myProp;
			if (recalculate == true)
			{
				m_efficiency = EM_CalcEffic();
				m_thrust = EM_CalcThrust();
			}
		}

		private float TinyPow(float x, float y) 
		{
			// Computes x to the power y as exp(y ln x). For example, 2 to the power 3 is exp(3 ln
			// 2) = 8. Callers return early when RPM is zero, so x is never zero here.
			return (float) (Math.Exp(y * Math.Log(x)));
		}

		private float EM_CalcPower()
		{
			// Returns zero when either the prop factor or RPM is zero.
			if (_prop.PropFact == 0 ||
				m_rpm == 0)
			{
				return 0.0f;
			}

			// Power is (RPM/1000) to the power PropFact, times PropConst. For example, 5000 RPM
			// with factor 3 and constant 2 gives 125*2 = 250.
			return ((TinyPow((float)(m_rpm/1000.0), _prop.PropFact)) * _prop.PropConst);
		}

		private float EM_CalcEffic()
		{
			float returnValue = 0.0f;
			float power = this.EM_CalcPower();

			// Mechanical power as a percentage of V*I, plus 0.5. For example, 250/(10*50) gives 50
			// + 0.5 = 50.5, which is not rounded.
			returnValue = (100.0f * (power / (m_voltage * m_current))) + 0.5f;

			// Any result outside the open range 0 to 100 becomes zero. This includes the infinite
			// or NaN result from zero voltage or current, since NaN fails both comparisons.
			if (returnValue > 0.0f && returnValue < 100.0f)
			{
				return returnValue;
			}
			else
			{
				return 0.0f;
			}
		}

		private float EM_CalcThrust()
		{
			if (_prop.ThrustFact == 0 ||
				m_rpm == 0)
			{
				return 0.0f;
			}

			// Thrust is (RPM/1000) to the power ThrustFact, times ThrustConst, plus 0.5. For
			// example, 5000 RPM with factor 2 and constant 4 gives 25*4 + 0.5 = 100.5.
			return ((TinyPow((float)m_rpm / 1000.0f, _prop.ThrustFact)) * _prop.ThrustConst) + 0.5f;
		}

		#region ICloneable Members
		/// <summary>
		/// Returns a shallow copy of a Data Sample instance.
		/// </summary>
		public object Clone()
		{
			// Export units are enum fields copied by MemberwiseClone, so a clone can switch units
			// without affecting the original sample.
			return this.MemberwiseClone();
		}

		#endregion
	}
}
