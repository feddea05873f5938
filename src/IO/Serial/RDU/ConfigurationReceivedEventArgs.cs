/*
 * Event data holding a private 11-byte copy of a configuration block, so later reuse of the
 * caller's buffer doesn't change it.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    public class ConfigurationReceivedEventArgs : EventArgs
    {
        private byte[] m_configurationData = new byte[11];

        public byte[] ConfigurationData
        {
            get { return m_configurationData; }
        }

        public ConfigurationReceivedEventArgs(byte[] configuration)
        {
            // Needs at least 11 input bytes; fewer throws IndexOutOfRangeException, and extra
            // bytes are ignored.
            for (int i = 0; i < 11; i++)
                m_configurationData[i] = configuration[i];
        }
    }
}
