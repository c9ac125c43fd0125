/*
 * Line-based text helpers. ReadFile returns each line of a file as one ArrayList entry, and
 * WriteFile writes each entry as one line. A read failure returns null silently, while a write
 * failure shows a message box and then rethrows.
 */
using System;
using System.IO;
using System.Text;
using System.Collections;
using System.Windows.Forms;

namespace MetaEditor
{
    class cFileIO
    {
        public ArrayList ReadFile(string in_FileName)
        {
            try
            {
                ArrayList slReadData = new ArrayList();
                // Reads with Encoding.Default, unlike the UTF-8 that WriteFile uses.
                StreamReader sr = new StreamReader(in_FileName, Encoding.Default);

                // Peek returns -1 at end of stream, so an empty file gives an empty list, not
                // null.
                while (sr.Peek() >= 0)
                {
                    string Line = sr.ReadLine();
                    slReadData.Add(Line);
                }

                sr.Close();

                return slReadData;
            }
            catch (Exception ex) { return null; }
        }

        public void WriteFile(string in_FileName, ArrayList in_Data, bool in_AppendFlag)
        {
            try
            {
                // With in_AppendFlag false an existing file is replaced; with true, the lines are
                // added after its content. Each entry must be a string, or the foreach cast throws
                // InvalidCastException.
                using (StreamWriter outfile = new StreamWriter(in_FileName, in_AppendFlag, System.Text.Encoding.GetEncoding("utf-8")))
                {
                foreach (string wdata in in_Data)
                {
                    outfile.WriteLine(wdata);
                }
                outfile.Close();
                }
            }
            catch (Exception ex) { MessageBox.Show(ex.Message); throw; }
        }
    }
}
