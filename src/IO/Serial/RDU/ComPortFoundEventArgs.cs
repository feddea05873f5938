/*
 * Event data carrying a port name and a found flag, both fixed at construction and exposed
 * read-only.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    public class ComPortFoundEventArgs : EventArgs
    {
        private bool m_found;
        private string m_port = "";

        public bool Found
        {
            get { return m_found; }
        }
        public string Port
        {
            get { return m_port; }
        }

        public ComPortFoundEventArgs(string port, bool found)
        {
            m_found = found;
            m_port = port;
        }
    }
}
