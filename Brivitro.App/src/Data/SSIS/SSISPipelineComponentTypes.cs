/*
 * Maps the SSIS data flow component kinds to their string identifiers, which are stored in
 * Description attributes on enum members. The enums group the kinds as sources, middle transforms
 * and destinations, and the GetDescription extension reads the identifier back from any member at
 * run time.
 */
using System;
using System.ComponentModel;

namespace Brivitro.App.Data.SSIS
{
    public static class SSISPipelineComponentTypes
    {
        // a enum extension to get the Description attribute to a enum
        public static string GetDescription(this Enum value)
        {
            // Reflection finds the enum field whose name matches the value's text, then reads its
            // Description attribute from that field.
            var da = (DescriptionAttribute)System.Attribute.GetCustomAttribute(value.GetType().GetField(value.ToString()),
                typeof(DescriptionAttribute));

            // A member without a Description attribute falls back to its own name.
            if (da == null)
                return value.ToString();

            return da.Description;
        }

        /// <summary>
        /// For example, FlatFileSource.GetDescription() returns "Microsoft.FlatFileSource".
        /// </summary>
        public enum SourceComponentEnum
        {
            [Description("Microsoft.OLEDBSource")]
            OLEDBSource,
            [Description("Microsoft.FlatFileSource")]
            FlatFileSource,
            [Description("Microsoft.SSISODBCSrc")]
            SSISODBCSrc
        }

        /// <summary>
        /// These are components that sit between sources and destinations in a pipeline.
        /// </summary>
        public enum MidComponentEnum
        {
            [Description("Microsoft.UnionAll")]
            UnionAll, 
            [Description("Microsoft.Sort")]
            Sort, 
            [Description("Microsoft.Aggregate")]
            Aggregate, 
            [Description("Microsoft.MergeJoin")]
            MergeJoin, 
            [Description("Microsoft.Pivot")]
            Pivot, 
            [Description("Microsoft.UnPivot")]
            UnPivot, 
            [Description("Microsoft.RowSampling")]
            RowSampling, 
            [Description("Microsoft.CopyMap")]
            CopyMap, 
            [Description("Microsoft.Merge")]
            Merge
        }

        /// <summary>
        /// These are the kinds of components that end a pipeline.
        /// </summary>
        public enum DestComponentEnum
        {
            [Description("Microsoft.OLEDBDestination")]
            OLEDBDestination, 
            [Description("Microsoft.FlatFileDestination")]
            FlatFileDestination, 
            [Description("Microsoft.SQLServerDestination")]
            SQLServerDestination
        }


    }
}
