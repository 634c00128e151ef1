/*
 * Keyed integer counter with an optional expiry time and a separate long Id.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    public partial class Counter
    {
        public string Key { get; set; }
        public int Value { get; set; }
        public DateTime? ExpireAt { get; set; }
        public long Id { get; set; }
    }
}
