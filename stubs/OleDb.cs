// Stand-in for the Jet OLE DB provider (Microsoft.Jet.OLEDB.4.0), which does not run here:
// a workbook (Extended Properties=Excel …) is read with ExcelDataReader, any other data source
// is the database file, opened with Mono.Data.Sqlite. Only the members that the site calls.
// The types are in the global namespace so that they win over System.Data.OleDb's.
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using ExcelDataReader;
using Mono.Data.Sqlite;

public class OleDbConnection
{
    internal string DataSource = "";
    internal bool Excel;
    internal SqliteConnection Sqlite;

    public OleDbConnection(string connectionString)
    {
        foreach (string part in connectionString.Split(';'))
        {
            int eq = part.IndexOf('=');
            if (eq < 0) continue;
            string key = part.Substring(0, eq).Trim().ToLowerInvariant();
            string value = part.Substring(eq + 1).Trim().Trim('"', '\'');
            if (key == "data source") DataSource = value;
            else if (key == "extended properties") Excel = value.StartsWith("Excel", StringComparison.OrdinalIgnoreCase);
        }
    }

    public void Open()
    {
        // A missing file gives FileNotFoundException here, where the Jet provider throws
        // OleDbException.
        if (!File.Exists(DataSource)) throw new FileNotFoundException("No such data source", DataSource);
        if (Excel) return;
        Sqlite = new SqliteConnection("Data Source=" + DataSource);
        Sqlite.Open();
    }

    public void Close()
    {
        if (Sqlite != null) Sqlite.Close();
        Sqlite = null;
    }
}

// The values for the statement's ? marks, in order (Jet's parameters go by position, not by name).
public class OleDbParameterCollection : List<object>
{
    public void AddWithValue(string name, object value)
    {
        Add(value);
    }
}

public class OleDbCommand
{
    private readonly string sql;
    private readonly OleDbConnection connection;
    public readonly OleDbParameterCollection Parameters = new OleDbParameterCollection();

    public OleDbCommand(string sql, OleDbConnection connection)
    {
        this.sql = sql;
        this.connection = connection;
    }

    public int ExecuteNonQuery()
    {
        using (SqliteCommand command = ToSqlite(sql))
            return command.ExecuteNonQuery();
    }

    // The statement as SQLite runs it, with the parameters' values bound in order.
    internal SqliteCommand ToSqlite(string text)
    {
        SqliteCommand command = new SqliteCommand(text, connection.Sqlite);
        foreach (object value in Parameters)
            command.Parameters.Add(new SqliteParameter { Value = value });
        return command;
    }
}

public class OleDbDataAdapter
{
    private readonly string sql;
    private readonly OleDbConnection connection;
    public readonly OleDbCommand SelectCommand;

    public OleDbDataAdapter(string sql, OleDbConnection connection)
    {
        this.sql = sql;
        this.connection = connection;
        SelectCommand = new OleDbCommand(sql, connection);
    }

    public int Fill(DataSet dataSet)
    {
        return Fill(dataSet, "Table");
    }

    public int Fill(DataSet dataSet, string tableName)
    {
        // Unlike OleDbDataAdapter.Fill, which opens a closed connection itself, a database query
        // here needs Open called first; a workbook is read straight from the file.
        DataTable table = connection.Excel ? ReadSheet() : Query();
        table.TableName = tableName;
        dataSet.Tables.Add(table);
        return table.Rows.Count;
    }

    // Jet's "select top N …" is SQLite's "select … limit N".
    private DataTable Query()
    {
        string text = Regex.Replace(sql, @"^\s*select\s+top\s+(\d+)\s+(.*)$", "select $2 limit $1",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);
        DataTable table = new DataTable();
        using (SqliteCommand command = SelectCommand.ToSqlite(text))
        using (SqliteDataReader reader = command.ExecuteReader())
        {
            // Jet's AutoNumber and Long Integer are 32-bit.
            for (int i = 0; i < reader.FieldCount; i++)
            {
                Type type = reader.GetFieldType(i);
                table.Columns.Add(reader.GetName(i), type == typeof(long) ? typeof(int) : type);
            }
            while (reader.Read())
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < reader.FieldCount; i++)
                    row[i] = reader.IsDBNull(i) ? DBNull.Value : Convert.ChangeType(reader.GetValue(i), table.Columns[i].DataType);
                table.Rows.Add(row);
            }
        }
        return table;
    }

    // "select * from [Sheet1$]": that sheet, its first row the column names.
    private DataTable ReadSheet()
    {
        string sheet = Regex.Match(sql, @"\[(.+?)\$\]").Groups[1].Value;
        DataTable table = new DataTable();
        using (FileStream stream = File.OpenRead(connection.DataSource))
        using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
        {
            while (reader.Name != sheet)
                if (!reader.NextResult()) throw new DataException("No sheet " + sheet);
            if (!reader.Read()) return table;
            for (int i = 0; i < reader.FieldCount; i++)
                table.Columns.Add(Convert.ToString(reader.GetValue(i)) ?? "", typeof(object));
            while (reader.Read())
            {
                DataRow row = table.NewRow();
                for (int i = 0; i < table.Columns.Count; i++)
                    row[i] = reader.GetValue(i) ?? DBNull.Value;
                table.Rows.Add(row);
            }
        }
        return table;
    }
}
