// Stand-in for the Tableau.HyperAPI package: the error the Hyper API raises.
using System;

namespace Tableau.HyperAPI
{
    public class HyperException : Exception
    {
        public HyperException(string message) : base(message)
        {
        }
    }
}
