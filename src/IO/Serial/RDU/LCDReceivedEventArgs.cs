/*
 * Event data holding a private 9-byte copy of received LCD data; the input must have at least 9
 * bytes or the copy throws.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    public class LCDReceivedEventArgs : EventArgs
    {
        private byte[] m_LCDData = new byte[9];

        public byte[] LCDData
        {
            get { return m_LCDData; }
        }

        public LCDReceivedEventArgs(byte[] lcd)
        {
            for (int i = 0; i < 9; i++)
                m_LCDData[i] = lcd[i];
        }
    }
}
