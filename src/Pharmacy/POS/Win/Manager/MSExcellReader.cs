/*
 * Opens the workbook for reading while letting others keep it open for writing. It moves to the
 * wanted sheet, takes the first row as column names, and copies every later row as data.
 */
using System;
using System.Data;
using System.IO;
using ExcelDataReader;

namespace Pharmacy.POS.Win.Manager
{
    /// <summary>
    /// Reads a sheet of an Excel workbook into a table whose columns are named by the texts of the
    /// sheet's first row.
    /// </summary>
    public class MSExcellReader
    {
        private readonly string fileName;

        public MSExcellReader(string fileName)
        {
            this.fileName = fileName;
        }

        public DataTable ReadFromXlsx(int sheetIndex)
        {
            using (var stream = File.Open(fileName, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (var reader = ExcelReaderFactory.CreateReader(stream))
            {
                // sheetIndex counts from zero: index 2 calls NextResult twice. A sheet past the
                // last throws, with the one-based number in the message.
                for (int i = 0; i < sheetIndex; i++)
                {
                    if (!reader.NextResult())
                        throw new Exception("В файле нет листа № " + (sheetIndex + 1));
                }

                var table = new DataTable(reader.Name);
                // An empty sheet gives a table with no columns and no rows.
                if (!reader.Read())
                    return table;
                for (int i = 0; i < reader.FieldCount; i++)
                    table.Columns.Add(Convert.ToString(reader.GetValue(i))?.Trim());

                while (reader.Read())
                {
                    var row = table.NewRow();
                    // Only as many cells as there are header columns are read, and null cells are
                    // stored as DBNull.
                    for (int i = 0; i < table.Columns.Count; i++)
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    table.Rows.Add(row);
                }
                return table;
            }
        }
    }
}
