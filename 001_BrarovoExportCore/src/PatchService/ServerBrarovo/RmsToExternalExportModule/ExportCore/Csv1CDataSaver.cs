/*
 * Writes CSV export files from Csv1CData record lists and appends one summary line per document
 * type to that type's log file. The public ExportData walks the document types; for each one the
 * private ExportData parses date placeholders from the file name mask and resets the shared stream
 * maps. It then writes rows through WriteToStream, which asks GetStreamForExport for the writer of
 * each row's document, and closes every opened writer in FinishExport. The stream maps, date mask
 * infos and export date are static, so all instances share them. Data files and logs use code page
 * 1251.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Text.RegularExpressions;
using Brarovo.Common.Extensions;
using Brarovo.Common.Localization;
using Brarovo.Data;
using Brarovo.Export;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.XmlSerialization;


namespace BrarovoExport.Core
{
    public class Csv1CDataSaver
    {
        /// <summary>
        /// Separates both fields and header names; a default-type value containing it gets quoted.
        /// </summary>
        private const string CsvRazd = ";";
        /// <summary>
        /// With this default mask, each document type's rows go to one file named after the type's
        /// local name.
        /// </summary>
        public const string MaskDocumentType = "[DocumentType]";
        /// <summary>
        /// FillDateMask takes the text after this prefix, up to the next "]", as a DateTime format,
        /// e.g. "[Date:yyyyMM]" gives "yyyyMM".
        /// </summary>
        private const string MaskDocumentDate = "[Date:";
        private const string MaskExportDate = "[ExportDate:";
        private const string MaskDepartmentId = "[DepartmentId]";
        private const string MaskDepartmentName = "[DepartmentName]";
        private const int MaxCommentItemCount = 10;

        /// <summary>
        /// Keyed by document object so every row of the same document reaches the same writer
        /// without rebuilding its file name.
        /// </summary>
        private static readonly Dictionary<ExternalDocument, StreamWriter> exportStreams =
            new Dictionary<ExternalDocument, StreamWriter>();

        /// <summary>
        /// One entry per opened file; FinishExport closes these writers and the per-type comment
        /// lists these entries.
        /// </summary>
        private static readonly List<ExportFileInfo> streamCache = new List<ExportFileInfo>();
        private static readonly DateMaskInfo documentDateMaskInfo = new DateMaskInfo();
        private static readonly DateMaskInfo exportDateMaskInfo = new DateMaskInfo();
        private readonly CultureInfo culture = CultureInfo.CurrentCulture;

        /// <summary>
        /// Set once per document type, so every file of that type shows the same export date text.
        /// </summary>
        private static DateTime exportDate;
        private readonly string path;
        private readonly string exportFileNameMask;

        /// <summary>
        /// The mask may hold [DocumentType], [DepartmentId], [DepartmentName], [Date:format] and
        /// [ExportDate:format] placeholders.
        /// </summary>
        public Csv1CDataSaver(string path, string exportFileNameMask = MaskDocumentType)
        {
            this.exportFileNameMask = exportFileNameMask;
            this.path = path;
        }

        /// <summary>
        /// Both logs stay null until ExportData runs with non-empty data, and are replaced on each
        /// such run.
        /// </summary>
        public StringBuilder Log { get; private set; }

        public StringBuilder ExportedFilesInfoLog { get; private set; }

        /// <summary>
        /// Returns the log line and run time for each type that had data; empty input returns an
        /// empty dictionary and leaves the logs untouched.
        /// </summary>
        public Dictionary<ExternalDocumentType, Tuple<string, DateTime>> ExportData(
            List<Tuple<ExternalDocumentType, Csv1CData>> data, DateInterval docDateInterval, IWorkerState state)
        {
            var dtNow = DateTime.Now;
            var res = new Dictionary<ExternalDocumentType, Tuple<string, DateTime>>();
            if (!data.Any())
            {
                return res;
            }

            ExportedFilesInfoLog = new StringBuilder();
            Log = new StringBuilder();
            ExportedFilesInfoLog.Append(global::BrarovoExport.Core.Properties.Resources.UnloadingInfo);
            Log.AppendLine(global::BrarovoExport.Core.Properties.Resources.UnloadedFilesInfo + dtNow + ":");
            string comment, logStr;
            foreach (var type in data)
            {
                logStr = string.Empty;
                if (ExportData(type.Item1, type.Item2, docDateInterval, dtNow, out comment, ref logStr))
                {
                    Log.AppendLine(" [" + type.Item1.GetLocalName() + "] :" + Environment.NewLine);
                    Log.AppendLine(logStr);
                    ExportedFilesInfoLog.Append(comment);
                    res.Add(type.Item1, new Tuple<string, DateTime>(logStr, dtNow));
                }
                // Checked only after a type finishes, so cancellation never stops a type halfway.
                if (state.CancellationPending)
                {
                    break;
                }
            }
            return res;
        }

        private bool ExportData(ExternalDocumentType type, Csv1CData data, DateInterval docDateInterval,
            DateTime dtNow, out string comment, ref string logStr)
        {
            try
            {
                // Re-parsed per type because the static mask infos are shared by all instances.
                FillDateMask(documentDateMaskInfo, MaskDocumentDate);
                FillDateMask(exportDateMaskInfo, MaskExportDate);

                exportDate = DateTime.Now;
                exportStreams.Clear();
                streamCache.Clear();
                comment = string.Empty;

                // Returning here still runs FinishExport, but the cache was just cleared, so no
                // file is created or closed.
                if (!data.ContainData()) return false;

                // Rows are written and counted before the log entry, so the entry reports how many
                // rows reached the files.
                var itemCount = WriteToStream(data);
                var logPath = GetLogFilePath(type, path);
                // Checked before opening, since opening in append mode creates the file and the
                // header line would otherwise never be written.
                var isNewLog = !File.Exists(logPath);

                using (var logStr2 = new StreamWriter(logPath, true, Encoding.GetEncoding(1251)))
                {
                    if (isNewLog)
                    {
                        logStr2.WriteLine(global::BrarovoExport.Core.Properties.Resources.ExportDataDataTime);
                    }
                    // Reports run date and time, the requested document date range, the document
                    // count from DocsInfo, and the rows written.
                    logStr = string.Format(global::BrarovoExport.Core.Properties.Resources.ExportItem,
                        dtNow.ToString("dd.MM.yyyy"), dtNow.ToString("HH.mm.ss"),
                        docDateInterval.From.GetValueOrFakeDefault().ToString("dd.MM.yyyy"),
                        docDateInterval.To.GetValueOrFakeDefault().ToString("dd.MM.yyyy"),
                        data.DocsInfo.Count, itemCount);
                    logStr2.WriteLine(logStr);
                }

                comment = string.Empty;
                var count = 0;
                foreach (var exportFileInfo in streamCache)
                {
                    // Post-increment means the check sees 0 for the first file and 11 for the
                    // twelfth, so at most 11 files are listed before "...".
                    if (count++ > MaxCommentItemCount)
                    {
                        comment += "...";
                        break;
                    }

                    comment += string.Format(global::BrarovoExport.Core.Properties.Resources.ExportDataCommentMask,
                        exportFileInfo.FileName, exportFileInfo.DocumentCount, exportFileInfo.DocumentItemCount);
                }
            }
            finally
            {
                // Closes the writers even when writing throws; the exception itself still
                // propagates to the caller.
                FinishExport();
            }

            return true;
        }

        /// <summary>
        /// Joins the logs of every type whose log file exists in the folder, each under its type
        /// name.
        /// </summary>
        public static string GetLog(string pathToFolder)
        {
            var logCsvs = new StringBuilder();
            foreach (var type in ExternalDocumentType.VALUES)
            {
                var logPath = GetLogFilePath(type, pathToFolder);
                if (File.Exists(logPath))
                {
                    logCsvs.AppendLine(" [" + type.GetLocalName() + "] :");

                    using (var logStr = new StreamReader(logPath, Encoding.GetEncoding(1251)))
                    {
                        logCsvs.AppendLine(logStr.ReadToEnd());
                    }
                }
            }
            return logCsvs.ToString();
        }

        public static string GetLogFilePath(ExternalDocumentType type, string pathToFolder)
        {
            // The type's local name with characters normalized to '_' plus ".log", e.g. a log per
            // type in the same folder.
            return Path.Combine(pathToFolder, FileHelper.NormalizeFileName(type.GetLocalName(), '_') + ".log");
        }

        private string GetFullFileName(ExternalDocument doc)
        {
            // Replace substitutes every occurrence of each placeholder.
            var fileName = exportFileNameMask.Replace(MaskDocumentType, doc.Type.GetLocalName())
                .Replace(MaskDepartmentId, doc.GetDepartmentId())
                .Replace(MaskDepartmentName, doc.GetDepartmentName());
            // Only the first [Date:...] placeholder was parsed; identical copies of it are
            // replaced too, other formats stay as text.
            if (documentDateMaskInfo.DateTimeMask != null)
            {
                fileName = fileName.Replace(documentDateMaskInfo.FullDateMask,
                    doc.Date.GetValueOrFakeDefault().ToString(documentDateMaskInfo.DateTimeMask));
            }
            if (exportDateMaskInfo.DateTimeMask != null)
            {
                fileName = fileName.Replace(exportDateMaskInfo.FullDateMask,
                    exportDate.ToString(exportDateMaskInfo.DateTimeMask));
            }
            // The resolved name becomes "<name>.csv" inside the configured folder.
            return Path.Combine(path, fileName + ".csv");
        }

        private void FillDateMask(DateMaskInfo info, string mask)
        {
            // Reset first so a mask from an earlier call never carries over when the placeholder
            // is absent.
            info.DateTimeMask = null;
            info.FullDateMask = null;

            var startIndexOf = exportFileNameMask.IndexOf(mask, StringComparison.Ordinal);
            if (startIndexOf < 0)
                return;

            // Example: in "Sales_[Date:yyyyMM]" the prefix starts at 6 and "]" sits at 18, giving
            // format Substring(12, 6) = "yyyyMM" and placeholder Substring(6, 13) =
            // "[Date:yyyyMM]".
            var endIndexOf = exportFileNameMask.IndexOf("]", startIndexOf, StringComparison.Ordinal);
            if (endIndexOf <= 0)
                return;

            info.DateTimeMask = exportFileNameMask.Substring(startIndexOf + mask.Length, endIndexOf - startIndexOf - mask.Length);
            info.FullDateMask = exportFileNameMask.Substring(startIndexOf, endIndexOf - startIndexOf + 1);
        }

        private void FinishExport()
        {
            foreach (var stream in streamCache)
            {
                stream.Stream.Close();
            }
        }

        /// <summary>
        /// Three cases: a document already mapped, a new document whose file is already open, or a
        /// new file.
        /// </summary>
        private StreamWriter GetStreamForExport(ExternalDocument doc, Csv1CData data)
        {
            if (exportStreams.ContainsKey(doc))
            {
                var stream = exportStreams[doc];
                // Another row for a known document only raises the file's row count.
                var export = streamCache.FirstOrDefault(p => p.Stream == stream);
                if (export != null)
                    export.DocumentItemCount++;
                return stream;
            }
            var fullFileName = GetFullFileName(doc);

            // Different documents that resolve to the same file name share one writer, raising the
            // file's document count.
            var exportInfo = streamCache.FirstOrDefault(i => i.FileName == fullFileName);
            if (exportInfo != null)
            {
                exportStreams.Add(doc, exportInfo.Stream);
                exportInfo.DocumentCount++;
                exportInfo.DocumentItemCount++;
                return exportInfo.Stream;
            }

            var info = new ExportFileInfo
            {
                FileName = fullFileName,
                Stream = new StreamWriter(fullFileName, false, Encoding.GetEncoding(1251)),
                DocumentCount = 1,
                DocumentItemCount = 1
            };
            streamCache.Add(info);
            exportStreams.Add(doc, info.Stream);

            // The header line is written only when the file is first created.
            info.Stream.WriteLine(GetExportHeader(data.HeadersInfo));
            return info.Stream;
        }

        private int WriteToStream(Csv1CData data)
        {
            //запись в файл
            var count = 0;
            Type recordType;
            Type lstType = data.Records.GetType();
            // Only List<T> records are read; any other collection writes nothing and returns 0,
            // yet the caller still logs the type with 0 rows.
            if (lstType.IsGenericType && lstType.GetGenericTypeDefinition() == typeof(List<>))
            {
                recordType = lstType.GetGenericArguments()[0];
            }
            else
            {
                return 0;
            }
            foreach (var item in data.Records)
            {
                var result = new StringBuilder();

                // Rows are grouped into files by their document, taken from the record itself or
                // from its owning document.
                ExternalDocument doc = null;
                if (item is ExternalDocument)
                {
                    doc = (ExternalDocument)item;
                }
                else if (item is ExternalDocumentItem)
                {
                    doc = ((ExternalDocumentItem)item).Document;
                }

                foreach (var header in data.HeadersInfo)
                {
                    if (result.Length > 0) result.Append(CsvRazd);

                    // Reads the field by property name via reflection, public or not, from the
                    // list's element type.
                    var paramValue = recordType.InvokeMember(header.FieldName,
                      BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty, null,
                      item,
                      null);

                    // A null leaves the field empty; its separator is already appended, so column
                    // positions stay aligned.
                    if (paramValue == null) continue;

                    switch (header.Type)
                    {
                        case GridType.DateNoSeconds:
                            result.Append(((DateTime)paramValue).ToString("dd.MM.yyyy HH:mm"));
                            break;
                        case GridType.Date:
                            result.Append(((DateTime)paramValue).ToString("dd.MM.yyyy HH:mm:ss"));
                            break;
                        case GridType.DateNoTime:
                            result.Append(((DateTime)paramValue).ToString("dd.MM.yyyy"));
                            break;
                        case GridType.Money:
                            // Uses the current culture, so 12.5 becomes "12.50" or "12,50"
                            // depending on its decimal separator.
                            result.Append(((decimal)paramValue).ToString("F2", culture));
                            break;
                        case GridType.MoneyAccurate:
                            result.Append(((decimal)paramValue).ToString("F4", culture));
                            break;
                        default:
                            var val = paramValue.ToString();
                            // Line breaks become spaces so each record stays on one CSV line.
                            val = Regex.Replace(val, @"\r\n|\r|\n", " ");
                            // Quoted only when the separator appears; inner quotes are doubled, so
                            // a;"b" becomes "a;""b""".
                            if (val.Contains(CsvRazd))
                                val = "\"" + val.Replace("\"", "\"\"") + "\"";
                            result.Append(val);
                            break;
                    }
                }
                // The first row of a document opens or reuses its file before being written.
                GetStreamForExport(doc, data).WriteLine(result.ToString());
                count++;
            }
            return count;
        }

        private string GetExportHeader(List<DocumentPreviewItemInfo> headersInfo)
        {
            // Header names follow HeadersInfo order, matching the field order of each row.
            return string.Join(CsvRazd, headersInfo.Select(i => i.Name).ToArray());
        }

        /// <summary>
        /// DocumentCount counts documents mapped to the file; DocumentItemCount counts rows written
        /// to it.
        /// </summary>
        private sealed class ExportFileInfo
        {
            public string FileName { get; set; }

            public StreamWriter Stream { get; set; }

            public int DocumentCount { get; set; }

            public int DocumentItemCount { get; set; }
        }

        /// <summary>
        /// FullDateMask is the whole placeholder to replace and DateTimeMask its format; both are
        /// null when the mask lacks it.
        /// </summary>
        private sealed class DateMaskInfo
        {
            public string DateTimeMask { get; set; }
            public string FullDateMask { get; set; }
        }
    }
}
