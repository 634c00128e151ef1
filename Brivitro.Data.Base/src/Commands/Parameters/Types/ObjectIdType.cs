/*
 * Identifies an object by BaseId and a type string, with a server time and a SynchronizedBy value.
 */
using System;

namespace Brivitro.Data.Base.Commands.Parameters.Types
{
    public class ObjectIdType : ObjectId
    {
        public DateTime ServerTime { get; set; }
        public string SynchronizedBy { get; set; }
        public string Type { get; set; }

        /// <summary>
        /// The only constructor, so BaseId and Type must be supplied when the object is created.
        /// </summary>
        public ObjectIdType(int id, string type)
        {
            BaseId = id;
            Type = type;
        }
    }
}
