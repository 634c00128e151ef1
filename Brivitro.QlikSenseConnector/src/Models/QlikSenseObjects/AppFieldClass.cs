/*
 * Describes one field of an app's metadata. It holds the tables the field comes from, its flags
 * (system, hidden, semantic, locked, numeric and more), its distinct and total counts, byte size,
 * tags and hash. AppId ties the field back to its app.
 */
using System.Collections.Generic;

namespace Brivitro.QlikSenseConnector.Models.QlikSenseObjects;

public class AppFieldClass
{
  public string Name { get; set; }
  public List<string> SrcTables { get; set; }
  public bool IsSystem { get; set; }
  public bool IsHidden { get; set; }
  public bool IsSemantic { get; set; }
  public bool DistinctOnly { get; set; }
  public int Cardinal { get; set; }
  public int TotalCount { get; set; }
  public bool IsLocked { get; set; }
  public bool AlwaysOneSelected { get; set; }
  public bool IsNumeric { get; set; }
  public string Comment { get; set; }
  public List<string> Tags { get; set; }
  public int ByteSize { get; set; }
  public string Hash { get; set; }
  public string AppId { get; set; }
}
