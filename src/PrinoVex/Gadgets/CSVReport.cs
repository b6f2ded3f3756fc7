using System;
using System.IO;
using System.Data;

namespace PrinoVex.Gadgets
{
    /// <summary>
    /// Writes a DataTable as comma-separated text, with a header of column names followed by one
    /// line per row.
    /// </summary>
    class CSVReport
    {
        internal void CreateCSVfile(DataTable dtable, string strFilePath)
        {
            string strvalue = null;
            // The file is opened with append set to false, so an existing report is overwritten.
            // The writer is closed whether or not the rows are written.
            using (StreamWriter sw = new StreamWriter(strFilePath, false))
            {
                int iColCount = dtable.Columns.Count;
                for (int i = 0; i < iColCount; i++)
                {
                    sw.Write(dtable.Columns[i]);
                    if (i < iColCount - 1)
                    {
                        sw.Write(",");
                    }
                }
                sw.Write(sw.NewLine);
                // Now write all the rows.
                foreach (DataRow dr in dtable.Rows)
                {
                    for (int i = 0; i < iColCount; i++)
                    {
                        // A DBNull value is written as an empty field, and the comma separator is
                        // still written.
                        if (!Convert.IsDBNull(dr[i]))
                        {
                            strvalue = dr[i].ToString();
                            // Decodes only these three escapes, "%2F", "%5C" and "%25", the last
                            // one last, so that a decoded '%' is not read as part of an escape.
                            strvalue = strvalue.Replace("%2F", "/");
                            strvalue = strvalue.Replace("%5C", "\\");
                            strvalue = strvalue.Replace("%25", "%");
                            sw.Write(ToCsvField(strvalue));
                        }
                        if (i < iColCount - 1)
                        {
                            sw.Write(",");
                        }
                    }
                    sw.Write(sw.NewLine);
                }
                sw.Close();
            }
        }

        /// <summary>
        /// A value as one CSV field: a value holding a comma, a quote or a line break is put in
        /// quotes, with each quote doubled.
        /// </summary>
        internal static string ToCsvField(string strValue)
        {
            if (strValue == null || strValue.IndexOfAny(new char[] { ',', '"', '\r', '\n' }) < 0)
            {
                return strValue;
            }
            return "\"" + strValue.Replace("\"", "\"\"") + "\"";
        }
    }
}
