/*
 * Holds an app's metadata: reload details, static byte size, field and table lists, and flags for
 * section access and direct query mode. Fields are AppFieldClass entries.
 */
using System.Collections.Generic;
using Newtonsoft.Json;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class AppMetadata
{
  public string AppId { get; set; }
  public ReloadMeta ReloadMeta { get; set; }
  public int StaticByteSize { get; set; }
  public List<AppFieldClass> Fields { get; set; }
  public List<Table> Tables { get; set; }
  public bool HasSectionAccess { get; set; }
  public List<object> TablesProfilingData { get; set; }
  public bool IsDirectQueryMode { get; set; }
  public string Usage { get; set; }
}
