/*
 * Reads one HisLiq row, the one with the highest HLCorLiq, joined to TipLiqui for its description,
 * and returns its fields through out parameters. The caller's Estado picks the row filter, which
 * pleeultliq__default turns into SQL text when the cursor runs. execute presets the outputs and
 * runs initialize, which wires one-element result arrays into a DataStoreProvider. executePrivate
 * then opens cursor 0, copies the first row, closes the cursor and calls cleanup. When no row
 * matches, the outputs keep their empty defaults.
 */
using System;
using System.Web.Services;
using System.Xml.Serialization;

using GeneXus.Utils;
using GeneXus.Application;
using GeneXus.Data;
using GeneXus.Data.NTier;
using GeneXus.Data.NTier.ADO;
using GeneXus.Procedure;

namespace GeneXus.Programs {
public class pleeultliq : GXProcedure
{
	/// <summary>
	/// Opens its own context and the three data stores; IsMain true makes cleanup close the
	/// connections.
	/// </summary>
	public pleeultliq( )
	{
		context = new GeneXus.Application.GxContext( ) ;
		GeneXus.Data.NTier.DataStoreUtil.LoadDataStores( context );

		dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
		dsMaster = context.GetDataStore("Master");
		dsDefault = context.GetDataStore("Default");
			IsMain = true;
		context.SetDefaultTheme("FennovanCarmine");
	}

	/// <summary>
	/// Shares the caller's context, so cleanup leaves its connections open.
	/// </summary>
	public pleeultliq( IGxContext context )
	{
		this.context = context;
		IsMain = false;

		dsTELLAVIO_MASTER = context.GetDataStore("TELLAVIO_MASTER");
		dsMaster = context.GetDataStore("Master");
		dsDefault = context.GetDataStore("Default");
	}

	/// <summary>
	/// Outputs are preset before the query, so a call that finds no row returns 0, empty strings
	/// and DateTime.MinValue.
	/// </summary>
	public void execute( string aP0_Estado ,
			out int aP1_HLCorLiq ,
			out string aP2_HLTLId ,
			out string aP3_HLTLDesc ,
			out DateTime aP4_HLFch ,
			out string aP5_HLDesc ,
			out decimal aP6_HLCoti ,
			out string aP7_HLPendiente ,
			out DateTime aP8_HLFecPago ,
			out DateTime aP9_HLFchRE )
	{
		this.AV16Estado = aP0_Estado;
		this.AV14HLCorLiq = 0 ;
		this.AV9HLTLId = "" ;
		this.AV10HLTLDesc = "" ;
		this.AV11HLFch = DateTime.MinValue ;
		this.AV12HLDesc = "" ;
		this.AV13HLCoti = 0 ;
		this.AV15HLPendiente = "" ;
		this.AV17HLFecPago = DateTime.MinValue ;
		this.AV18HLFchRE = DateTime.MinValue ;
		initialize();
		executePrivate();
		aP1_HLCorLiq=this.AV14HLCorLiq;
		aP2_HLTLId=this.AV9HLTLId;
		aP3_HLTLDesc=this.AV10HLTLDesc;
		aP4_HLFch=this.AV11HLFch;
		aP5_HLDesc=this.AV12HLDesc;
		aP6_HLCoti=this.AV13HLCoti;
		aP7_HLPendiente=this.AV15HLPendiente;
		aP8_HLFecPago=this.AV17HLFecPago;
		aP9_HLFchRE=this.AV18HLFchRE;
	}

