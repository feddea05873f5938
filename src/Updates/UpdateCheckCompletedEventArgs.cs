/*
 * Carries a single read-only flag to update-check subscribers, fixed at construction, telling
 * whether an update was found.
 */
using System;

namespace Hyperion.Updates
{
    public class UpdateCheckCompletedEventArgs : EventArgs
    {
        private bool m_updateAvailable;

        public bool UpdateAvailable
        {
            get { return m_updateAvailable; }
        }

        public UpdateCheckCompletedEventArgs(bool updateAvailable)
        {
            this.m_updateAvailable = updateAvailable;
        }
    }
}
