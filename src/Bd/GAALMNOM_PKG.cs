/*
 * Calls the database function GAALMNOM_PKG.DAME_SGA_COND_GAUBIC_PICKING for a group code and a
 * warehouse code, inside the caller's transaction, and returns its VARCHAR2 result. The delegate
 * signature declares the function's name and sizes of 2 and 4 characters for the two codes.
 * Funcion.Crear is given the transaction's connection and no name. A failure in building the call
 * or in running it is rethrown as a DalrazoException.
 */
using System;
using System.Data;
using Dalrazo.Datos40;

namespace Dalrazo.Sga.ReaprovisionamientoPicking.Bd
{
    public static class Gaalmnom_pkg
    {
        #region Firmas

		[Nombre("GAALMNOM_PKG.DAME_SGA_COND_GAUBIC_PICKING")]
		[return: VARCHAR2(4000)]
		public delegate string __DAME_SGA_COND_GAUBIC_PICKING ( IDbTransaction p_transaccion, [VARCHAR2(    2    )] string p_grupo, [VARCHAR2(    4    )] string p_gaalmnom_cod );
		
        #endregion

        #region Métodos

		/// <summary>
		/// GAALMNOM_PKG.DAME_SGA_COND_GAUBIC_PICKING
		/// </summary>
		public static string DAME_SGA_COND_GAUBIC_PICKING ( IDbTransaction p_transaccion, string p_grupo, string p_gaalmnom_cod )
		{
		    // - Recuperamos la conexión.
		    IDbConnection conexion = p_transaccion.Connection;

			// - Creamos la función.
			__DAME_SGA_COND_GAUBIC_PICKING funcion;
			try
			{
				funcion = Funcion.Crear<__DAME_SGA_COND_GAUBIC_PICKING> ( conexion, null );
			}
			catch (Exception excepcion)
			{
				// Only the message survives, together with the function's name. The name shows
				// which of the package calls failed.
				throw new DalrazoException ( excepcion.Message, "GAALMNOM_PKG.DAME_SGA_COND_GAUBIC_PICKING" );
			}

			// - Invocamos la función del Sga.
			string resultado;
			try
			{
				resultado = funcion (
					p_transaccion,
					p_grupo,
					p_gaalmnom_cod );
			}
			catch (Exception excepcion)
			{
				throw new DalrazoException (excepcion.Message, "GAALMNOM_PKG.DAME_SGA_COND_GAUBIC_PICKING");
			}

			// - Retornamos el resultado.
			return ( resultado );
		}

        #endregion
    }

}
