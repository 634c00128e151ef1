/*
 * Exception whose message is either one string or a list of messages joined with the platform
 * newline, one message per line.
 */
using System;
using System.Collections.Generic;

namespace Brivitro.App.Helpers.CustomConnectors
{
    public class CustomConnectorException : Exception
    {
        public CustomConnectorException(List<string> messages) : base(string.Join(Environment.NewLine, messages))
        {

        }
        public CustomConnectorException(string message) : base(message)
        {

        }
    }
}
