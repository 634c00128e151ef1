using System;
using System.Collections.Generic;
using System.Linq;

namespace Brivitro.Model.Enums
{
    /// <summary>
    /// Review state of a lookup value suggested by profiling.
    /// </summary>
    public static class LookupValueStatusEnum
    {
        public enum LookupValueStatus
        {
            Accepted,
            Approved,
            ForReview,
            Rejected
        }
    }
}
