/*
 * Exception for a data packet of the wrong size; ToString reports both counts, e.g. actual 10 and
 * expected 26 give "only 10 bytes, but should have been 26 bytes."
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    class IncorrectPacketLengthException : Exception
    {
        private int m_expectedLength;
        private int m_actualLength;

        public IncorrectPacketLengthException(int expectedLength, int actualLength)
        {
            m_expectedLength = expectedLength;
            m_actualLength = actualLength;
        }

        public override string ToString()
        {
            return("Length of data packet was only " + m_actualLength.ToString() + " bytes, but should have been " + m_expectedLength.ToString() + " bytes.");
        }
    }
}
