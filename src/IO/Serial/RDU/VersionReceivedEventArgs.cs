/*
 * Event data carrying the single version byte received, fixed at construction.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    public class VersionReceivedEventArgs : EventArgs
    {
        private byte m_version;

        public byte Version
        {
            get { return m_version; }
        }

        public VersionReceivedEventArgs(byte version)
        {
            m_version = version;
        }
    }
}
