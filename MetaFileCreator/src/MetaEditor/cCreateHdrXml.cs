/*
 * Writes one XML header file per target path, listing every name/value row of a two-column string
 * table as a Header element. CreateHdrXml loops over the targets and calls CreateHdrXmlContents
 * for each one. CreateHdrXmlContents rethrows any write error, and the outer catch turns it into a
 * -1 return. Targets handled before the failure keep their files, and later targets get none.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Security;

namespace MetaEditor
{
    class cCreateHdrXml
    {
        public void PostInitialize()
        {

        }

        /// <summary>
        /// Returns 0 when every target was written and -1 on the first failure. Column 0 of
        /// in_MetaInfo is the name and column 1 the value; any further columns are ignored.
        /// </summary>
        public int CreateHdrXml(ArrayList in_TargetFiles, string[,] in_MetaInfo)
        {
            try
            {
                int MetaCount = in_MetaInfo.GetLength(0);

                foreach (string TargetFile in in_TargetFiles)
                {
                    // The extension is appended, not swapped: "C:\d\a.dat" becomes
                    // "C:\d\a.dat.hdrxml".
                    string sFileName = TargetFile + ".hdrxml";
                    CreateHdrXmlContents(sFileName, in_MetaInfo);
                }

                return 0;
            }
            catch (Exception ex) { return -1; }
        }

        private void CreateHdrXmlContents(string in_sFileName, string[,] in_MetaInfo)
        {
            try
            {
                // Passing false for append overwrites any existing file, and UTF-8 matches the
                // encoding declared in the XML prolog written below.
                using (StreamWriter hdrXml = new StreamWriter(in_sFileName, false, Encoding.UTF8))
                {
                int count = in_MetaInfo.GetLength(0);

                hdrXml.WriteLine("<?xml version=\"1.0\" encoding=\"UTF-8\" standalone=\"yes\"?>");
                hdrXml.WriteLine("<HeliosHeaderFile>");
                hdrXml.WriteLine("\t<Headers>");

                for (int MetaCnt = 0; MetaCnt < count; MetaCnt++)
                {
                    string Name = in_MetaInfo[MetaCnt, 0];
                    string Value = in_MetaInfo[MetaCnt, 1];
                    hdrXml.WriteLine("\t\t<Header>");
                    // SecurityElement.Escape turns <, >, &, " and ' into entities, so names and
                    // values cannot break the element structure.
                    hdrXml.WriteLine("\t\t\t<Name>" + SecurityElement.Escape(Name) + "</Name>");
                    hdrXml.WriteLine("\t\t\t<Value>" + SecurityElement.Escape(Value) + "</Value>");
                    hdrXml.WriteLine("\t\t</Header>");
                }

                hdrXml.WriteLine("\t</Headers>");
                hdrXml.WriteLine("</HeliosHeaderFile>");

                hdrXml.Close();
                }
            }
            catch (Exception ex) { throw; }
        }

        public void ReadHdrXmlContents()
        {
            ;
        }
    }
}
