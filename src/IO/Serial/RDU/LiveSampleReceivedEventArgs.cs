/*
 * Event data holding a private 45-byte copy of a live sample; inputs shorter than 45 bytes throw,
 * and longer ones are cut off.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    public class LiveSampleReceivedEventArgs : EventArgs
    {
        private byte[] m_sampleData = new byte[45];

        public byte[] SampleData
        {
            get { return m_sampleData; }
        }

        public LiveSampleReceivedEventArgs(byte[] sample)
        {
            for (int i = 0; i < 45; i++)
                m_sampleData[i] = sample[i];
        }
    }
}
