using System.Collections.Generic;
using System.Linq;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Model;

namespace Syvelin.Business.Administracao.DataAccess
{
	/// <summary>
	/// Data access for banks; every query runs against the shared SyvelinDb.Instance context.
	/// </summary>
	public class BancoDataAccess
	{
		/// <summary>
		/// Obtem o Banco de acordo com o codigo dado
		/// </summary>
		public static Banco ObterPorCodigo(string codigoBanco)
		{
			// A code longer than 4 characters can never match, so it returns null without
			// querying; a null code still reaches the query.
			if (codigoBanco != null && codigoBanco.Length > 4)
				return null;

			var bancos = from l in SyvelinDb.Instance.Bancos
						 where l.CodigoBanco == codigoBanco
						 select l;

			// SingleOrDefault returns null when no bank matches and throws if two banks share the
			// code.
			return bancos.SingleOrDefault();
		}

		/// <summary>
		/// Obtem o Banco de acordo com a sigla dada
		/// </summary>
		public static Banco ObterPorSigla(string sigla)
		{
			// Sigla values are at most 10 characters, so anything longer returns null without a
			// query.
			if (sigla != null && sigla.Length > 10)
				return null;

			var bancos = from l in SyvelinDb.Instance.Bancos
						 where l.Sigla == sigla
						 select l;

			// Throws if more than one bank has this sigla; returns null when none does.
			return bancos.SingleOrDefault();
		}

		/// <summary>
		/// Returns only the banks linked to the given user; the user must not be null.
		/// </summary>
		public static List<Banco> Obter(UtilizadorDataModel utilizador)
		{
			return utilizador.Banco.ToList();
		}

		public static List<Banco> Obter()
		{
			return SyvelinDb.Instance.Bancos.ToList();
		}
	}
}
