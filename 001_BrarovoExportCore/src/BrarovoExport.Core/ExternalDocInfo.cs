using System;

namespace BrarovoExport.Core
{
  /// <summary>
  /// Public class to work with transfered orders
  /// </summary>
  public class ExternalDocInfo
  {
    /// <summary>
    /// GUID of transfered document
    /// </summary>
    public Guid guid;

    /// <summary>
    /// number of items in document
    /// </summary>
    public int itemsCount;

    /// <summary>
    /// Initialazing document
    /// </summary>
    /// <param name="guid">GUID of transfered document</param>
    /// <param name="itemsCount">number of items in document</param>
    public ExternalDocInfo(Guid guid, int itemsCount)
    {
      this.guid = guid;
      this.itemsCount = itemsCount;
    }

    /// <summary>
    /// GUID of transfered document
    /// </summary>
    public Guid Guid
    {
      get { return guid; }
    }

    /// <summary>
    /// number of items in document
    /// </summary>
    public int ItemCount
    {
      get { return itemsCount; }
    }
  }
}
