/*
 * Calls the database function GGMENVIO_PKG.DESCRIP inside the caller's open transaction and
 * returns its text result. DESCRIP builds a callable from the delegate signature on the
 * transaction's connection, then invokes it. A failure in either step is rethrown as
 * DalrazoException, tagged with the function name.
 */
using System;
using System.Data;
using Dalrazo.Datos40;

namespace Dalrazo.Sga.ReaprovisionamientoPicking.Bd
{
    public static class Ggmenvio_pkg
    {
        #region Firmas

		/// <summary>
		/// The attributes tie this delegate to the database function's name and declare the sizes
		/// of the return value and of the code parameter.
		/// </summary>
		[Nombre("GGMENVIO_PKG.DESCRIP")]
		[return: VARCHAR2(4000)]
		public delegate string __DESCRIP ( IDbTransaction p_transaccion, [VARCHAR2(    4    )] string p_ggmenvio_cod );
		
        #endregion

        #region Métodos

		/// <summary>
		/// GGMENVIO_PKG.DESCRIP
		/// </summary>
		public static string DESCRIP ( IDbTransaction p_transaccion, string p_ggmenvio_cod )
		{
		    // - Recuperamos la conexión.
		    IDbConnection conexion = p_transaccion.Connection;

			// - Creamos la función.
			__DESCRIP funcion;
			try
			{
				funcion = Funcion.Crear<__DESCRIP> ( conexion, null );
			}
			catch (Exception excepcion)
			{
				throw new DalrazoException ( excepcion.Message, "GGMENVIO_PKG.DESCRIP" );
			}

			// - Invocamos la función del Sga.
			string resultado;
			try
			{
				resultado = funcion (
					p_transaccion,
					p_ggmenvio_cod );
			}
			catch (Exception excepcion)
			{
				throw new DalrazoException (excepcion.Message, "GGMENVIO_PKG.DESCRIP");
			}

			// - Retornamos el resultado.
			return ( resultado );
		}

        #endregion
    }

}