	/// <summary>
	/// Runs the same query as execute, but HLFchRE comes back as the return value; the tenth out
	/// argument of execute lands in the field aP9_HLFchRE.
	/// </summary>
	public DateTime executeUdp( string aP0_Estado ,
			out int aP1_HLCorLiq ,
			out string aP2_HLTLId ,
			out string aP3_HLTLDesc ,
			out DateTime aP4_HLFch ,
			out string aP5_HLDesc ,
			out decimal aP6_HLCoti ,
			out string aP7_HLPendiente ,
			out DateTime aP8_HLFecPago )
	{
		execute(aP0_Estado, out aP1_HLCorLiq, out aP2_HLTLId, out aP3_HLTLDesc, out aP4_HLFch, out aP5_HLDesc, out aP6_HLCoti, out aP7_HLPendiente, out aP8_HLFecPago, out aP9_HLFchRE);
		return AV18HLFchRE ;
	}

	/// <summary>
	/// Builds a new instance with its own context and copies the submit configuration from this
	/// one. It then queues that instance's executePrivate on the thread pool through
	/// executePrivateCatch.
	/// </summary>
	public void executeSubmit( string aP0_Estado ,
			out int aP1_HLCorLiq ,
			out string aP2_HLTLId ,
			out string aP3_HLTLDesc ,
			out DateTime aP4_HLFch ,
			out string aP5_HLDesc ,
			out decimal aP6_HLCoti ,
			out string aP7_HLPendiente ,
			out DateTime aP8_HLFecPago ,
			out DateTime aP9_HLFchRE )
	{
		pleeultliq objpleeultliq;
		objpleeultliq = new pleeultliq();
		objpleeultliq.AV16Estado = aP0_Estado;
		objpleeultliq.AV14HLCorLiq = 0 ;
		objpleeultliq.AV9HLTLId = "" ;
		objpleeultliq.AV10HLTLDesc = "" ;
		objpleeultliq.AV11HLFch = DateTime.MinValue ;
		objpleeultliq.AV12HLDesc = "" ;
		objpleeultliq.AV13HLCoti = 0 ;
		objpleeultliq.AV15HLPendiente = "" ;
		objpleeultliq.AV17HLFecPago = DateTime.MinValue ;
		objpleeultliq.AV18HLFchRE = DateTime.MinValue ;
		objpleeultliq.context.SetSubmitInitialConfig(context);
		objpleeultliq.initialize();
		System.Threading.ThreadPool.QueueUserWorkItem( PropagateCulture(new System.Threading.WaitCallback( executePrivateCatch )),objpleeultliq);
		aP1_HLCorLiq=this.AV14HLCorLiq;
		aP2_HLTLId=this.AV9HLTLId;
		aP3_HLTLDesc=this.AV10HLTLDesc;
		aP4_HLFch=this.AV11HLFch;
		aP5_HLDesc=this.AV12HLDesc;
		aP6_HLCoti=this.AV13HLCoti;
		aP7_HLPendiente=this.AV15HLPendiente;
		aP8_HLFecPago=this.AV17HLFecPago;
		aP9_HLFchRE=this.AV18HLFchRE;
	}

	/// <summary>
	/// Any exception from the background run is written to the event log and then rethrown.
	/// </summary>
	private void executePrivateCatch( object stateInfo )
	{
		try
		{
			((pleeultliq)stateInfo).executePrivate();
		}
		catch ( Exception e )
		{
			GXUtil.SaveToEventLog("PlanCapacitacion", e);
			throw ;
		}
	}

