/*
 * Carries four connection strings, each starting empty, and fills them from XML text in FromXml.
 * Malformed XML returns false and leaves the fields as they were; otherwise each field takes its
 * child's text from the PlanCapacitacion namespace.
 */
using System;
using System.Xml;
using System.Xml.Linq;
using GeneXus.Application;
namespace GeneXus.Programs
{
	public class SdtSDT_Datos_Conexion
	{
		protected IGxContext context;
		public SdtSDT_Datos_Conexion( IGxContext context )
		{
			this.context = context;
			gxTpr_Servidor = "";
			gxTpr_Basedatos = "";
			gxTpr_Usuario = "";
			gxTpr_Password = "";
		}

		public string gxTpr_Servidor { get; set; }
		public string gxTpr_Basedatos { get; set; }
		public string gxTpr_Usuario { get; set; }
		public string gxTpr_Password { get; set; }

		public bool FromXml( string s, object messages, string sName, string sNameSpace )
		{
			XNamespace ns = "PlanCapacitacion";
			XElement sdt;
			try
			{
				sdt = XElement.Parse(s);
			}
			catch ( XmlException )
			{
				return false;
			}
			// A missing child casts to null and becomes "", so a child written without the
			// namespace leaves its field empty.
			gxTpr_Servidor = (string)sdt.Element(ns + "Servidor") ?? "";
			gxTpr_Basedatos = (string)sdt.Element(ns + "BaseDatos") ?? "";
			gxTpr_Usuario = (string)sdt.Element(ns + "Usuario") ?? "";
			gxTpr_Password = (string)sdt.Element(ns + "Password") ?? "";
			return true;
		}
	}
}
