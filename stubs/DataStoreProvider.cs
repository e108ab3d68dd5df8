// Stands in for the GeneXus runtime's data layer (GeneXus.Data, GeneXus.Data.NTier), written from what src/ calls.
using System;
using System.Collections;
using System.Text;
using GeneXus.Application;
using GeneXus.Data.NTier.ADO;
namespace GeneXus.Data
{
	public interface IGxDataStore
	{
		GxDataReader ExecuteReader( string stmt );
		void Close( );
	}
}
namespace GeneXus.Data.NTier
{
	public static class DataStoreUtil
	{
		public static void LoadDataStores( IGxContext context )
		{
			foreach ( DictionaryEntry setting in Environment.GetEnvironmentVariables() )
			{
				string name = (string)setting.Key;
				if ( name.StartsWith("GX_CONNECTION_") && name.EndsWith("_DATASOURCE") )
					((GxContext)context).DataSources[name] = (string)setting.Value;
			}
		}
	}

	[Flags]
	public enum GxErrorMask { GX_NOMASK = 0, GX_MASKLOOPLOCK = 1 }

	public enum GxCacheFrequency { OFF }

	public interface IFieldGetter
	{
		string getString( int col, int size );
		bool wasNull( int col );
		DateTime getGXDate( int col );
		decimal getDecimal( int col );
		int getInt( int col );
	}

	public class CursorDef
	{
		public string Stmt;
		public bool Dynamic;

		/// <summary>
		/// This CursorDef keeps only the statement and the dynamic flag and drops the other
		/// arguments, whereas the GeneXus runtime's CursorDef keeps them.
		/// </summary>
		public CursorDef( string name, string stmt, bool forUpdate, GxErrorMask errMask, bool hold, IDataStoreHelper parent, Object[] parmBinds, int blockSize, GxCacheFrequency cacheFrequency, bool hasNested, bool dynamic )
		{
			Stmt = stmt;
			Dynamic = dynamic;
		}
	}

	public interface ICursor
	{
		CursorDef Def { get; }
		GxDataReader Reader { get; set; }
		int Status { get; set; }
	}

	public class Cursor : ICursor
	{
		public Cursor( CursorDef def )
		{
			Def = def;
		}

		public CursorDef Def { get; }
		public GxDataReader Reader { get; set; }
		public int Status { get; set; }
	}

	public class ForEachCursor : Cursor
	{
		public ForEachCursor( CursorDef def ) : base(def)
		{
		}
	}

	public interface IDataStoreHelper
	{
		ICursor[] getCursors( );
		void getResults( int cursor, IFieldGetter rslt, Object[] buf );
		Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints );
		string getDataStoreName( );
	}

	public class DataStoreHelperBase
	{
		public virtual string getDataStoreName( )
		{
			return "Default";
		}

		protected void AddWhere( StringBuilder where, string condition )
		{
			where.Append(where.Length == 0 ? " WHERE " : " and ").Append(condition);
		}

		public virtual Object[] getDynamicStatement( int cursor, IGxContext context, Object[] dynConstraints )
		{
			throw new ArgumentException("Cursor " + cursor + " has no dynamic statement");
		}
	}

	public interface IDataStoreProvider
	{
		void dynParam( int cursor, Object[] parms );
		void execute( int cursor );
		int getStatus( int cursor );
		void close( int cursor );
	}

	public class DataStoreProvider : IDataStoreProvider
	{
		IGxContext context;
		IDataStoreHelper helper;
		Object[][] buffers;
		ICursor[] cursors;
		Object[][] dynConstraints;

		public DataStoreProvider( IGxContext context, IDataStoreHelper helper, Object[][] buffers )
		{
			this.context = context;
			this.helper = helper;
			this.buffers = buffers;
			cursors = helper.getCursors();
			dynConstraints = new Object[cursors.Length][];
		}

		public void dynParam( int cursor, Object[] parms )
		{
			dynConstraints[cursor] = (Object[])parms[0];
		}

		/// <summary>
		/// Each execute here fetches only the first row into the buffer, and this stub has no
		/// readNext, whereas the GeneXus runtime's DataStoreProvider steps to later rows with
		/// readNext.
		/// </summary>
		public void execute( int cursor )
		{
			ICursor c = cursors[cursor];
			string stmt = c.Def.Dynamic ? (string)helper.getDynamicStatement(cursor, context, dynConstraints[cursor])[0] : c.Def.Stmt;
			c.Reader = context.GetDataStore(helper.getDataStoreName()).ExecuteReader(stmt);
			c.Status = c.Reader.Read() ? 0 : 101;
			if ( c.Status == 0 )
				helper.getResults(cursor, c.Reader, buffers[cursor]);
		}

		public int getStatus( int cursor )
		{
			return cursors[cursor].Status;
		}

		public void close( int cursor )
		{
			cursors[cursor].Reader.Close();
		}
	}
}
