/*
 * Reads and changes credit-transfer categories (Categoria2TC) through the shared
 * SyvelinDb.Instance context. Insere and Elimina only stage changes: Grava commits them with
 * SaveChanges, and Cancelar discards them through CancelChanges.
 */
using System.Collections.Generic;
using System.Linq;
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Business.Transferencias.DataModel;

namespace Syvelin.Business.Transferencias.DataAccess {
	public class Categoria2TCDataAccess {
		public static Categoria2TC Procura(string descricao) {
            // Descriptions longer than 150 characters return null without querying, while a null
            // description still goes on to the query.
            if (descricao != null && descricao.Length > 150)
                return null;

			Categoria2TC c; // result

			c = SyvelinDb.Instance.Categorias2TC
				.Where(cat => cat.Descricao == descricao)
				.FirstOrDefault();

			return c;
		}

		public static List<Categoria2TC> ObterTodas() {
			return SyvelinDb.Instance.Categorias2TC.OrderBy(c => c.Descricao).ToList();
		}

		public static List<string> ObterTodasTexto() {
			return (from c in SyvelinDb.Instance.Categorias2TC
					orderby c.Descricao
					select c.Descricao).ToList();
		}

		public static List<Categoria2TCDataModel> ObterParaEdicao() {
			// Left join: a category with beneficiaries yields one row per beneficiary with
			// TemDadosAssociados true, and a category without any yields a single row with false.
			var q = from c in SyvelinDb.Instance.Categorias2TC
					join m in SyvelinDb.Instance.Beneficiarios
						on c.Id equals m.Categoria2Id into cm
					from subm in cm.DefaultIfEmpty()
					select new Categoria2TCDataModel {
						Categoria2TC = c,
						TemDadosAssociados = subm != null
					};

			return q.Distinct().ToList();
		}

		public static void Elimina(Categoria2TC categoria2) {
			// Beneficiaries are unlinked before the category is removed, so none keeps pointing at
			// it; nothing is saved until Grava runs.
			foreach (Beneficiario b in categoria2.Beneficiarios)
				b.Categoria2 = null;

			SyvelinDb.Instance.Categorias2TC.Remove(categoria2);
		}

		public static void Grava() {
			SyvelinDb.Instance.SaveChanges();
		}

		public static void Insere(Categoria2TC categoria2) {
			SyvelinDb.Instance.Categorias2TC.Add(categoria2);
		}

		public static void Cancelar() {
			SyvelinDb.Instance.CancelChanges();
		}
	}
}
