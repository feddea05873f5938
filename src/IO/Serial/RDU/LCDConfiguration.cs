using System;

namespace Hyperion.IO.Serial.RDU
{
    /// <summary>
    /// The device's 9 LCD bytes: bytes 0-7 are the readings shown at each position.
    /// </summary>
    public class LCDConfiguration
    {
        private byte[] m_LCDData = new byte[9];

        public LCDConfiguration(byte[] lcd)
        {
            SetLCDConfiguration(lcd);
        }

        public byte[] GetLCDConfiguration()
        {
            return m_LCDData;
        }

        public void SetLCDConfiguration(byte[] lcd)
        {
            Array.Copy(lcd, m_LCDData, 9);
        }
    }
}
