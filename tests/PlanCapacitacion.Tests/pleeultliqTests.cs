/*
 * Runs pleeultliq against a throwaway SQLite database built from schema.sql and fixed rows. The
 * tests check which HisLiq row each state selects, the outputs when no row exists, and
 * executeUdp's return of HLFchRE.
 */
using System;
using System.IO;
using GeneXus.Programs;
using Microsoft.Data.Sqlite;
using Xunit;

public class pleeultliqTests
{
	// Newest of each kind: pending 1, '@' pending 2, closed 3, '@' closed 4.
	const string Rows = "INSERT INTO TipLiqui VALUES ('M', 'Mensual'), ('A', 'Aguinaldo'), ('@', NULL);"
		+ "INSERT INTO HisLiq VALUES (1, 'A', 'S', '2026-01-31', '2026-02-05', '2026-02-10', 'Aguinaldo', 1.5),"
		+ "(2, '@', 'S', '2026-02-15', '2026-02-20', '2026-02-25', 'Especial', 2),"
		+ "(3, 'M', 'N', '2026-02-28', '2026-03-05', '2026-03-10', 'Febrero', 3.125),"
		+ "(4, '@', 'N', '2026-03-15', '2026-03-20', '2026-03-25', 'Especial', 4);";

	static void Database( string rows )
	{
		string path = Path.Combine(Directory.CreateTempSubdirectory().FullName, "liq.db");
		using ( SqliteConnection connection = new SqliteConnection("Data Source=" + path) )
		{
			connection.Open();
			SqliteCommand command = connection.CreateCommand();
			command.CommandText = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "schema.sql")) + rows;
			command.ExecuteNonQuery();
		}
		// GxContext.GetDataStore builds this name for the data store named Default, and
		// LoadDataStores copies it from the environment, so each call points the data store at the
		// new file.
		Environment.SetEnvironmentVariable("GX_CONNECTION_DEFAULT_DATASOURCE", path);
	}

	/// <summary>
	/// An empty state and C expect the newest closed row, P the newest pending one, TP the newest
	/// '@' pending row, and @ or X the newest '@' closed row. '@' rows expect an empty TLDesc,
	/// because their type's description is NULL.
	/// </summary>
	[Theory]
	[InlineData("", 3, "Mensual")]
	[InlineData("P", 1, "Aguinaldo")]
	[InlineData("C", 3, "Mensual")]
	[InlineData("@", 4, "")]
	[InlineData("TP", 2, "")]
	[InlineData("X", 4, "")]
	public void PicksTheLastLiquidationOfTheState( string estado, int corLiq, string tlDesc )
	{
		Database(Rows);
		new pleeultliq().execute(estado, out int aCorLiq, out _, out string aTLDesc, out _, out _, out _, out _, out _, out _);
		Assert.Equal(corLiq, aCorLiq);
		Assert.Equal(tlDesc, aTLDesc);
	}

	[Fact]
	public void ReturnsNothingWhenNoRowMatches( )
	{
		Database("");
		new pleeultliq().execute("P", out int corLiq, out string tlId, out string tlDesc, out DateTime fch, out _, out _, out _, out _, out DateTime fchRE);
		Assert.Equal((0, "", "", DateTime.MinValue, DateTime.MinValue), (corLiq, tlId, tlDesc, fch, fchRE));
	}

	[Fact]
	public void ExecuteUdpReturnsTheHLFchREOfTheRowPicked( )
	{
		Database(Rows);
		// State C picks row 3, so its inserted values come back: 2026-03-10 as the return value,
		// and the other columns through the outs in insert order.
		DateTime fchRE = new pleeultliq().executeUdp("C", out int corLiq, out string tlId, out _, out DateTime fch, out string desc, out decimal coti, out string pendiente, out DateTime fecPago);
		Assert.Equal(new DateTime(2026, 3, 10), fchRE);
		Assert.Equal((3, "M", new DateTime(2026, 2, 28), "Febrero", 3.125m, "N", new DateTime(2026, 3, 5)), (corLiq, tlId, fch, desc, coti, pendiente, fecPago));
	}
}
