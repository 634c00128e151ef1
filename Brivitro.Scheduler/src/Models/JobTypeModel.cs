/*
 * Pairs a JobType with display text, either taken from the enum's GetDescription extension or
 * supplied directly; ToString returns that text so the model can be shown as-is.
 */
using System;
using Brivitro.Helpers.Extensions;
using Brivitro.Scheduler.Enums;

namespace Brivitro.Scheduler.Models;

public class JobTypeModel
{
    public JobType Type { get; }
    public string Description { get; }
    
    public JobTypeModel(JobType type)
    {
        Type = type;
        Description = Type.GetDescription();
    }
    
    public JobTypeModel(JobType type, string description)
    {
        Type = type;
        Description = description;
    }

    public override string ToString()
    {
        return Description;
    }
}