	void executePrivate( )
	{
		AV14HLCorLiq = 0;
		AV9HLTLId = "";
		AV10HLTLDesc = "";
		AV11HLFch = DateTime.MinValue;
		AV12HLDesc = "";
		AV13HLCoti = 0;
		AV15HLPendiente = "";
		AV17HLFecPago = DateTime.MinValue;
		// Passes Estado and the current A414HLTLId and A419HLPendient as dynamic constraints 0 to
		// 2 for cursor 0. Only Estado changes the SQL text built in conditional_P000W2.
		pr_default.dynParam(0, new Object[]{ new Object[]{
		                                     AV16Estado ,
		                                     A414HLTLId ,
		                                     A419HLPendient } ,
		                                     new int[]{
		                                     }
		});
		/* Using cursor P000W2 */
		pr_default.execute(0);
		// Status 101 ends the loop, so with no matching row the body never runs. Otherwise the
		// body copies the first row and breaks, making this a single-row read.
		while ( (pr_default.getStatus(0) != 101) )
		{
			// Each P000W2 array has one element, which getResults overwrites with the fetched row
			// in the column order of the SELECT.
			A419HLPendient = P000W2_A419HLPendient[0] ;
			A414HLTLId = P000W2_A414HLTLId[0] ;
			A415HLTLDesc = P000W2_A415HLTLDesc[0] ;
			n415HLTLDesc = P000W2_n415HLTLDesc[0] ;
			A416HLFch = P000W2_A416HLFch[0] ;
			A417HLDesc = P000W2_A417HLDesc[0] ;
			A418HLCoti = P000W2_A418HLCoti[0] ;
			A1203HLFecPago = P000W2_A1203HLFecPago[0] ;
			A1223HLFchRE = P000W2_A1223HLFchRE[0] ;
			A413HLCorLiq = P000W2_A413HLCorLiq[0] ;
			A415HLTLDesc = P000W2_A415HLTLDesc[0] ;
			n415HLTLDesc = P000W2_n415HLTLDesc[0] ;
			// These are the values execute later copies into the caller's out parameters.
			AV14HLCorLiq = A413HLCorLiq;
			AV9HLTLId = A414HLTLId;
			AV10HLTLDesc = A415HLTLDesc;
			AV11HLFch = A416HLFch;
			AV12HLDesc = A417HLDesc;
			AV13HLCoti = A418HLCoti;
			AV15HLPendiente = A419HLPendient;
			AV17HLFecPago = A1203HLFecPago;
			AV18HLFchRE = A1223HLFchRE;
			/* Exiting from a For First loop. */
			if (true) break;
		}
		// Cursor 0 is closed before cleanup whether or not a row was read.
		pr_default.close(0);
		cleanup();
	}

	public override void cleanup( )
	{
		CloseOpenCursors();
		if ( IsMain )
		{
			context.CloseConnections();
		}
		ExitApp();
	}

	protected void CloseOpenCursors( )
	{
   }

	public override void initialize( )
	{
		A414HLTLId = "";
		A415HLTLDesc = "";
		A416HLFch = DateTime.MinValue;
		A417HLDesc = "";
		A419HLPendient = "";
		A1203HLFecPago = DateTime.MinValue;
		A1223HLFchRE = DateTime.MinValue;
		scmdbuf = "";
		P000W2_A419HLPendient = new string[] {""} ;
		P000W2_A414HLTLId = new string[] {""} ;
		P000W2_A415HLTLDesc = new string[] {""} ;
		P000W2_n415HLTLDesc = new bool[] {false} ;
		P000W2_A416HLFch = new DateTime[] {DateTime.MinValue} ;
		P000W2_A417HLDesc = new string[] {""} ;
		P000W2_A418HLCoti = new decimal[1] ;
		P000W2_A1203HLFecPago = new DateTime[] {DateTime.MinValue} ;
		P000W2_A1223HLFchRE = new DateTime[] {DateTime.MinValue} ;
		P000W2_A413HLCorLiq = new int[1] ;
		// The order of this array must match the buf indexes in getResults: buf[0] is HLPendient
		// and buf[9] is HLCorLiq.
		pr_default = new DataStoreProvider(context, new GeneXus.Programs.pleeultliq__default(),
			new Object[][] {
				new Object[] {
				P000W2_A419HLPendient, P000W2_A414HLTLId, P000W2_A415HLTLDesc, P000W2_n415HLTLDesc, P000W2_A416HLFch, P000W2_A417HLDesc, P000W2_A418HLCoti, P000W2_A1203HLFecPago, P000W2_A1223HLFchRE, P000W2_A413HLCorLiq
				}
			}
		);
		context.Gx_err = 0;
		AV9HLTLId = "";
		AV10HLTLDesc = "";
		AV11HLFch = DateTime.MinValue;
		AV12HLDesc = "";
		AV15HLPendiente = "";
		AV17HLFecPago = DateTime.MinValue;
		AV18HLFchRE = DateTime.MinValue;
	}

