/*
 * Holds one recorded logging session as a list of DataSample rows, loaded line by line from a log
 * file or built up through AddSample. It writes the session back as a comma-separated .log with an
 * .inf sidecar, or exports it as a semicolon CSV. Prop carries four float coefficients and a name;
 * the session pushes it into samples through AddSample and SetProp with recalculation, but the
 * file constructor does not apply it. Filename links loading and saving: SaveSession writes to it,
 * and SaveSessionToFile copies the old path's .tag before switching to the new path.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Globalization;


namespace Hyperion.IO.Serial.RDU
{

    /// <summary>
    /// Plain holder for four float coefficients plus a display name; the session passes it to each
    /// DataSample through SetProp.
    /// </summary>
    class Prop
    {
        private float _propConst;
        private float _propFact;
        private float _thrustConst;
        private float _thrustFact;
        private string _name;

        /// <summary>
        /// Lets lists and combo boxes show a Prop by name; this returns null until Name is
        /// assigned, because the constructor never sets it.
        /// </summary>
        public override string ToString()
        {
            return _name;
        }
        public string Name
        {
            get { return _name; }
            set { _name = value; }
        }

        public Prop( float m_PropConst, float m_PropFact, float m_ThrustConst, float m_ThrustFact)
        {
            _propConst = m_PropConst;
            _propFact = m_PropFact;
            _thrustConst = m_ThrustConst;
            _thrustFact = m_ThrustFact;
        }
        public float PropFact
        {
            get { return _propFact;  }
            set { _propFact = value;  }
        }
        public float PropConst
        {
            get { return _propConst; }
            set { _propConst = value; }
        }

        public float ThrustConst
        {
            get { return _thrustConst; }
            set { _thrustConst = value; }
        }

        public float ThrustFact
        {
            get { return _thrustFact; }
            set { _thrustFact = value; }
        }
        

    }

    class LoggingSession
    {
        /// <summary>
        /// Created in both constructors, so it is never null after construction, even when no line
        /// of a file parsed.
        /// </summary>
        private List<DataSample> m_samples;
        private string m_sessionName;
        private string m_sessionComment;
        private int m_id;
        /// <summary>
        /// Becomes true once a loaded file yields at least one sample, or after a successful save.
        /// </summary>
        private bool m_saved;
        /// <summary>
        /// Null for sessions built with the id constructor, and also after loading a file in which
        /// no line parsed; SaveSession and the .tag copy both read it.
        /// </summary>
        private string m_filename;
        private SampleRate m_samplerate;
        /// <summary>
        /// Built only from the .sta sidecar: every non-empty line from the fourth on, with '#'
        /// removed and a newline appended.
        /// </summary>
        private string m_sessionDetail;
        /// <summary>
        /// Zero unless the .sta sidecar has a "#Number of magnets:" line.
        /// </summary>
        private int m_sessionPoleCount;
        private decimal m_sessionGearRatio;
        private DateTime m_sessionRecordingDateTime;
        /// <summary>
        /// Set on creation and by AddSample; cleared after a completed file load and after a
        /// successful save.
        /// </summary>
        private bool m_isDirty;
        /// <summary>
        /// Applied to samples only by AddSample and by SetProp with recalculate; loaded samples are
        /// not touched by it.
        /// </summary>
        private Prop m_prop;

        /// <summary>
        /// Hands out the internal list itself, so changes made through it do not set isDirty and
        /// skip the Prop that AddSample applies.
        /// </summary>
        public List<DataSample> Samples
        {
            get { return m_samples; }
        }
        public int ID
        {
            get { return m_id; }
            set { m_id = value; }
        }

        public string SessionName
        {
            get { return m_sessionName; }
            set
            {
                m_sessionName = value;
            }
        }

        public string SessionComment
        {
            get { return m_sessionComment; }
            set
            {
                m_sessionComment = value;
            }
        }

        public string SessionDetail
        {
            get { return m_sessionDetail; }
            set
            {
                m_sessionDetail = value;
            }
        }

        /// <summary>
        /// Stays DateTime.MinValue unless the .sta sidecar supplies both a "#Date:" and a "#Time:"
        /// line.
        /// </summary>
        public DateTime SessionRecordingDate
        {
            get { return m_sessionRecordingDateTime; }
        }

        public int SessionPoleCount
        {
            get { return m_sessionPoleCount; }
        }

        public decimal SessionGearRatio
        {
            get { return m_sessionGearRatio; }
        }

        public bool Saved
        {
            get { return m_saved; }
        }

        public string Filename
        {
            get { return m_filename; }
        }

        public SampleRate SampleRate
        {
            get { return m_samplerate; }
            set { m_samplerate = value; }
        }

        public bool isDirty
        {
            get { return m_isDirty; }
            set { m_isDirty = value; }
        }

        /// <summary>
        /// Raw text from the .sta sidecar; starting at "" lets the Length check after parsing tell
        /// whether both lines were found.
        /// </summary>
        private string m_sessionRecordingDate = "";
        private string m_sessionRecordingTime = "";


        /// <summary>
        /// A fresh session counts as dirty and has no filename, so SaveSession has no target until
        /// SaveSessionToFile has been called once.
        /// </summary>
        public LoggingSession(int id, string name, Prop prop)
        {
            m_samples = new List<DataSample>();
            m_prop = prop;
            m_sessionName = name;
            m_id = id;
            m_isDirty = true;
        }

        /// <summary>
        /// Loads a log file line by line. Unparsable lines before the first sample are skipped as
        /// headers, and a bad later line aborts with its index. For RDU2 files it also reads the
        /// optional .sta and .inf siblings that share the base name.
        /// </summary>
        public LoggingSession(string filename, DataSample.FileFormat fileType, Prop prop)
        {
            m_prop = prop;
            StreamReader reader;
            try
            {
                // Any failure to open, access errors included, is rethrown as
                // FileNotFoundException with the path as its message.
                reader = new StreamReader(filename);
            }
            catch (FileNotFoundException)
            {
                throw new FileNotFoundException(filename);
            }
            catch (Exception)
            {
                throw new FileNotFoundException(filename);
            }
            m_samples = new List<DataSample>();

            String input;
            // Counts every line read, headers included, from zero; that zero-based index goes into
            // the format exception.
            int line = 0;
            while ((input = reader.ReadLine()) != null)
            {
                try
                {
                    DataSample s = new DataSample(input, fileType);

                    m_samples.Add(s);
                    // Set again on each parsed line; if no line parses, Filename and SessionName
                    // stay null and Saved stays false.
                    m_saved = true;
                    m_filename = filename;
                    m_sessionName = Path.GetFileNameWithoutExtension(filename);
                }
                catch (IncorrectFileFormatException)
                {
                    // Unparsable lines before the first sample are headers and are skipped.
                    if (m_samples.Count == 0)
                    {
                    }
                    else
                    {
                        throw new IncorrectFileFormatException(line, input);
                    }
                }
                line++;
            }
            reader.Close();

            // Only RDU2 logs look for the .sta and .inf sidecars; other formats end here with the
            // session clean.
            if (fileType == DataSample.FileFormat.RDU2)
            {
                // try loading the STA if exists
                FileInfo file = new FileInfo(filename);

                // Cuts the path at the last occurrence of its extension, so "C:\logs\run.log"
                // gives "C:\logs\run", then ".sta" is appended.
                String name = filename.Remove((filename.LastIndexOf(file.Extension)));
                name = name + ".sta";

                try
                {
                    reader = new StreamReader(name);
                }
                catch (FileNotFoundException)
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    // A missing .sta ends the constructor here, so the .inf is not read and
                    // isDirty keeps its default false.
                    return;
                }
                catch (Exception)
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                }

                NumberFormatInfo provider;
                CultureInfo ci;

                // After the log reader was closed, its BaseStream is null; when the .sta open
                // fails for a reason other than a missing file, this skips parsing and moves on to
                // the .inf.
                if (reader.BaseStream != null)
                {
                    line = 0;
                    while ((input = reader.ReadLine()) != null)
                    {
                        // The first three lines of the .sta are skipped; keys are found anywhere
                        // in a line, but the substring offsets count from the line start.
                        if (line > 2)
                        {
                            if (input.Length >= 1)
                            {
                                m_sessionDetail += input.Replace("#", "") + Environment.NewLine;

                                if (input.IndexOf("#Date:") >= 0)
                                {
                                    // "#Date:" is six characters, so Substring(7) also drops the
                                    // one separator that follows; the text must match "dd-MMM-yy"
                                    // for the parse below.
                                    m_sessionRecordingDate = input.Substring(7);
                                }

                                if (input.IndexOf("#Time:") >= 0)
                                {
                                    m_sessionRecordingTime = input.Substring(7);
                                }

                                if (input.IndexOf("#Number of magnets:") >= 0)
                                {
                                    // "#Number of magnets:" is 19 characters, so "#Number of
                                    // magnets: 14" gives "14"; text that is not an integer throws
                                    // out of the constructor.
                                    m_sessionPoleCount = int.Parse(input.Substring(20));
                                }

                                if (input.IndexOf("#Gear ratio:") >= 0)
                                {
                                    // Forces '.' as decimal separator whatever the current
                                    // culture, so "#Gear ratio: 4.4" ("#Gear ratio:" is 12
                                    // characters) parses as 4.4.
                                    provider = new NumberFormatInfo();
                                    provider.NumberDecimalSeparator = ".";
                                    m_sessionGearRatio = decimal.Parse(input.Substring(13), provider);
                                }
                            }
                        }
                        line++;
                    }

                    if (m_sessionRecordingDate.Length > 0 && m_sessionRecordingTime.Length > 0)
                    {
                        ci = new CultureInfo("en-US");
                        // en-US supplies the English month abbreviations for MMM; text that does
                        // not match the pattern throws FormatException out of the constructor.
                        m_sessionRecordingDateTime = DateTime.ParseExact(m_sessionRecordingDate + " " + m_sessionRecordingTime, "dd-MMM-yy HH:mm:ss", ci);
                    }

                    reader.Close();
                }

                // try loading the INF if exists
                file = new FileInfo(filename);

                // Same base-name cut as for the .sta, with ".inf" appended.
                name = filename.Remove((filename.LastIndexOf(file.Extension)));
                name = name + ".inf";

                try
                {
                    reader = new StreamReader(name);
                }
                catch (FileNotFoundException)
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    // Any failure to open the .inf ends loading with isDirty at its default false;
                    // name and comment keep what the log gave them.
                    return;
                }
                catch (Exception)
                {
                    if (reader != null)
                    {
                        reader.Close();
                    }
                    return;
                }

                line = 0;
                while ((input = reader.ReadLine()) != null)
                {
                    // Mirrors the layout SaveSessionToFile writes: the first line is the session
                    // name, trimmed; each later line is appended to the comment with a newline.
                    if (line == 0)
                    {
                        m_sessionName = input.Trim();
                    }
                    else
                    {
                        m_sessionComment += input + Environment.NewLine;
                    }
                    line++;
                }

                reader.Close();
            }

            // A loaded session starts clean, because its content matches what is on disk.
            m_isDirty = false;
            
        }

        /// <summary>
        /// Replaces the Prop without recalculating existing samples; only samples added later
        /// through AddSample pick it up.
        /// </summary>
        public void SetProp(Prop myProp)
        {
            m_prop = myProp;
        }

        public void SetProp(Prop myProp, bool recalculate)
        {
            m_prop = myProp;
            // With recalculate, every current sample gets the new Prop through DataSample.SetProp
            // with its recalculate flag set.
            if (recalculate)
            {
                for (int i = 0; i < Samples.Count; i++)
                {
                    Samples[i].SetProp(m_prop, true);
                }
            }
        }

        /// <summary>
        /// Each added sample receives the session's current Prop, with recalculation, before it is
        /// stored.
        /// </summary>
        public void AddSample(DataSample sample)
        {
            // write the static prop variables and recalculate..
            sample.SetProp(m_prop, true);
            m_samples.Add(sample);
            m_isDirty = true;
        }

        /// <summary>
        /// The tag copy must run before m_filename is reassigned, because it reads the old path; an
        /// existing tag at the target is never overwritten, and any copy error is swallowed.
        /// </summary>
        public bool SaveSessionToFile(String filename)
        {
            // Auto-Save the TAGS if present.
            try
            {
                // The tag sits beside the log, with the extension changed to ".tag".
                if (System.IO.File.Exists(Path.ChangeExtension(m_filename, ".tag")))
                {
                    if (!System.IO.File.Exists(Path.ChangeExtension(filename, ".tag")))
                    {
                        System.IO.File.Copy(Path.ChangeExtension(m_filename, ".tag"), Path.ChangeExtension(filename, ".tag"));
                    }
                }
            }
            catch
            {

            }

            // Save the .LOG
            m_filename = filename;
            // The path changes before writing, so Filename and SaveSession point at the new path
            // even if the write below fails.
            try
            {
                TextWriter writer = new StreamWriter(filename, false, Encoding.ASCII);
                // Fifteen header columns; each row below writes the same fields in the same order,
                // the last one without a trailing comma.
                writer.Write("Volts,Amps ,RPM  ,MaOut,MaIn ,Alt  ,hh:mm:ss,TempA,Temp1,Temp2,Temp3,Throt,Ef,Thrus,Exp");
                writer.Write("\r\n");
                for (int i = 0; i < m_samples.Count; i++)
                {
                    // en-US number format keeps '.' as the decimal point; 12.5 volts is written as
                    // "12.50" and 7.2 amps as "007.2".
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00.00},", m_samples[i].Voltage));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0},", m_samples[i].Current));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000},", m_samples[i].RPM));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000},", m_samples[i].ChargeOut));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000},", m_samples[i].ChargeIn));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000},", m_samples[i].AltitudeSI));
                    // The timer is floored to whole seconds and printed as a TimeSpan, so 75.9
                    // becomes "00:01:15".
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0},", new TimeSpan(0, 0, (int)Math.Floor(m_samples[i].Timer))));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0},", m_samples[i].TempAmbientSI));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0},", m_samples[i].Temp1SI));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0},", m_samples[i].Temp2SI));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0},", m_samples[i].Temp3SI));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000},", m_samples[i].ThrottlePW));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00},", m_samples[i].Efficiency));
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000},", m_samples[i].Thrust));
                    // The Exp column is always written as "000".
                    writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000}", 0));
                    writer.Write("\r\n");
                }
                writer.Close();

                // Save the .inf file
                FileInfo file = new FileInfo(filename);
                String name = filename.Remove((filename.LastIndexOf(file.Extension)));
                name = name + ".inf";

                // The .inf holds the name, a CRLF, then the comment as stored, which already ends
                // each line with a newline when it was read from a file.
                TextWriter txtwriter = new StreamWriter(name, false, Encoding.ASCII);
                txtwriter.Write(m_sessionName);
                txtwriter.Write("\r\n");
                txtwriter.Write(m_sessionComment);
                txtwriter.Close();
            }
            catch (Exception)
            {
                // On any write error this returns false and leaves Saved and isDirty as they were.
                return false;
            }

            m_saved = true;
            m_isDirty = false;
            return true;
        }

        public bool SaveSession()
        {
            // With no filename yet, opening the writer throws and SaveSessionToFile returns false;
            // the .tag check also sees no file for a null path.
            return SaveSessionToFile(m_filename);
        }

        /// <summary>
        /// Only the "csv" format value is handled; a null format or any other value returns false
        /// without writing anything. Saved, isDirty and Filename stay unchanged.
        /// </summary>
        public bool ExportSessionToFile(String filename, ExportFormatIdentifier format)
        {
            TextWriter writer;
            if (format == null)
            {
                return false;
            }
            switch (format.Value)
            {
                case "csv":
                    try
                    {
                        writer = new StreamWriter(filename, false, Encoding.ASCII);
                        // Semicolon-separated with the time first; Altitude and the temperatures
                        // use their non-SI properties, unlike the .log writer.
                        writer.Write("Time;Volts;Amps;RPM;mAhOut;mAhIn;Altitude;Ambient temperature;Temperature 1;Temperature 2;Temperature 3;Throttle;Effectivity;Thrust;Exp;");
                        writer.Write("\r\n");
                        for (int i = 0; i < m_samples.Count; i++)
                        {
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0};", new TimeSpan(0, 0, (int)Math.Floor(m_samples[i].Timer))));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00.00};", m_samples[i].Voltage));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0};", m_samples[i].Current));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000};", m_samples[i].RPM));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000};", m_samples[i].ChargeOut));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000};", m_samples[i].ChargeIn));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000};", m_samples[i].Altitude));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0};", m_samples[i].TempAmbient));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0};", m_samples[i].Temp1));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0};", m_samples[i].Temp2));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000.0};", m_samples[i].Temp3));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000};", m_samples[i].ThrottlePW));
                            // Effectivity, Thrust and Exp are always written as zeros in this
                            // export.
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00};", 0));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:00000};", 0));
                            writer.Write(String.Format(CultureInfo.CreateSpecificCulture("en-US").NumberFormat, "{0:000};", 0));
                            writer.Write("\r\n");
                        }
                        writer.Close();
                    }
                    catch (Exception)
                    {
                        return false;
                    }
                break;
                default: 
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Turns per-sample charge values into a running total in place; values 5, 3, 4 become 5,
        /// 8, 12. Each call adds again, so a second call gives 5, 13, 25. Nothing happens while
        /// Filename is null.
        /// </summary>
        public void FDR_FixChargeOut()
        {
            // Fix the charge out since it's not natively stored with mAh in it
            if (Filename != null)
            {
                for (int i = 1; i < m_samples.Count; i++)
                {
                    m_samples[i].ChargeOut += m_samples[i - 1].ChargeOut;
                }
            }
        }

        /// <summary>
        /// Scans up to about 128 samples for the first and last timer increase, stopping early if
        /// the timer goes backwards, and divides that span by the sample count. Equal timestamps
        /// 0,0,1,1,… reach the cap with first 1 and last 64, so 63/128 ≈ 0.49 selects TwoHz.
        /// </summary>
        public SampleRate InterpolateTimestamps()
        {
            // FDR it's very simple, the first few samples has same timestamp
            double curTime = 0;
            double firstTime = 0;
            double lastTime = 0;
            int count = 0;
            int i;


            // With zero or one sample the current rate is returned unchanged.
            if (m_samples.Count > 1)
            {
                for (i = 0; i < m_samples.Count; i++)
                {
                    if (m_samples[i].Timer > curTime) // time has moved, lets check next few items.
                    {
                        // The first increase resets count, so only samples from that point on are
                        // counted; a timer that starts above zero is taken as firstTime at index
                        // 0.
                        if (firstTime == 0)
                        {
                            firstTime = m_samples[i].Timer;
                            count = 0;
                        }
                        lastTime = m_samples[i].Timer;

                        curTime = m_samples[i].Timer;
                    }
                    count++;
                    if ((m_samples[i].Timer < curTime) || (count >= 128))
                    {
                        break;
                    }
                }

                // count is at least 1 here, since the loop ran at least once; if the timer never
                // rose, first and last are both 0 and the interval 0 selects FiveHz.
                double interval = (lastTime - firstTime) / (count);

                // Bands are exclusive and leave gaps. For example, exactly 0.1, 0.35 or 1.5
                // matches nothing and keeps the previous rate.
                if (interval < (0.1))
                {
                    m_samplerate = SampleRate.FiveHz;
                }
                else if ((interval > (0.1)) && (interval < (0.2)))
                {
                    m_samplerate = SampleRate.FiveHz;
                }
                else if ((interval > (0.2)) && (interval < (0.3)))
                {
                    m_samplerate = SampleRate.FourHz;
                }
                else if ((interval > (0.4)) && (interval < (0.6)))
                {
                    m_samplerate = SampleRate.TwoHz;
                }
                else if ((interval > (0.9)) && (interval < (1.1)))
                {
                    m_samplerate = SampleRate.OneHz;
                }
                else if ((interval > (1.9)) && (interval < (2.1)))
                {
                    m_samplerate = SampleRate.HalfHz;
                }
                else if ((interval > (3.9)) && (interval < (4.1)))
                {
                    m_samplerate = SampleRate.QuarterHz;
                }
                else if ((interval > (7.9)) && (interval < (8.1)))
                {
                    m_samplerate = SampleRate.EighthHz;
                }

                // interpolate the time as well
                if ((m_samplerate == SampleRate.TwoHz) || (m_samplerate == SampleRate.FourHz) || (m_samplerate == SampleRate.FiveHz))
                {

                    // NaN compares unequal to every value, so the first sample always starts a new
                    // run.
                    double tm = double.NaN;
                    int smpl = 0;
                    for (i = 0; i < m_samples.Count; i++)
                    {
                        // Within a run of equal timestamps, the k-th repeat gets an offset of k
                        // times the step (0.5, 0.25 or 0.2); at TwoHz, timers 3,3,3 pass offsets
                        // 0.5 and 1.0 to the second and third samples. OneHz and slower rates are
                        // not adjusted.
                        if (m_samples[i].Timer == tm)
                        {
                            smpl++;
                            if (m_samplerate == SampleRate.TwoHz)
                            {
                                m_samples[i].AdjustSampleTime(0.5 * smpl);
                            }
                            else if (m_samplerate == SampleRate.FourHz)
                            {
                                m_samples[i].AdjustSampleTime(0.25 * smpl);
                            }
                            else if (m_samplerate == SampleRate.FiveHz)
                            {
                                m_samples[i].AdjustSampleTime(0.2 * smpl);
                            }
                        }
                        else
                        {
                            tm = m_samples[i].Timer;
                            smpl = 0;
                        }
                    }
                }
            }
            
            // done
            return m_samplerate;
        }
        
    }

    /// <summary>
    /// Describes one export choice; ExportSessionToFile matches only Value, and the three-argument
    /// constructor sets the default extension to "dat".
    /// </summary>
    public class ExportFormatIdentifier
    {
        private String m_value, m_presentation, m_description, m_defaultExtension;

        public String Value
        {
            get { return m_value; }
        }

        public String Presentation
        {
            get { return m_presentation; }
        }

        public String Description
        {
            get { return m_description; }
        }

        public String DefaultExtension
        {
            get { return m_defaultExtension; }
        }

        public ExportFormatIdentifier(String format, String presentation, String description)
        {
            m_value = format;
            m_presentation = presentation;
            m_description = description;
            m_defaultExtension = "dat";
        }

        public ExportFormatIdentifier(String format, String presentation, String description, String defaultExtension)
        {
            m_value = format;
            m_presentation = presentation;
            m_description = description;
            m_defaultExtension = defaultExtension;
        }
    }
}
