using System;

namespace Brivitro.Tracking.Models
{
    /// <summary>
    /// Identifies the program session an event comes from (a random id per run, nothing about the person).
    /// </summary>
    public class TrackingUserParameters
    {
        private static readonly string sessionId = Guid.NewGuid().ToString();

        public string SessionId { get; } = sessionId;
    }
}
