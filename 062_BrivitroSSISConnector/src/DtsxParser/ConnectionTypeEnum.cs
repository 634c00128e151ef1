namespace Brivitro.SSISConnector.DtsxParser
{
  /// <summary>
  /// Marks whether a connection is read from as a source or written to as a destination.
  /// </summary>
  public enum ConnectionTypeEnum
  {
    SOURCE,
    DESTINATION
  }
}
