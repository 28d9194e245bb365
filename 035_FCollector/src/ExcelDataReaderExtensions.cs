/*
 * Copies each sheet an Excel reader exposes into a DataSet, one DataTable per result, with
 * string-typed columns named Column0, Column1 and so on. Sheets are walked with NextResult and
 * rows with Read. The table counter is shared across sheets only to number fallback names. Sheet
 * names come by reflection from a public Name property, if the reader type has one.
 */
using System;
using System.Data;
using System.Reflection;
using ExcelDataReader;

/// <summary>
/// The excel data reader extensions.
/// </summary>
public static class ExcelDataReaderExtensions
{
    /// <summary>
    /// The as data set.
    /// </summary>
    /// <param name="reader">
    /// The reader.
    /// </param>
    /// <returns>
    /// The <see cref="DataSet"/>.
    /// </returns>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public static DataSet AsDataSet(this IExcelDataReader reader)
    {
        if (reader == null)
        {
            throw new ArgumentNullException("reader");
        }

        DataSet book = new DataSet();
        int table = 0;

        do
        {
            string tableName = null;

            try
            {
                // The Name property is looked up on the runtime type, so readers without it, or
                // whose getter throws, fall back to a numbered name.
                PropertyInfo name = reader.GetType().GetProperty("Name", BindingFlags.Instance | BindingFlags.Public);
                if (name != null)
                {
                    object value = name.GetValue(reader);
                    tableName = value == null ? null : value.ToString();
                }
            }
            catch
            {
                tableName = null;
            }

            if (String.IsNullOrWhiteSpace(tableName))
            {
                // The counter is zero-based, so the first unnamed sheet becomes "Table1" and the
                // third "Table3".
                tableName = "Table" + (table + 1);
            }

            DataTable sheet = new DataTable(tableName);

            int rowCount = 0;

            try
            {
                // If FieldCount throws, the sheet gets no columns, but its rows are still read and
                // added empty.
                rowCount = reader.FieldCount;
            }
            catch
            {
                rowCount = 0;
            }

            for (int j = 0; j < rowCount; j++)
            {
                string columnName = string.Format("Column{0}", j);

                sheet.Columns.Add(columnName, typeof(string));
            }

            while (true)
            {
                bool hasRow;

                try
                {
                    hasRow = reader.Read();
                }
                catch
                {
                    // A failed read is passed on to the caller, so a sheet is never returned
                    // with rows silently missing.
                    throw;
                }

                if (!hasRow)
                {
                    break;
                }

                DataRow row = sheet.NewRow();
                for (int i = 0; i < rowCount; i++)
                {
                    try
                    {
                        // A null value, or a cell whose read throws, is stored as DBNull, so one
                        // bad cell does not abort the sheet.
                        row[i] = reader.GetValue(i) ?? DBNull.Value;
                    }
                    catch
                    {
                        row[i] = DBNull.Value;
                    }
                }

                sheet.Rows.Add(row);
            }

            book.Tables.Add(sheet);
            table++;
        }
        while (reader.NextResult());

        return book;
    }
}
