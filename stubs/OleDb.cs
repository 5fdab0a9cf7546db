// Stand-in for the Jet text driver of System.Data.OleDb, which exists only on Windows: reads the delimited text file named by the connection and the command.
using System;
using System.Data;
using System.IO;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace System.Data.OleDb
{
    public class OleDbConnection
    {
        internal string DataSource = "";

        public OleDbConnection(string connectionString)
        {
            foreach (string part in connectionString.Split(';'))
            {
                if (part.Trim().StartsWith("Data Source=", StringComparison.OrdinalIgnoreCase))
                {
                    DataSource = part.Trim().Substring("Data Source=".Length);
                }
            }
        }
    }

    public class OleDbDataAdapter
    {
        private readonly string fileName;
        private readonly OleDbConnection connection;

        /// <summary>
        /// This stub ignores everything in the command except the bracketed file name. It also
        /// ignores every connection-string key except Data Source, whereas OleDb passes the whole
        /// command and connection string to the provider.
        /// </summary>
        public OleDbDataAdapter(string selectCommandText, OleDbConnection selectConnection)
        {
            // SELECT * FROM [file name], with ] doubled inside the brackets
            int start = selectCommandText.IndexOf('[');
            fileName = selectCommandText.Substring(start + 1, selectCommandText.LastIndexOf(']') - start - 1).Replace("]]", "]");
            connection = selectConnection;
        }

        public int Fill(DataTable dataTable)
        {
            using (TextFieldParser parser = new TextFieldParser(Path.Combine(connection.DataSource, fileName), Encoding.GetEncoding("Shift_JIS")))
            {
                parser.SetDelimiters(",");
                parser.HasFieldsEnclosedInQuotes = true;
                parser.TrimWhiteSpace = false;
                string[] names = parser.ReadFields() ?? new string[0];
                foreach (string name in names)
                {
                    if (!dataTable.Columns.Contains(name))
                    {
                        dataTable.Columns.Add(name);
                    }
                }
                int count = 0;
                while (!parser.EndOfData)
                {
                    string[] fields = parser.ReadFields();
                    DataRow row = dataTable.NewRow();
                    for (int i = 0; i < names.Length && i < fields.Length; i++)
                    {
                        row[names[i]] = fields[i] == "" ? (object)DBNull.Value : fields[i];
                    }
                    dataTable.Rows.Add(row);
                    count++;
                }
                return count;
            }
        }
    }
}