	private int AV14HLCorLiq ;
	private int A413HLCorLiq ;
	private decimal AV13HLCoti ;
	private decimal A418HLCoti ;
	private string AV16Estado ;
	private string AV9HLTLId ;
	private string AV10HLTLDesc ;
	private string AV12HLDesc ;
	private string AV15HLPendiente ;
	private string A414HLTLId ;
	private string A415HLTLDesc ;
	private string A417HLDesc ;
	private string A419HLPendient ;
	private string scmdbuf ;
	private DateTime AV11HLFch ;
	private DateTime AV17HLFecPago ;
	private DateTime AV18HLFchRE ;
	private DateTime A416HLFch ;
	private DateTime A1203HLFecPago ;
	private DateTime A1223HLFchRE ;
	private bool n415HLTLDesc ;
	private GeneXus.Data.IGxDataStore dsTELLAVIO_MASTER ;
	private GeneXus.Data.IGxDataStore dsMaster ;
	private GeneXus.Data.IGxDataStore dsDefault ;
	private IDataStoreProvider pr_default ;
	private string[] P000W2_A419HLPendient ;
	private string[] P000W2_A414HLTLId ;
	private string[] P000W2_A415HLTLDesc ;
	private bool[] P000W2_n415HLTLDesc ;
	private DateTime[] P000W2_A416HLFch ;
	private string[] P000W2_A417HLDesc ;
	private decimal[] P000W2_A418HLCoti ;
	private DateTime[] P000W2_A1203HLFecPago ;
	private DateTime[] P000W2_A1223HLFchRE ;
	private int[] P000W2_A413HLCorLiq ;
	private int aP1_HLCorLiq;
	private string aP2_HLTLId;
	private string aP3_HLTLDesc;
	private DateTime aP4_HLFch;
	private string aP5_HLDesc;
	private decimal aP6_HLCoti;
	private string aP7_HLPendiente;
	private DateTime aP8_HLFecPago;
	private DateTime aP9_HLFchRE;
}

/// <summary>
/// Describes cursor P000W2 to the data layer: its definition, how a result row is read into the
/// buffers, and how its SQL is built from Estado.
/// </summary>
public class pleeultliq__default : DataStoreHelperBase, IDataStoreHelper
{
	public ICursor[] getCursors( )
	{
		cursorDefinitions();
		return new Cursor[] {
		  new ForEachCursor(def[0])
		 };
	}

	/// <summary>
	/// Static and filled only while null, so the definition is built on the first getCursors call
	/// and reused by every instance after that.
	/// </summary>
	private static CursorDef[] def;
	private void cursorDefinitions( )
	{
		if ( def == null )
		 {
			 def = new CursorDef[] {
				 new CursorDef("P000W2", "scmdbuf", false, GxErrorMask.GX_NOMASK | GxErrorMask.GX_MASKLOOPLOCK, false, this,new Object[] {} ,1, GxCacheFrequency.OFF ,false,true )
			};
			}
	 }

	public void getResults( int cursor ,
                            IFieldGetter rslt ,
                            Object[] buf )
	{
		switch ( cursor )
		{
				// Columns 1 and 2 are read with length 1 and column 3 with length 20. wasNull(3)
				// then fills the null flag for HLTLDesc.
				case 0 :
				   ((string[]) buf[0])[0] = rslt.getString(1, 1);
				   ((string[]) buf[1])[0] = rslt.getString(2, 1);
				   ((string[]) buf[2])[0] = rslt.getString(3, 20);
				   ((bool[]) buf[3])[0] = rslt.wasNull(3);
				   ((DateTime[]) buf[4])[0] = rslt.getGXDate(4);
				   ((string[]) buf[5])[0] = rslt.getString(5, 40);
				   ((decimal[]) buf[6])[0] = rslt.getDecimal(6);
				   ((DateTime[]) buf[7])[0] = rslt.getGXDate(7);
				   ((DateTime[]) buf[8])[0] = rslt.getGXDate(8);
				   ((int[]) buf[9])[0] = rslt.getInt(9);
				   break;
		}
	}

