// Stand-in for the DeveloperForce.Common package: an error of a Salesforce request.
using System;

namespace Salesforce.Common
{
    public class ForceException : Exception
    {
        public ForceException(string message) : base(message)
        {
        }
    }
}
