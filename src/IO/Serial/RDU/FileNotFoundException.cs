/*
 * Exception naming a requested file that couldn't be found; its text comes from the ToString
 * override, not from Message.
 */
using System;

namespace Hyperion.IO.Serial.RDU
{
    class FileNotFoundException : Exception
    {
        private string m_requestedFile;

        public FileNotFoundException(string requestedFile)
        {
            m_requestedFile = requestedFile;
        }

        public override string ToString()
        {
            return ("The file " + m_requestedFile + " could not be found.");
        }
    }
}
