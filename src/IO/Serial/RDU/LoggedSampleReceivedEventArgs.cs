/*
 * Event data holding a private 26-byte copy of a logged sample; inputs shorter than 26 bytes
 * throw, and longer ones are cut off.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    public class LoggedSampleReceivedEventArgs : EventArgs
    {
        private byte[] m_sampleData = new byte[26];

        public byte[] SampleData
        {
            get { return m_sampleData; }
        }

        public LoggedSampleReceivedEventArgs(byte[] sample)
        {
            for (int i = 0; i < 26; i++)
                m_sampleData[i] = sample[i];
        }
    }
}
