/*
 * Checks that get_sdt_datos_conexion returns, field by field, the connection kept as XML under the
 * session key datos_conexion, and that an instance made without a context returns four empty
 * strings.
 */
using GeneXus.Application;
using GeneXus.Programs;
using Xunit;

public class get_sdt_datos_conexionTests
{
	static string[] Values( SdtSDT_Datos_Conexion sdt )
	{
		return new[] { sdt.gxTpr_Servidor, sdt.gxTpr_Basedatos, sdt.gxTpr_Usuario, sdt.gxTpr_Password };
	}

	[Fact]
	public void ReturnsTheConnectionKeptInTheSession( )
	{
		IGxContext context = new GxContext();
		context.GetSession().Set("datos_conexion", "<SDT_Datos_Conexion xmlns=\"PlanCapacitacion\"><Servidor>srv1</Servidor><BaseDatos>Plan</BaseDatos><Usuario>ana</Usuario><Password>x1</Password></SDT_Datos_Conexion>");
		Assert.Equal(new[] { "srv1", "Plan", "ana", "x1" }, Values(new get_sdt_datos_conexion(context).executeUdp()));
		Assert.Equal(new[] { "", "", "", "" }, Values(new get_sdt_datos_conexion().executeUdp()));
	}
}
