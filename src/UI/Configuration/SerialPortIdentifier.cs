/*
 * An immutable pair of a COM port value and the text shown for it; both are set once in the
 * constructor and are only read after that.
 */
using System;

namespace Hyperion.UI.Configuration
{
    public class SerialPortIdentifier
    {
        private String m_value, m_presentation;

        public String COMPort
        {
            get { return m_value; }
        }

        public String Presentation
        {
            get { return m_presentation; }
        }

        public SerialPortIdentifier(String value, String presentation)
        {
            m_value = value;
            m_presentation = presentation;
        }
    }
}
