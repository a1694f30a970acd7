/*
 * Reads and writes creditor entities (EntidadeCredora) for direct debits. Queries go through a
 * bank's EntidadeCredoras collection, and changes go through the shared SyvelinDb.Instance
 * context. Insere and Actualiza both go through Grava, which clears the default-creditor flag on
 * another creditor of the same bank before saving. Elimina removes a creditor's mandates, files,
 * batches, movements and return files ahead of the creditor itself, then commits everything with
 * one SaveChanges. Exportar writes creditors as CSV rows through FileHelpers, and ValidaUnicidade
 * checks that a creditor number is not repeated within a bank for the same service type.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Business.DebitosDirectos.DataModel;
using System.IO;
using Syvelin.Model.Layout.BaseDados;
using FileHelpers;

namespace Syvelin.Business.DebitosDirectos.DataAccess {
    public class EntidadeCredoraDataAccess {

        public static List<EntidadeCredora> Obtem(Banco banco) {
            return banco.EntidadeCredoras.ToList();
        }

        /// <summary>
        /// Returns null when no creditor of the bank has this number; when several match, the first
        /// one found is returned.
        /// </summary>
        public static EntidadeCredora Obtem(Banco banco, String numeroEntidade) {
            EntidadeCredora ec = (from e in banco.EntidadeCredoras where e.NumeroEntidadeCredora == numeroEntidade select e).FirstOrDefault();

            return ec;
        }

        /// <summary>
        /// Looks for a default creditor of the bank other than the given one, matched by Id, so
        /// Grava does not clear the flag on the very creditor it is saving.
        /// </summary>
        public static EntidadeCredora ObtemOmissao(Banco banco, EntidadeCredoraDataModel excluindoEntidadeCredora) {
            EntidadeCredora ec = (from e in banco.EntidadeCredoras
                                  where e.CredorPorDefeito == true && e.Id != excluindoEntidadeCredora.Id
                                  select e).FirstOrDefault();

            return ec;
        }

        public static EntidadeCredora ObtemOmissao(Banco banco) {
            EntidadeCredora ec = (from e in banco.EntidadeCredoras
                                  where e.CredorPorDefeito
                                  select e).FirstOrDefault();

            return ec;
        }


        public static void Insere(EntidadeCredoraDataModel entidadeCredora) {
            Grava(entidadeCredora, true);
        }
        public static void Actualiza(EntidadeCredoraDataModel entidadeCredora) {
            Grava(entidadeCredora, false);
        }
        /// <summary>
        /// novo decides whether the entity is first added to the context. Both paths end in one
        /// SaveChanges, so the flag change below and the insert or update are committed together.
        /// </summary>
        private static void Grava(EntidadeCredoraDataModel entidadeCredora, bool novo) {
            if (novo) {
                SyvelinDb.Instance.EntidadesCredora.Add(entidadeCredora.EntidadeCredora);
            }

            // When this creditor is made the default, the first other default creditor found in
            // the same bank loses its flag, so after saving this one holds it.
            if (entidadeCredora.CredorPorDefeito) {
                EntidadeCredora entCredPorDefeito = ObtemOmissao(entidadeCredora.Banco, entidadeCredora);
                if (entCredPorDefeito != null)
                    entCredPorDefeito.CredorPorDefeito = false;
            }

            SyvelinDb.Instance.SaveChanges();
        }

        /// <summary>
        /// Removes the creditor with its mandates (with their movements and versions), its
        /// collection files with their batches and its return files.
        /// </summary>
        public static void Elimina(EntidadeCredora entidadeCredora) {
            // Each loop walks a ToList copy, so removals that can change the navigation collection
            // do not disturb the enumeration.
            foreach (Mandato m in entidadeCredora.Mandatos.ToList())
                MandatoDataAccess.Elimina(m);

            // Movements are removed before their batch, and batches before their file, so no child
            // is left pointing to a removed parent.
            foreach (FicheiroDD f in entidadeCredora.Ficheiros.ToList()) {
                foreach (LoteDD l in f.Lotes.ToList()) {
                    foreach (MovimentoDD mov in l.Movimentos.ToList())
                        SyvelinDb.Instance.MovimentosDD.Remove(mov);
                    SyvelinDb.Instance.LotesDD.Remove(l);
                }
                SyvelinDb.Instance.FicheirosDD.Remove(f);
            }

            foreach (FicheiroRetorno fr in entidadeCredora.FicheirosRetorno.ToList())
                SyvelinDb.Instance.FicheirosRetorno.Remove(fr);

            SyvelinDb.Instance.EntidadesCredora.Remove(entidadeCredora);
            SyvelinDb.Instance.SaveChanges();
        }

        /// <summary>
        /// lista must be an ICollection&lt;EntidadeCredora&gt;, because any other object gives null
        /// from the as cast. Flags are written as "X" or an empty string. Each creditor's Banco and
        /// TipoServico must be loaded, since their Sigla and CodigoTipoServico are read.
        /// </summary>
        public static void Exportar(TextWriter output, Object lista) {
            System.Collections.Generic.ICollection<EntidadeCredora> ents =
                lista as System.Collections.Generic.ICollection<EntidadeCredora>;

            using (var engine = new FileHelperAsyncEngine<LayoutEntidadeCredoraDetalhe>()) {
                // The header line comes from the layout type, so its columns follow
                // LayoutEntidadeCredoraDetalhe.
                engine.HeaderText = typeof(LayoutEntidadeCredoraDetalhe).GetCsvHeader();

                engine.BeginWriteStream(output);

                foreach (var ec in ents) {
                    engine.WriteNext(new LayoutEntidadeCredoraDetalhe {
                        Anulado = ec.Anulado ? "X" : "",
                        Banco = ec.Banco.Sigla,
                        BICCredor = ec.BICCredor,
                        Cidade = ec.Cidade,
                        CodigoAtivacaoServico = ec.CodigoAtivacaoServico,
                        CodigoPostal = ec.CodigoPostal,
                        CredorPorDefeito = ec.CredorPorDefeito ? "X" : "",
                        IBANCredor = ec.IBANCredor,
                        Morada = ec.Morada,
                        NomeEmpresa = ec.NomeEmpresa,
                        NomeEntidade = ec.NomeEntidade,
                        Notas = ec.Notas,
                        NumeroEntidadeCredora = ec.NumeroEntidadeCredora,
                        Pais = ec.Pais,
                        TipoServico = ec.TipoServico.CodigoTipoServico
                    });
                }

                engine.Close();
            }
        }

        /// <summary>
        /// Returns true, meaning no clash, when the number is empty or longer than 32 characters;
        /// no lookup is done and those cases are not judged here.
        /// </summary>
        internal static bool ValidaUnicidade(EntidadeCredora entidadeCredora) {
            if (String.IsNullOrEmpty(entidadeCredora.NumeroEntidadeCredora)
                || entidadeCredora.NumeroEntidadeCredora.Length > 32)
                return true;

            int idTipoServico = entidadeCredora.TipoServico.Id;
            // A clash needs the same number and the same service type in the same bank, and the
            // creditor's own Id is excluded so re-saving it passes. Example: the bank holds Id 5
            // with number "123" and service 2. Then Id 7 with "123" and service 2 gives false,
            // while Id 7 with "123" and service 3 gives true.
            bool existe = (from ent in entidadeCredora.Banco.EntidadeCredoras
                           where
                              ent.NumeroEntidadeCredora == entidadeCredora.NumeroEntidadeCredora
                              && ent.TipoServicoId == idTipoServico
                              && ent.Id != entidadeCredora.Id
                           select ent).Any();

            return !existe;
        }
    }
}
