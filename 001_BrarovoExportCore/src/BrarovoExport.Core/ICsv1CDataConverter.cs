using System;
using System.Collections.Generic;
using Brarovo.Data;

namespace BrarovoExport.Core
{
  /// <summary>
  /// Интерфейс конвертера записей в файл 1С
  /// </summary>
  public interface ICsv1CDataConverter
  {
    Csv1CData Csv1CData { get; }
    void Update(List<ExternalDocument> docs);
    Type Type { get; }
  }
}
