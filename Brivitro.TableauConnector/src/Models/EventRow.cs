/*
 * Typed row of an event record, built from one positional object array. FromArray reads eight
 * elements in a fixed order, and each element must already be boxed as its cast type or a cast
 * exception is thrown.
 */
using System;
using Tableau.HyperAPI;
using System.Data.SqlTypes;
using System.Data.Common;

namespace Brivitro.TableauConnector.Models
{
    public class EventRow
	{
        public string ProjectName { get; set; }
        public string SiteName { get; set; }
        public int ActorUserID { get; set; }
        public DateOnly EventDate { get; set; }
        public string ItemLuid { get; set; }
        public string ItemType { get; set; }
        public string ItemName { get; set; }
        public string WorkbookName { get; set; }

        /// <summary>
        /// Element 3 must be a Hyper Timestamp; it is converted to DateTime and only the date is
        /// kept, so the time of day is dropped. An array with fewer than eight elements throws
        /// IndexOutOfRangeException.
        /// </summary>
        public static EventRow FromArray(object[] array)
        {
            return new EventRow
            {
                ProjectName = (string)array[0],
                SiteName = (string)array[1],
                ActorUserID = (int)array[2],
                EventDate = DateOnly.FromDateTime((DateTime)(Timestamp)array[3]),
                ItemLuid = (string)array[4],
                ItemType = (string)array[5],
                ItemName = (string)array[6],
                WorkbookName = (string)array[7]
            };
        }
    }
}
