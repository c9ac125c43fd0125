using System;
using System.Collections.Generic;
using System.Text;

namespace Velnorio.BelbeTec.VelnorioLibrarySolution.UtilityLibrary.Printf
{
    /// <summary>
    /// A plain text table: a header row and data rows, each column as wide as its widest cell.
    /// </summary>
    public class CPrintTable
    {
        private string[] m_headers = new string[0];
        private readonly List<string[]> m_rows = new List<string[]>();

        public void SetHeaders(string[] headers)
        {
            m_headers = headers ?? new string[0];
        }

        public void AddRow(string[] row)
        {
            m_rows.Add(row ?? new string[0]);
        }

        /// <summary>
        /// Renders the table with '|' between columns and '-' rules around the header, one line a row.
        /// </summary>
        public override string ToString()
        {
            int columnCount = m_headers.Length;
            foreach (string[] row in m_rows)
                columnCount = Math.Max(columnCount, row.Length);

            int[] widths = new int[columnCount];
            foreach (string[] row in Rows())
                for (int i = 0; i < row.Length; i++)
                    widths[i] = Math.Max(widths[i], (row[i] ?? string.Empty).Length);

            StringBuilder rule = new StringBuilder("+");
            foreach (int width in widths)
                rule.Append('-', width + 2).Append('+');

            StringBuilder sb = new StringBuilder();
            sb.Append(rule);
            bool isHeader = m_headers.Length != 0;
            foreach (string[] row in Rows())
            {
                sb.AppendLine().Append('|');
                for (int i = 0; i < columnCount; i++)
                    sb.Append(' ').Append((i < row.Length ? row[i] ?? string.Empty : string.Empty).PadRight(widths[i])).Append(" |");
                if (isHeader)
                {
                    sb.AppendLine().Append(rule);
                    isHeader = false;
                }
            }
            if (m_rows.Count != 0)
                sb.AppendLine().Append(rule);
            return sb.ToString();
        }

        private IEnumerable<string[]> Rows()
        {
            if (m_headers.Length != 0)
                yield return m_headers;
            foreach (string[] row in m_rows)
                yield return row;
        }
    }
}
