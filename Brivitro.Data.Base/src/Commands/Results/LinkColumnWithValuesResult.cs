/*
 * Outcome of linking a column with values: a synchronization date and counts of added and omitted
 * values. Default and the parameterless constructor give a null date and zero counts. The other
 * constructor leaves the omitted count at zero.
 */
using System;

namespace Brivitro.Data.Base.Commands.Results;

public class LinkColumnWithValuesResult
{
    public DateTime? SynchronizationDate { get; set; }
    public int NumberOfOmittedValues { get; set; }
    public int NumberOfAddedValues { get; set; }

    public LinkColumnWithValuesResult()
    { }

    public LinkColumnWithValuesResult(DateTime? synchronizationDate, int numberOfAddedValues)
    {
        SynchronizationDate = synchronizationDate;
        NumberOfAddedValues = numberOfAddedValues;
    }

    public static LinkColumnWithValuesResult Default()
    {
        return new LinkColumnWithValuesResult();
    }
}
