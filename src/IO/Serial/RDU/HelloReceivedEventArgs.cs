/*
 * Event data carrying the single reply byte received for a hello exchange, fixed at construction.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    public class HelloReceivedEventArgs : EventArgs
    {
        private byte m_reply;

        public byte Reply
        {
            get { return m_reply; }
        }

        public HelloReceivedEventArgs(byte reply)
        {
            m_reply = reply;
        }
    }
}
