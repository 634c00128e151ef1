/*
 * Stores one field and its value under a key, with an optional expiry time.
 */
using System;
using JetBrains.Annotations;

namespace Brivitro.Repository.EntityFrameworkModel.Models
{
    [UsedImplicitly]
    public class Hash
    {
        public string Key { get; set; }
        public string Field { get; set; }
        public string Value { get; set; }
        public DateTime? ExpireAt { get; set; }
    }
}
