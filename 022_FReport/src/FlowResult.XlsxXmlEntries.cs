/*
 * Edits XML parts inside an open zip package. RemovePageSetupRelationshipId strips relationship id
 * attributes from WordprocessingML page-size elements, and RemoveEmptyCustomDashLists drops
 * DrawingML custom-dash elements that have no children and no attributes. Each one reads the named
 * entry through LoadXmlEntry, changes the tree in memory, and writes it back through SaveXmlEntry
 * only if something was removed. The archive must allow deleting and creating entries.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Text;
using System.Windows.Forms;
using System.Xml.Linq;
using FCollector;
using FSurveyLib;
using Newtonsoft.Json;
using WeifenLuo.WinFormsUI.Docking;
using Rectangle = System.Drawing.Rectangle;

namespace FReport
{
    public partial class FlowResult : Form
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RemovePageSetupRelationshipId(object archive, object entryName)
        {
            var zipArchive = (ZipArchive)archive;
            var part = (string)entryName;

            // A missing part makes GetEntry return null, and Open on that null entry then throws.
            var document = FlowResult.LoadXmlEntry(zipArchive.GetEntry(part));
            var wordNamespace = XNamespace.Get("http://schemas.openxmlformats.org/wordprocessingml/2006/main");
            var relationshipNamespace = XNamespace.Get("http://schemas.openxmlformats.org/officeDocument/2006/relationships");
            var modified = false;

            // Only attributes are removed here, so the elements being enumerated stay in the tree.
            foreach (var pageSetup in document.Descendants(wordNamespace + "pgSz"))
            {
                var attribute = pageSetup.Attribute(relationshipNamespace + "id");
                if (attribute == null)
                    continue;

                attribute.Remove();
                modified = true;
            }

            // When nothing matched, the entry is left exactly as it was stored.
            if (modified)
                FlowResult.SaveXmlEntry(zipArchive, part, document);
        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void RemoveEmptyCustomDashLists(object archive, object entryName)
        {
            var zipArchive = (ZipArchive)archive;
            var part = (string)entryName;

            var document = FlowResult.LoadXmlEntry(zipArchive.GetEntry(part));
            var drawingNamespace = XNamespace.Get("http://schemas.openxmlformats.org/drawingml/2006/main");
            var modified = false;

            // ToList takes a snapshot first, because removing elements while Descendants is still
            // enumerating would disturb the lazy walk.
            foreach (var element in document.Descendants(drawingNamespace + "custDash").ToList())
            {
                // Only fully empty elements are removed. Whitespace text inside an element does
                // not count as a child element, so such an element still qualifies.
                if (element.HasElements)
                    continue;

                if (element.HasAttributes)
                    continue;

                element.Remove();
                modified = true;
            }

            if (modified)
                FlowResult.SaveXmlEntry(zipArchive, part, document);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static XDocument LoadXmlEntry(object entry)
        {
            // PreserveWhitespace keeps whitespace-only text exactly as stored.
            using (var reader = new StreamReader(((ZipArchiveEntry)entry).Open(), Encoding.UTF8))
                return XDocument.Load(reader, LoadOptions.PreserveWhitespace);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private static void SaveXmlEntry(object archive, object entryName, object document)
        {
            // A zip entry cannot be overwritten in place, so the old entry is deleted and a new
            // one is created with the same name.
            var entry = ((ZipArchive)archive).GetEntry((string)entryName);
            if (entry != null)
                entry.Delete();

            // UTF8Encoding(false) writes no byte-order mark. DisableFormatting stops the save from
            // adding indentation.
            using (var writer = new StreamWriter(((ZipArchive)archive).CreateEntry((string)entryName).Open(), new UTF8Encoding(false)))
                ((XDocument)document).Save(writer, SaveOptions.DisableFormatting);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
