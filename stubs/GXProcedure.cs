// Stands in for the GeneXus runtime's procedure base (GeneXus.Procedure), written from what src/ calls.
using System.Globalization;
using System.Threading;
using GeneXus.Application;
namespace GeneXus.Procedure
{
	public abstract class GXProcedure
	{
		protected IGxContext context;
		protected bool IsMain;
		public abstract void initialize( );
		public abstract void cleanup( );

		// The runtime ends a main program's process here; a library called by the application has nothing to end.
		protected void ExitApp( )
		{
		}

		protected WaitCallback PropagateCulture( WaitCallback callback )
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			return state => { CultureInfo.CurrentCulture = culture; callback(state); };
		}
	}
}
