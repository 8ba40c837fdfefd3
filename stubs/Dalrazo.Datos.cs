// Stand-in for the Dalrazo framework, namespace Dalrazo.Datos: the conector and its context, the
// calls of the warehouse package RF_SGA_PKG and the unit converters.
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Dalrazo.Datos.Entidades;
using Dalrazo.Datos40;

namespace Dalrazo.Datos
{
  public interface IConector
  {
    IDbConnection Conexion { get; }
    T Ejecutar<T>(Func<Contexto, T> p_cuerpo);
    void Ejecutar(Action<Contexto> p_cuerpo);
  }

  /// <summary>Runs each body in one transaction of its connection.</summary>
  public class Conector : IConector
  {
    public Conector(IDbConnection p_conexion) { Conexion = p_conexion; }

    public IDbConnection Conexion { get; private set; }

    public T Ejecutar<T>(Func<Contexto, T> p_cuerpo)
    {
      return UtilidadesBd.Ejecutar(Conexion, v_transaccion => p_cuerpo(new Contexto(v_transaccion)));
    }

    public void Ejecutar(Action<Contexto> p_cuerpo)
    {
      Ejecutar(v_contexto => { p_cuerpo(v_contexto); return true; });
    }
  }

  public static class UtilidadesBd
  {
    /// <summary>Runs the body in one transaction, opening the connection if it is closed.</summary>
    public static T Ejecutar<T>(IDbConnection p_conexion, Func<IDbTransaction, T> p_cuerpo)
    {
      if (p_conexion.State == ConnectionState.Closed) p_conexion.Open();
      using (IDbTransaction v_transaccion = p_conexion.BeginTransaction())
      {
        try
        {
          T v_resultado = p_cuerpo(v_transaccion);
          v_transaccion.Commit();
          return v_resultado;
        }
        catch
        {
          v_transaccion.Rollback();
          throw;
        }
      }
    }
  }

  public class Contexto
  {
    public Contexto(IDbTransaction p_transaccion)
    {
      Transaccion = p_transaccion;
      Rf_sga_pkg = new Rf_sga_pkg(p_transaccion);
    }

    public IDbTransaction Transaccion { get; private set; }
    public Rf_sga_pkg Rf_sga_pkg { get; private set; }

    internal T Funcion<T>(string p_nombre) where T : class
    {
      return Datos40.Funcion.Crear<T>(Transaccion.Connection, p_nombre);
    }
  }

  /// <summary>
  /// RF_SGA_PKG in the context's transaction. Arguments that the database function has no use for
  /// are accepted and not passed on.
  /// </summary>
  public class Rf_sga_pkg
  {
    public Rf_sga_pkg(IDbTransaction p_transaccion) { Transaccion = p_transaccion; }

    internal IDbTransaction Transaccion { get; private set; }

    internal T Funcion<T>(string p_nombre) where T : class
    {
      return Datos40.Funcion.Crear<T>(Transaccion.Connection, "RF_SGA_PKG." + p_nombre);
    }

    public string EXISTE_CAJA_ACTIVA_SN(string p_grupo, string p_caja)
    {
      return Funcion<Func<IDbTransaction, string, string, string>>("EXISTE_CAJA_ACTIVA_SN")(Transaccion, p_grupo, p_caja);
    }

    public string DIME_ESTA_EN_EXPEDICION_SN(string p_grupo, string p_empresa, string p_caja)
    {
      return Funcion<Func<IDbTransaction, string, string, string>>("DIME_ESTA_EN_EXPEDICION_SN")(Transaccion, p_grupo, p_caja);
    }

    public DateTime? DAME_GALOTES_MIN_F_CADUCIDAD(string p_grupo, string p_empresa, string p_gaart_cod, string p_tipo, object p_sin_uso5, object p_sin_uso6,
      string p_tratar, string p_gaclatip_cod, string p_def_gaclatip, string p_dias_def)
    {
      return Funcion<Func<IDbTransaction, string, string, DateTime?>>("DAME_GALOTES_MIN_F_CADUCIDAD")(Transaccion, p_tratar, p_dias_def);
    }

    public string GAUBIC_PROPONER(string p_grupo, string p_caja, object p_sin_uso3, string p_almacen, string p_zona)
    {
      return Funcion<Func<IDbTransaction, string, string, string, string>>("GAUBIC_PROPONER")(Transaccion, p_grupo, p_almacen, p_zona);
    }

