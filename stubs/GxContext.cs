// Stands in for the GeneXus runtime's context and session (GeneXus.Application, GeneXus.Http), written from what src/ calls.
using System.Collections.Generic;
using GeneXus.Data;
using GeneXus.Data.NTier.ADO;
using GeneXus.Http;
namespace GeneXus.Application
{
	public interface IGxContext
	{
		int Gx_err { get; set; }
		IGxDataStore GetDataStore( string name );
		void SetDefaultTheme( string name );
		void SetSubmitInitialConfig( IGxContext callerContext );
		void CloseConnections( );
		IGxSession GetSession( );
	}

	public class GxContext : IGxContext
	{
		public Dictionary<string, string> DataSources = new Dictionary<string, string>();
		Dictionary<string, GxDataStore> dataStores = new Dictionary<string, GxDataStore>();
		IGxSession session = new GxSession();
		public int Gx_err { get; set; }
		// Kept only: no page is drawn here, so the theme changes nothing.
		public string Theme;

		public IGxDataStore GetDataStore( string name )
		{
			if ( !dataStores.TryGetValue(name, out GxDataStore ds) )
			{
				string setting = "GX_CONNECTION_" + name.ToUpperInvariant() + "_DATASOURCE";
				DataSources.TryGetValue(setting, out string dataSource);
				ds = dataStores[name] = new GxDataStore(setting, dataSource);
			}
			return ds;
		}

		public void SetDefaultTheme( string name )
		{
			Theme = name;
		}

		public void SetSubmitInitialConfig( IGxContext callerContext )
		{
			session = callerContext.GetSession();
		}

		public void CloseConnections( )
		{
			foreach ( GxDataStore ds in dataStores.Values )
				ds.Close();
		}

		public IGxSession GetSession( )
		{
			return session;
		}
	}
}
namespace GeneXus.Http
{
	public interface IGxSession
	{
		string Get( string key );
		void Set( string key, string value );
	}

	/// <summary>
	/// Values live only in this object's dictionary, unlike the GeneXus runtime's web session,
	/// which is kept per HTTP user session.
	/// </summary>
	public class GxSession : IGxSession
	{
		Dictionary<string, string> values = new Dictionary<string, string>();

		public string Get( string key )
		{
			return values.TryGetValue(key, out string value) ? value : "";
		}

		public void Set( string key, string value )
		{
			values[key] = value;
		}
	}
}
