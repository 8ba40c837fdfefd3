// Stand-in for the Dalrazo framework, namespace Dalrazo.Sga.CambioUbicacion: boxes and locations.
namespace Dalrazo.Sga.CambioUbicacion
{
  public class Caja
  {
    public Caja(string p_codigo, string p_articulo, string p_tipo_pale, string p_almacen, string p_ubicacion, string p_lote, decimal? p_cantidad1, decimal? p_cantidad2)
    {
      Codigo = p_codigo;
      Articulo = p_articulo;
    }

    public string Codigo { get; private set; }
    public string Articulo { get; private set; }
  }

  public class Ubicacion
  {
    Ubicacion(string p_codigo) { Codigo = p_codigo; }

    public static Ubicacion Crear(string p_codigo) { return new Ubicacion(p_codigo); }

    public string Codigo { get; private set; }
  }
}