    public void GRABAR_MOVI_TRASP(string p_grupo, string p_caja, object p_sin_uso3, string p_empresa, object p_sin_uso5, object p_sin_uso6, object p_sin_uso7,
      string p_ubicacion_destino, object p_sin_uso9, object p_sin_uso10, out string p_peticion, out string p_mensaje_info)
    {
      DataRow v_fila = Funcion<Func<IDbTransaction, string, string, string, DataTable>>("GRABAR_MOVI_TRASP")(Transaccion, p_grupo, p_caja, p_ubicacion_destino).Rows[0];
      p_peticion = Convert.ToString(v_fila["P_PETICION"]);
      p_mensaje_info = v_fila["P_MENSAJE_INFO"] as string;
    }
  }

  /// <summary>The rows of RF_SGA_PKG's functions that return rows.</summary>
  public static class UtilidadesRf_sga_pkg
  {
    public class DatosExtraccion
    {
      public string GAUBIC_COD;
      public string GACAJA_COD;
    }

    public class DatosCaja
    {
      public string COD, GAART_COD, GVPALLETIP_COD, GAALMNOM_ACT, GAUBIC_ACT, LOTE;
      public decimal? CANTIDAD1, CANTIDAD2;
    }

    /// <summary>The article's boxes that may be taken out of the warehouse, in extraction order.</summary>
    public static IEnumerable<DatosExtraccion> DAME_DATOS_EXTRACCION_PRIOR_C(Rf_sga_pkg p_paquete, IConversorUnidadesArticulo p_conversor,
      string p_grupo, string p_gaart_cod, string p_almacen, object p_sin_uso4, object p_sin_uso5, object p_sin_uso6, object p_sin_uso7,
      string p_empresa, string p_tipo, int? p_ggclipr_cod, DateTime? p_f_ped, DateTime? p_galotes_min_f_cad,
      object p_sin_uso14, object p_sin_uso15, object p_sin_uso16, object p_sin_uso17, object p_sin_uso18, object p_sin_uso19, string p_tratar)
    {
      return p_paquete.Funcion<Func<IDbTransaction, string, string, string, DateTime?, DataTable>>("DAME_DATOS_EXTRACCION_PRIOR_C")(
        p_paquete.Transaccion, p_grupo, p_gaart_cod, p_almacen, p_galotes_min_f_cad).Rows.Cast<DataRow>()
        .Select(f => new DatosExtraccion { GAUBIC_COD = f["GAUBIC_COD"] as string, GACAJA_COD = f["GACAJA_COD"] as string }).ToList();
    }

    /// <summary>The box's row, its quantities in the converter's unit.</summary>
    public static IEnumerable<DatosCaja> DATOS_CAJA(Rf_sga_pkg p_paquete, IConversorUnidades p_conversor, string p_grupo, string p_caja)
    {
      return p_paquete.Funcion<Func<IDbTransaction, string, string, DataTable>>("DATOS_CAJA")(p_paquete.Transaccion, p_grupo, p_caja).Rows.Cast<DataRow>()
        .Select(f => new DatosCaja
        {
          COD = f["COD"] as string, GAART_COD = f["GAART_COD"] as string, GVPALLETIP_COD = f["GVPALLETIP_COD"] as string,
          GAALMNOM_ACT = f["GAALMNOM_ACT"] as string, GAUBIC_ACT = f["GAUBIC_ACT"] as string, LOTE = f["LOTE"] as string,
          CANTIDAD1 = p_conversor.Convertir(f["CANTIDAD1"] as decimal?), CANTIDAD2 = p_conversor.Convertir(f["CANTIDAD2"] as decimal?)
        }).ToList();
    }
  }

  public enum TipoUnidadArticulo { Unidad1 }

  public interface IConversorUnidades
  {
    /// <summary>A quantity kept by the database (in UNI1) in the visual unit.</summary>
    decimal? Convertir(decimal? p_cantidad);
  }

  public interface IConversorUnidadesArticulo : IConversorUnidades { }

  public static class UtilidadesContexto
  {
    public static IConversorUnidades ObtenerConversor(Contexto p_contexto, Grupo p_grupo, string p_unidad_visual)
    {
      return new ConversorUnidades(p_unidad_visual);
    }

    public static IConversorUnidadesArticulo ObtenerConversor(Contexto p_contexto, Grupo p_grupo, string p_gaart_cod, TipoUnidadArticulo p_tipo, string p_unidad_visual)
    {
      return new ConversorUnidades(p_unidad_visual);
    }

    /// <summary>The stand-in has no conversion factors: it converts UNI1 into UNI1 and no further.</summary>
    class ConversorUnidades : IConversorUnidadesArticulo
    {
      readonly string unidad;

      public ConversorUnidades(string p_unidad) { unidad = p_unidad; }

      public decimal? Convertir(decimal? p_cantidad)
      {
        if (unidad != "UNI1") throw new NotSupportedException("No hay factor de conversión de UNI1 a " + unidad + ".");
        return p_cantidad;
      }
    }
  }
}
