using System;

namespace Brivitro.Repository.EntityFrameworkModel.Models;

public partial class Server
{
    /// <summary>
    /// A background job server that reported itself; LastHeartbeat tells whether it is still
    /// alive.
    /// </summary>
    public string Id { get; set; }

    public string Data { get; set; }

    public DateTime LastHeartbeat { get; set; }
}
