/*
 * Holds a single integer version number and nothing else.
 */
using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class Schema
{
    public int Version { get; set; }

    public Schema()
    {
    }
}
