// Stands in for the GeneXus runtime's ADO.NET side (GeneXus.Data.NTier.ADO), written from what src/ calls.
// SQLite stands in here for SQL Server: the setting GX_CONNECTION_<NAME>_DATASOURCE holds the database file's path.
using System;
using System.Data.Common;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;
namespace GeneXus.Data.NTier.ADO
{
	public class GxDataStore : IGxDataStore
	{
		string setting;
		string dataSource;
		SqliteConnection connection;

		public GxDataStore( string setting, string dataSource )
		{
			this.setting = setting;
			this.dataSource = dataSource;
		}

		public GxDataReader ExecuteReader( string stmt )
		{
			if ( connection == null )
			{
				if ( dataSource == null )
					throw new InvalidOperationException(setting + " is not set: it holds the path of the data store's SQLite database");
				connection = new SqliteConnection("Data Source=" + dataSource);
				connection.Open();
			}
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = ToSqlite(stmt);
			return new GxDataReader(command.ExecuteReader());
		}

		// The T-SQL that SQLite lacks: SELECT TOP n ... becomes SELECT ... LIMIT n, and WITH (NOLOCK) goes.
		static string ToSqlite( string stmt )
		{
			stmt = stmt.Replace(" WITH (NOLOCK)", "");
			Match top = Regex.Match(stmt, @"^SELECT TOP (\d+) ");
			return top.Success ? "SELECT " + stmt.Substring(top.Length) + " LIMIT " + top.Groups[1].Value : stmt;
		}

		public void Close( )
		{
			if ( connection != null )
				connection.Close();
			connection = null;
		}
	}

	public class GxDataReader : IFieldGetter
	{
		DbDataReader reader;

		public GxDataReader( DbDataReader reader )
		{
			this.reader = reader;
		}

		public bool Read( )
		{
			return reader.Read();
		}

		public void Close( )
		{
			reader.Close();
		}

		public bool wasNull( int col )
		{
			return reader.IsDBNull(col - 1);
		}

		public string getString( int col, int size )
		{
			return wasNull(col) ? "" : reader.GetString(col - 1);
		}

		public DateTime getGXDate( int col )
		{
			return wasNull(col) ? DateTime.MinValue : reader.GetDateTime(col - 1).Date;
		}

		public decimal getDecimal( int col )
		{
			return wasNull(col) ? 0 : reader.GetDecimal(col - 1);
		}

		public int getInt( int col )
		{
			return wasNull(col) ? 0 : reader.GetInt32(col - 1);
		}
	}
}
