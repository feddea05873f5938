/*
 * Exception for an input line that breaks the expected format; ToString reports the stored line
 * number and the raw line text, while Message stays the base default.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    class IncorrectFileFormatException : Exception
    {
        private int m_LineNumber;
        private string m_lineData;

        public IncorrectFileFormatException(int lineNumber, string lineData)
        {
            m_LineNumber = lineNumber;
            m_lineData = lineData;
        }

        public override string ToString()
        {
            return("The formatting for line " + m_LineNumber.ToString() + " isn't following specs. The line data is: " + m_lineData);
        }
    }
}
