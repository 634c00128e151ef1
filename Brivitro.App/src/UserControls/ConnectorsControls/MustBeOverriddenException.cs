using System;
using System.Runtime.CompilerServices;

namespace Brivitro.App.UserControls.ConnectorsControls
{
    /// <summary>
    /// Thrown by a base control's member that every derived control must override; reaching it
    /// means the derived control does not.
    /// </summary>
    public class MustBeOverriddenException : Exception
    {
        public MustBeOverriddenException([CallerMemberName] string memberName = null)
            : base($"The member '{memberName}' must be overridden in the derived control.")
        {
        }
    }
}
