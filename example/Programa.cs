// Does the calling terminal program's part: makes the connection, the conector, the company, the
// article and the warehouse, and opens the picking replenishment dialog.
using System;
using System.Configuration;
using System.Windows.Forms;
using Dalrazo.Datos;
using Dalrazo.Datos.Entidades;
using Dalrazo.Sga.ReaprovisionamientoPicking;
using Npgsql;

static class Programa
{
  [STAThread]
  static int Main(string[] p_argumentos)
  {
    if (p_argumentos.Length < 3)
    {
      Console.Error.WriteLine("Uso: Ejemplo.exe GRUPO EMPRESA ALMACEN [ARTICULO]");
      return 2;
    }
    using (NpgsqlConnection v_conexion = new NpgsqlConnection(ConfigurationManager.ConnectionStrings["Sga"].ConnectionString))
    {
      IConector v_conector = new Conector(v_conexion);
      Grupo v_grupo = new Grupo(p_argumentos[0]);
      Articulo v_articulo = p_argumentos.Length > 3 ? v_conector.Ejecutar(c => UtilidadesArticulo.ObtenerArticulo(c, v_grupo, p_argumentos[3])) : null;
      Console.WriteLine(FormularioReaprovisionamiento.Abrir("Reaprovisionamiento", null, v_conector, new Empresa(v_grupo, p_argumentos[1]), v_articulo, new Almacen(p_argumentos[2])));
    }
    return 0;
  }
}
