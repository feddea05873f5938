/*
 * An immutable pair of a stored device name and the text shown for it; both are set once in the
 * constructor and are only read after that.
 */
using System;

namespace Hyperion.UI.Configuration
{
    public class DeviceIdentifier
    {
        private String m_value, m_presentation;

        public String Name
        {
            get { return m_value; }
        }

        public String Presentation
        {
            get { return m_presentation; }
        }

        public DeviceIdentifier(String value, String presentation)
        {
            m_value = value;
            m_presentation = presentation;
        }
    }
}
