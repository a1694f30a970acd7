/*
 * Handles reading, saving, CSV export and uniqueness checks for ordering parties (Ordenante)
 * through SyvelinDb.Instance. Each bank may have one default ordering party. Saving a default
 * clears the flag on another default of the same bank before changes are committed. Export turns
 * each party into a LayoutOrdenanteDetalhe row with a header line.
 */
using System.Collections.Generic;
using Syvelin.Model;
using FileHelpers;
using Syvelin.Model.Layout.BaseDados;
using Syvelin.Model.TransferenciasCredito;
using System.Linq;
using Syvelin.Business.Transferencias.DataModel;
using System.IO;

namespace Syvelin.Business.Transferencias.DataAccess
{
    public class OrdenanteDataAccess
    {
        public static Ordenante ObtemOmissao(Banco banco)
        {
            var ot = banco.Ordenantes.Where(ec => ec.PorOmissao).FirstOrDefault();
            return ot;
        }

        /// <summary>
        /// The excluded party is matched by Id, so the party being saved is never returned as its
        /// own competing default.
        /// </summary>
        public static Ordenante ObtemOmissao(Banco banco, OrdenanteDataModel excluindoOrdenante)
        {
            var ec = banco.Ordenantes.Where(ot => ot.PorOmissao && ot.Id != excluindoOrdenante.Id).FirstOrDefault();
            return ec;
        }

        public static IList<Ordenante> Obtem(Banco b)
        {
            var s = from o in SyvelinDb.Instance.Ordenantes
                    where o.BancoId == b.Id
                    select o;

            return s.ToList();
        }

        public static void Insere(OrdenanteDataModel ordenante)
        {
            Grava(ordenante, true);
        }

        public static void Actualiza(OrdenanteDataModel ordenante)
        {
            Grava(ordenante, false);
        }
        
        /// <summary>
        /// The default is cleared on only the first other default found. The rule of one default
        /// per bank therefore holds only if it held before the save.
        /// </summary>
        private static void Grava(OrdenanteDataModel ordenante, bool novo)
        {
            if (novo) // novo registo
            {
                SyvelinDb.Instance.Ordenantes.Add(ordenante.Ordenante);
            }

            // se o ordenante tem o campo por omissao ligado, entao temos de  remover este campo noutro registo
            if (ordenante.PorOmissao)
            {
                var outroOmissao = OrdenanteDataAccess.ObtemOmissao(ordenante.Banco, ordenante);

                if (outroOmissao != null)
                    outroOmissao.PorOmissao = false;
            }

            // One SaveChanges call commits the new record, the changed fields and the cleared
            // default flag together.
            SyvelinDb.Instance.SaveChanges();
        }

        public static void Exportar(TextWriter output, object lista)
        {
            // The as-cast gives null when lista is not an ICollection<Ordenante>.
            var ots = lista as ICollection<Ordenante>;
            
            using (var fileHelper = new FileHelperAsyncEngine<LayoutOrdenanteDetalhe>())
            {
                // The header line is built from the layout type, so its columns follow
                // LayoutOrdenanteDetalhe.
                fileHelper.HeaderText = typeof(LayoutOrdenanteDetalhe).GetCsvHeader(); // Header

                fileHelper.BeginWriteStream(output);

                foreach (var ot in ots)
                {
                    // Related entities are written as codes: Banco.Sigla, Moeda.IDDV and
                    // Pais.Codigo. The default flag is written as "X" when set and an empty string
                    // otherwise.
                    LayoutOrdenanteDetalhe to = new LayoutOrdenanteDetalhe
                    {
                        Banco = ot.Banco.Sigla,
                        BICBanco = ot.BICBanco,
                        ContaDespesa = ot.ContaDespesa,
                        Email = ot.eMail,
                        Fax = ot.Fax,
                        IBANCliente = ot.IBANCliente,
                        Moeda = ot.Moeda.IDDV,
                        Morada1 = ot.Morada1,
                        Morada2 = ot.Morada2,
                        NIF = ot.NIF,
                        Nome = ot.Nome,
                        Notas = ot.Notas,
                        Pais = ot.Pais.Codigo,
                        PorOmissao = ot.PorOmissao ? "X": "",
                        Telefone = ot.Telefone,
                    };

                    fileHelper.WriteNext(to);
                }

                fileHelper.Close();
            }
        }


        /// <summary>
        /// Returns true when no other party has the same IBANCliente. Excluding the party's own Id
        /// lets an update keep its IBAN unchanged.
        /// </summary>
        internal static bool ValidaUnicidade(Ordenante ordenante)
        {
            var count = SyvelinDb.Instance.Ordenantes.Where(o => o.IBANCliente == ordenante.IBANCliente && o.Id != ordenante.Id).Any();
            return !count;
        }
    }
}
