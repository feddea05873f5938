/*
 * Event data carrying one integer progress value for a firmware update, fixed at construction.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    public class FirmwareUpdateProgressEventArgs : EventArgs
    {
        private int m_progress;

        public int Progress
        {
            get { return m_progress; }
        }

        public FirmwareUpdateProgressEventArgs(int progress)
        {
            m_progress = progress;
        }
    }
}
