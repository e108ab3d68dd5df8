// Plays the calling application: fills the session as the web application does, then calls both procedures.
// Usage: GX_CONNECTION_DEFAULT_DATASOURCE=<database> dotnet run --project example -- <Estado> <file with the connection XML>
using System;
using System.IO;
using GeneXus.Application;
using GeneXus.Programs;
class Program
{
	static void Main( string[] args )
	{
		IGxContext context = new GxContext();
		// This must run before the procedures do, because their data stores take the database path
		// from the settings loaded here (see the usage line).
		GeneXus.Data.NTier.DataStoreUtil.LoadDataStores(context);
		// args[1] is a file path, and its text goes under "datos_conexion", the session key that
		// get_sdt_datos_conexion reads. Fewer than two arguments throw IndexOutOfRangeException.
		context.GetSession().Set("datos_conexion", File.ReadAllText(args[1]));
		// Passing this context makes the procedure read the session filled above.
		SdtSDT_Datos_Conexion sdt = new get_sdt_datos_conexion(context).executeUdp();
		Console.WriteLine("Servidor: " + sdt.gxTpr_Servidor);
		Console.WriteLine("BaseDatos: " + sdt.gxTpr_Basedatos);
		Console.WriteLine("Usuario: " + sdt.gxTpr_Usuario);
		Console.WriteLine("Password: " + sdt.gxTpr_Password);
		// If no liquidation matches args[0], the outputs come back as 0, "" and DateTime.MinValue.
		new pleeultliq().execute(args[0], out int corLiq, out string tlId, out string tlDesc, out DateTime fch, out string desc, out decimal coti, out string pendiente, out DateTime fecPago, out DateTime fchRE);
		Console.WriteLine("HLCorLiq: " + corLiq);
		Console.WriteLine("HLTLId: " + tlId);
		Console.WriteLine("HLTLDesc: " + tlDesc);
		Console.WriteLine("HLFch: " + fch.ToString("yyyy-MM-dd"));
		Console.WriteLine("HLDesc: " + desc);
		Console.WriteLine("HLCoti: " + coti);
		Console.WriteLine("HLPendiente: " + pendiente);
		Console.WriteLine("HLFecPago: " + fecPago.ToString("yyyy-MM-dd"));
		Console.WriteLine("HLFchRE: " + fchRE.ToString("yyyy-MM-dd"));
	}
}
