/*
 * Exception with no message, thrown when the PLC does not answer a ping.
 */
using System;

namespace norletro.PLC
{
    class PLCCommunicationErrorException : Exception
    {
        public PLCCommunicationErrorException()
        {
        }
    }
}
