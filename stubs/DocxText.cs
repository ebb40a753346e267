// Part of the stand-ins (the Word stand-in and the translation-service stand-in): reads the
// paragraphs of a .docx from its word/document.xml.
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Xml;
using System.Xml.Linq;

namespace WordHost
{
    internal static class DocxText
    {
        public static readonly XNamespace W = "http://schemas.openxmlformats.org/wordprocessingml/2006/main";

        /// <summary>
        /// The text of each paragraph, or null when the bytes are no .docx this can read.
        /// </summary>
        public static List<string> ReadParagraphs(byte[] docx)
        {
            try
            {
                using (ZipArchive zip = new ZipArchive(new MemoryStream(docx)))
                {
                    ZipArchiveEntry entry = zip.GetEntry("word/document.xml");
                    if (entry == null)
                        return null;
                    using (Stream stream = entry.Open())
                    {
                        return XDocument.Load(stream).Descendants(W + "p")
                            .Select(p => string.Concat(p.Descendants(W + "t").Select(t => t.Value)))
                            .ToList();
                    }
                }
            }
            catch (InvalidDataException)
            {
                return null;
            }
            catch (XmlException)
            {
                return null;
            }
        }
    }
}
