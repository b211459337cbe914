// Stand-in for the packed report format of Stimulsoft Reports.Net (not served): the report's own state (names,
// settings, pages, dictionary) as XML, gzipped and base64-encoded. Registered data and built pages are not packed.
using System;
using System.Drawing.Printing;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml.Linq;
using Stimulsoft.Report.Components;
using Stimulsoft.Report.Dictionary;
using Stimulsoft.Report.Engine;

namespace Stimulsoft.Report
{
    /// <summary>
    /// The XML layout here is this stub's own, so only strings packed by this stub load back. A
    /// report packed by Stimulsoft also carries the components placed on its pages, and this stub
    /// neither writes nor reads them.
    /// </summary>
    internal static class StiReportPacker
    {
        public static string Pack(StiReport report)
        {
            var xml = new XElement("StiReport",
                Attribute("ReportName", report.ReportName),
                Attribute("ReportAlias", report.ReportAlias),
                Attribute("EngineVersion", report.EngineVersion),
                Attribute("ReportUnit", report.ReportUnit),
                Attribute("ScriptLanguage", report.ScriptLanguage),
                new XElement("Pages", report.Pages.Pages.Select(page => new XElement("Page",
                    Attribute("Name", page.Name), Attribute("PaperSize", page.PaperSize)))),
                new XElement("Dictionary", report.Dictionary.BusinessObjects.Items.Select(Pack)));

            using (var buffer = new MemoryStream())
            {
                using (var zip = new GZipStream(buffer, CompressionMode.Compress))
                {
                    xml.Save(zip);
                }

                return Convert.ToBase64String(buffer.ToArray());
            }
        }

        public static void Unpack(StiReport report, string packed)
        {
            XElement xml;
            using (var zip = new GZipStream(new MemoryStream(Convert.FromBase64String(packed)), CompressionMode.Decompress))
            {
                xml = XElement.Load(zip);
            }

            report.ReportName = (string)xml.Attribute("ReportName");
            report.ReportAlias = (string)xml.Attribute("ReportAlias");
            report.EngineVersion = Parse<StiEngineVersion>(xml, "EngineVersion");
            report.ReportUnit = Parse<StiReportUnitType>(xml, "ReportUnit");
            report.ScriptLanguage = Parse<StiReportLanguageType>(xml, "ScriptLanguage");

            report.Pages.Clear();
            foreach (var page in xml.Element("Pages").Elements())
            {
                report.Pages.Add(new StiPage { Name = (string)page.Attribute("Name"), PaperSize = Parse<PaperKind>(page, "PaperSize") });
            }

            report.Dictionary = new StiDictionary();
            foreach (var businessObject in xml.Element("Dictionary").Elements())
            {
                report.Dictionary.BusinessObjects.Add(UnpackBusinessObject(businessObject));
            }
        }

        private static XElement Pack(StiBusinessObject businessObject)
        {
            return new XElement("BusinessObject",
                Attribute("Category", businessObject.Category),
                Attribute("Name", businessObject.Name),
                Attribute("Alias", businessObject.Alias),
                Attribute("Guid", businessObject.Guid),
                businessObject.Columns.Items.Select(column => new XElement("Column",
                    Attribute("NameInSource", column.NameInSource),
                    Attribute("Name", column.Name),
                    Attribute("Alias", column.Alias),
                    Attribute("Type", column.TypeName))),
                businessObject.BusinessObjects.Items.Select(Pack));
        }

        private static StiBusinessObject UnpackBusinessObject(XElement xml)
        {
            var businessObject = new StiBusinessObject((string)xml.Attribute("Category"), (string)xml.Attribute("Name"),
                (string)xml.Attribute("Alias"), (string)xml.Attribute("Guid"));
            foreach (var column in xml.Elements("Column"))
            {
                var typeName = (string)column.Attribute("Type");
                businessObject.Columns.Add(new StiDataColumn((string)column.Attribute("NameInSource"),
                    (string)column.Attribute("Name"), (string)column.Attribute("Alias"), FindType(typeName)) { TypeName = typeName });
            }

            foreach (var child in xml.Elements("BusinessObject"))
            {
                businessObject.BusinessObjects.Add(UnpackBusinessObject(child));
            }

            return businessObject;
        }

        /// <summary>Тип по полному имени среди загруженных сборок; null, если не найден.</summary>
        private static Type FindType(string typeName)
        {
            if (typeName == null)
            {
                return null;
            }

            return Type.GetType(typeName)
                ?? AppDomain.CurrentDomain.GetAssemblies().Select(assembly => assembly.GetType(typeName)).FirstOrDefault(type => type != null);
        }

        private static XAttribute Attribute(string name, object value)
        {
            return value != null ? new XAttribute(name, value) : null;
        }

        private static T Parse<T>(XElement xml, string name) where T : struct
        {
            var value = (string)xml.Attribute(name);
            return value != null ? (T)Enum.Parse(typeof(T), value) : default(T);
        }
    }
}
