// Stands in for the GeneXus runtime's utilities (GeneXus.Utils), written from what src/ calls.
using System;
namespace GeneXus.Utils
{
	public static class GXUtil
	{
		public static void SaveToEventLog( string source, Exception e )
		{
			Console.Error.WriteLine(source + ": " + e);
		}
	}

	public static class StringUtil
	{
		// As GeneXus compares Character values: ordinal, trailing blanks not counting.
		public static int StrCmp( string a, string b )
		{
			return string.CompareOrdinal(a.TrimEnd(' '), b.TrimEnd(' '));
		}
	}
}
