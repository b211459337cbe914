/*
 * Moves BrarovoClipboardData through the Windows clipboard as XML text. CopyToClipboard serializes
 * the data and stores the string under a custom format named by BrarovoGridXMLClipBoard's full
 * type name. LoadFromClipboard reads that same format and deserializes it, so both methods depend
 * on the format name matching.
 */
#region usings

using System;
using System.Windows.Forms;
using Brarovo.Common;
using Brarovo.Framework.Common.XmlSerialization;
using Brarovo.Framework.Common.XmlSerialization.SerializationContexts;
using Brarovo.Framework.Common.XmlSerialization.DeserializationContexts;
using Brarovo.Framework.Data;
using Brarovo.Framework.UI.Common;
using System.IO;
using System.Xml;

#endregion

namespace Brarovo.Windows.Forms.Controls.BrarovoGrid.BrarovoGridClipboard
{
    /// <summary>
    /// Holds the XML text. Only its string, not the holder itself, is put on the clipboard.
    /// </summary>
    [Serializable]
    public class BrarovoGridXMLClipBoard
    {
        public string XmlString { get; set;}

        public BrarovoGridXMLClipBoard()
        {}

        public BrarovoGridXMLClipBoard(string xmlDoc)
        {
            XmlString = xmlDoc;
        }
    }

    public class BrarovoGridClipboardHandler : IBrarovoClipboard
    {
        public void CopyToClipboard(BrarovoClipboardData data)
        {
            var xmlString = Serializer.GetXmlText(
                data,
                new DefaultSerializationContext(true),
                SerializationFormatSettings.Default);
            var gridXmlBoard = new BrarovoGridXMLClipBoard(xmlString);
            // SetDataObject replaces the clipboard's contents, and the custom format keeps this
            // data out of ordinary text pastes.
            Clipboard.SetDataObject(new DataObject(typeof(BrarovoGridXMLClipBoard).FullName, gridXmlBoard.XmlString));
        }

        public BrarovoClipboardData LoadFromClipboard()
        {
            var ido = Clipboard.GetDataObject();
            // Returns null when the clipboard is empty or lacks this format.
            if (ido != null && ido.GetDataPresent(typeof(BrarovoGridXMLClipBoard).FullName))
            {
                var gridXmlBoard = new BrarovoGridXMLClipBoard((string)ido.GetData(typeof(BrarovoGridXMLClipBoard).FullName));
                // DTD processing is prohibited, so XML with a document type declaration fails to
                // load.
                return
                    Serializer.Deserialize<BrarovoClipboardData>(
                        new XmlTextReader(new StringReader(gridXmlBoard.XmlString)) { DtdProcessing = DtdProcessing.Prohibit },
                        new SimpleDeserializationContext(EntityManager.EntitiesProvider, true), true);
            }
            return null;
        }
    }
}
