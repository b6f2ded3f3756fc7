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
            // The writer is closed only on success, so an exception leaves the file open.
            StreamWriter sw = new StreamWriter(strFilePath, false);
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
                        // Decodes only these three escapes, "%2F", "%25" and "%5C". Values are not
                        // quoted, so a comma or line break inside a value shifts the columns.
                        strvalue = strvalue.Replace("%2F", "/");
                        strvalue = strvalue.Replace("%25", "%");
                        strvalue = strvalue.Replace("%5C", "\\");
                        sw.Write(strvalue);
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
}
