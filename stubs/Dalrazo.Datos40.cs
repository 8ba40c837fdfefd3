// Stand-in for the Dalrazo framework, namespace Dalrazo.Datos40: typed calls of database package
// functions. Funcion is the one place that builds and runs database calls.
using System;
using System.Data;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace Dalrazo.Datos40
{
  /// <summary>The database function that a delegate signature stands for.</summary>
  [AttributeUsage(AttributeTargets.Delegate)]
  public class NombreAttribute : Attribute
  {
    public NombreAttribute(string p_nombre) { Nombre = p_nombre; }
    public string Nombre { get; private set; }
  }

  /// <summary>The declared size of a VARCHAR2 parameter or return value.</summary>
  [AttributeUsage(AttributeTargets.Parameter | AttributeTargets.ReturnValue)]
  public class VARCHAR2Attribute : Attribute
  {
    public VARCHAR2Attribute(int p_longitud) { Longitud = p_longitud; }
    public int Longitud { get; private set; }
  }

  public class DalrazoException : Exception
  {
    public DalrazoException(string p_mensaje, string p_funcion) : base(p_mensaje) { Funcion = p_funcion; }
    public string Funcion { get; private set; }
  }

  public static class Funcion
  {
    /// <summary>
    /// Builds a callable from the delegate's signature: its first argument is the transaction the
    /// call runs in, the others are bound as parameters of SELECT NAME(...). A DataTable return
    /// reads the rows that the function returns; any other, its single value (NULL as null).
    /// </summary>
    public static T Crear<T>(IDbConnection p_conexion, string p_nombre) where T : class
    {
      MethodInfo v_firma = typeof(T).GetMethod("Invoke");
      string v_nombre = p_nombre ?? typeof(T).GetCustomAttribute<NombreAttribute>().Nombre;
      ParameterExpression[] v_parametros = v_firma.GetParameters().Select(p => Expression.Parameter(p.ParameterType, p.Name)).ToArray();
      Expression v_llamada = Expression.Call(
        typeof(Funcion).GetMethod(nameof(Ejecutar), BindingFlags.NonPublic | BindingFlags.Static),
        Expression.Constant(p_conexion), Expression.Constant(v_nombre), Expression.Constant(v_firma.ReturnType == typeof(DataTable)),
        Expression.NewArrayInit(typeof(object), v_parametros.Select(p => Expression.Convert(p, typeof(object)))));
      return Expression.Lambda<T>(Expression.Convert(v_llamada, v_firma.ReturnType), v_parametros).Compile();
    }

    static object Ejecutar(IDbConnection p_conexion, string p_nombre, bool p_filas, object[] p_argumentos)
    {
      using (IDbCommand v_comando = p_conexion.CreateCommand())
      {
        v_comando.Transaction = (IDbTransaction)p_argumentos[0];
        for (int i = 1; i < p_argumentos.Length; i++)
        {
          IDbDataParameter v_parametro = v_comando.CreateParameter();
          v_parametro.ParameterName = "p" + i;
          v_parametro.Value = p_argumentos[i] ?? DBNull.Value;
          v_comando.Parameters.Add(v_parametro);
        }
        v_comando.CommandText = (p_filas ? "SELECT * FROM " : "SELECT ") + p_nombre
          + "(" + string.Join(", ", Enumerable.Range(1, p_argumentos.Length - 1).Select(i => "@p" + i)) + ")";
        if (!p_filas)
        {
          object v_resultado = v_comando.ExecuteScalar();
          return v_resultado is DBNull ? null : v_resultado;
        }
        DataTable v_tabla = new DataTable();
        using (IDataReader v_lector = v_comando.ExecuteReader()) v_tabla.Load(v_lector);
        return v_tabla;
      }
    }
  }
}
