/*
 * Provides a table whose rows are keyed by column name. DataTable holds the column list and the
 * rows, and AddRow turns a positional array of values into a DataRow.
 */
using System;
using System.Collections.Generic;

public class DataRow :Dictionary <string, object>
{
    /// <summary>
    /// Hides the Dictionary indexer: a missing column reads as null instead of throwing, and
    /// writing adds or overwrites. Through a Dictionary-typed reference, the base indexer still
    /// applies.
    /// </summary>
    public new object this[string column]
    {
        get
        {
            if (this.ContainsKey(column))
            {
                return base[column];
            }
            // A stored null and a missing column read the same.
            return null;
        }
        set
        {
            if (this.ContainsKey(column))
            {
                base[column] = value;
            }
            else
            {
                this.Add(column, value);
            }
        }
    }
}

public class DataTable
{
    public DataTable()
    {
        this.Columns = new List<string>();

        this.Rows = new List<DataRow>();
    }

    public List<string> Columns { set; get; }

    public List<DataRow> Rows { set; get; }

    public DataRow this[int row]
    {
        // List indexing throws ArgumentOutOfRangeException for a row index outside 0 to Rows.Count
        // - 1.
        get { return this.Rows[row]; }
    }

    public void AddRow(object[] values)
    {
        // Example: with columns id and name, AddRow(new object[] {1, "a"}) adds a row with id → 1
        // and name → "a". Three values for that two-column table throw.
        if (values.Length != this.Columns.Count)
        {
            throw new IndexOutOfRangeException("The number of values in the row must match the number of column");
        }
        var data = new DataRow();
        for (int i = 0; i < values.Length; i++)
        {
            // If a column name repeats, the later value overwrites the earlier one in the row.
            data[this.Columns[i]] = values[i];
        }
        this.Rows.Add(data);
    }
}
