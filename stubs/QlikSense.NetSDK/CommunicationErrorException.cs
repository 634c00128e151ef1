// Stand-in for the QlikSense.NetSDK package: the error raised when the engine cannot be reached.
using System;

namespace Qlik.Engine
{
    public class CommunicationErrorException : Exception
    {
        public CommunicationErrorException(string message) : base(message)
        {
        }
    }
}
