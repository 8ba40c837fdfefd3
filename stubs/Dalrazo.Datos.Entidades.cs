// Stand-in for the Dalrazo framework, namespace Dalrazo.Datos.Entidades: the group, company,
// article and warehouse, and the reads of articles and company parameters.
using System;
using System.Data;

namespace Dalrazo.Datos.Entidades
{
  public class Grupo
  {
    public Grupo(string p_codigo) { Codigo = p_codigo; }
    public string Codigo { get; private set; }
  }

  public interface IEmpresa
  {
    Grupo Grupo { get; }
    string Codigo { get; }
  }

  public class Empresa : IEmpresa
  {
    public Empresa(Grupo p_grupo, string p_codigo) { Grupo = p_grupo; Codigo = p_codigo; }
    public Grupo Grupo { get; private set; }
    public string Codigo { get; private set; }
  }

  public class Articulo
  {
    public Articulo(string p_codigo, string p_descripcion) { Codigo = p_codigo; Descripcion = p_descripcion; }
    public string Codigo { get; private set; }
    public string Descripcion { get; private set; }
  }

  public class Almacen
  {
    public Almacen(string p_codigo) { Codigo = p_codigo; }
    public string Codigo { get; private set; }
  }

  public class ParametroDalrazo
  {
    public ParametroDalrazo(string p_valor) { Valor = p_valor; }
    public string Valor { get; private set; }
  }

  public static class UtilidadesArticulo
  {
    /// <summary>The article of the group; an unknown code raises an error that names it.</summary>
    public static Articulo ObtenerArticulo(Contexto p_contexto, Grupo p_grupo, string p_codigo)
    {
      return new Articulo(p_codigo, p_contexto.Funcion<Func<IDbTransaction, string, string, string>>("DALRAZO.ARTICULO_DESCRIP")(p_contexto.Transaccion, p_grupo.Codigo, p_codigo));
    }
  }

  public static class UtilidadesParametroDalrazo
  {
    /// <summary>The company's parameter, or the default value when it has none.</summary>
    public static ParametroDalrazo ObtenerParametroDalrazo(Contexto p_contexto, string p_nombre, IEmpresa p_empresa, string p_valor_por_defecto = null)
    {
      string v_valor = p_contexto.Funcion<Func<IDbTransaction, string, string, string, string>>("DALRAZO.PARAMETRO")(p_contexto.Transaccion, p_empresa.Grupo.Codigo, p_empresa.Codigo, p_nombre);
      return new ParametroDalrazo(v_valor ?? p_valor_por_defecto);
    }
  }
}