	/// <summary>
	/// Builds the SELECT text from AV16Estado alone; the other two arguments do not appear in it.
	/// </summary>
	protected Object[] conditional_P000W2(IGxContext context, string AV16Estado, string A414HLTLId, string A419HLPendient )
	{
		Object[] GXv_Object1 ;
		System.Text.StringBuilder sWhereString = new System.Text.StringBuilder();
		string scmdbuf;
		scmdbuf = "SELECT TOP 1 T1.[HLPendient], T1.[HLTLId] AS HLTLId, T2.[TLDesc] AS HLTLDesc, T1.[HLFch], T1.[HLDesc], T1.[HLCoti], T1.[HLFecPago], T1.[HLFchRE], T1.[HLCorLiq]" +
			" FROM ([HisLiq] T1 WITH (NOLOCK) INNER JOIN [TipLiqui] T2 WITH (NOLOCK) ON T2.[TLId] = T1.[HLTLId])" ;
		// Empty Estado excludes type '@'. "P" and "C" also require HLPendient 'S' or 'N'. "@"
		// keeps only type '@', and "TP" keeps any pending row. Any other value adds no condition,
		// so the newest row overall is read.
		if ( StringUtil.StrCmp(AV16Estado, "") == 0 )
		{
			AddWhere(sWhereString, "(T1.[HLTLId] <> '@')");
		}
		// For Estado "P", the text becomes the SELECT and FROM above, plus the pending non-'@'
		// condition added here, plus ORDER BY T1.[HLCorLiq] DESC.
		if ( StringUtil.StrCmp(AV16Estado, "P") == 0 )
		{
			AddWhere(sWhereString, "(T1.[HLTLId] <> '@' and T1.[HLPendient] = 'S')");
		}
		if ( StringUtil.StrCmp(AV16Estado, "C") == 0 )
		{
			AddWhere(sWhereString, "(T1.[HLTLId] <> '@' and T1.[HLPendient] = 'N')");
		}
		if ( StringUtil.StrCmp(AV16Estado, "@") == 0 )
		{
			AddWhere(sWhereString, "(T1.[HLTLId] = '@')");
		}
		if ( StringUtil.StrCmp(AV16Estado, "TP") == 0 )
		{
			AddWhere(sWhereString, "(T1.[HLPendient] = 'S')");
		}
		scmdbuf = scmdbuf + sWhereString;
		// Descending HLCorLiq combined with TOP 1 picks the row with the largest HLCorLiq among
		// those matching.
		scmdbuf = scmdbuf + " ORDER BY T1.[HLCorLiq] DESC";
		// Only index 0, the SQL text, is filled; index 1 stays null.
		GXv_Object1 = new Object[2] ;
		GXv_Object1[0] = scmdbuf;
		return GXv_Object1 ;
	}

	public override Object [] getDynamicStatement( int cursor ,
	                                               IGxContext context ,
	                                               Object [] dynConstraints )
	{
		switch ( cursor )
		{
			case 0 :
				// The constraints are cast in the same order dynParam passed them in
				// executePrivate.
				return conditional_P000W2(context, (string)dynConstraints[0] , (string)dynConstraints[1] , (string)dynConstraints[2] );
		}
		// Any cursor other than 0 falls back to the base implementation.
		return base.getDynamicStatement(cursor, context, dynConstraints);
	}

}
}
