/*
 * Signals a received package whose checksum failed; ToString gives fixed text, since no message is
 * passed to Exception.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    class ChecksumErrorException : Exception
    {
        public ChecksumErrorException()
        { }

        public override string ToString()
        {
            return "Checksum error for received package.";
        }
    }
}
