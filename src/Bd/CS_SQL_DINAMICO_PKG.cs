/*
 * Calls the database function CS_SQL_DINAMICO_PKG.CUMPLE_COND_COLUMN with a condition and a value,
 * inside the caller's transaction, and returns its VARCHAR2 result. The delegate signature
 * declares the name and the parameter sizes. Funcion.Crear is given the transaction's connection
 * and no name. Any failure, whether in building the call or in running it, reaches the caller as a
 * DalrazoException.
 */
using System;
using System.Data;
using Dalrazo.Datos40;

namespace Dalrazo.Sga.ReaprovisionamientoPicking.Bd
{
    public static class Cs_sql_dinamico_pkg
    {
        #region Firmas

		[Nombre("CS_SQL_DINAMICO_PKG.CUMPLE_COND_COLUMN")]
		[return: VARCHAR2(4000)]
		public delegate string __CUMPLE_COND_COLUMN ( IDbTransaction p_transaccion, [VARCHAR2( 4000 )] string p_condicion, [VARCHAR2( 4000 )] string p_valor );
		
        #endregion

        #region Métodos

		/// <summary>
		/// CS_SQL_DINAMICO_PKG.CUMPLE_COND_COLUMN
		/// </summary>
		public static string CUMPLE_COND_COLUMN ( IDbTransaction p_transaccion, string p_condicion, string p_valor )
		{
		    // - Recuperamos la conexión.
		    IDbConnection conexion = p_transaccion.Connection;

			// - Creamos la función.
			__CUMPLE_COND_COLUMN funcion;
			try
			{
				funcion = Funcion.Crear<__CUMPLE_COND_COLUMN> ( conexion, null );
			}
			catch (Exception excepcion)
			{
				// Only the message is kept, not the original exception. The function's name is
				// kept so the caller can tell which database call failed.
				throw new DalrazoException ( excepcion.Message, "CS_SQL_DINAMICO_PKG.CUMPLE_COND_COLUMN" );
			}

			// - Invocamos la función del Sga.
			string resultado;
			try
			{
				resultado = funcion (
					p_transaccion,
					p_condicion,
					p_valor );
			}
			catch (Exception excepcion)
			{
				throw new DalrazoException (excepcion.Message, "CS_SQL_DINAMICO_PKG.CUMPLE_COND_COLUMN");
			}

			// - Retornamos el resultado.
			return ( resultado );
		}

        #endregion
    }

}
