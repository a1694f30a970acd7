/*
 * Reads, saves, deletes and exports payee (Beneficiario) records, and builds movement models from
 * them for an ordering party (Ordenante). Saves, deletes, single lookups, export lookups and
 * movement building all go through the shared SyvelinDb.Instance context, so they see each other's
 * tracked entities. The filtered search opens its own short-lived context and returns projected
 * rows. The row count uses the same filter query on the shared context. Export turns search rows
 * back into full entities by Id and writes them as CSV with FileHelpers. Payees can also be turned
 * into aggregated movement models for salary or transfer batches.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Linq.Expressions;

using FileHelpers;
using LinqKit;
using Syvelin.Business.DebitosDirectos.DataModel;
using Syvelin.Business.Administracao.DataAccess;
using Syvelin.Business.Transferencias.DataModel;

using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Model.Layout.BaseDados;
using Syvelin.Business.Comum;

namespace Syvelin.Business.Transferencias.DataAccess
{
    public class BeneficiarioDataAccess
    {
        public static bool ValidaUnicidadeNrBeneficiario(Beneficiario beneficiario)
        {
            return true;
        }

        /// <summary>
        /// Every Insere and Actualiza overload forwards to Grava, with novo true for inserts and
        /// false for updates. The UtilizadorDataModel overloads first unwrap its Utilizador.
        /// </summary>
        public static void Actualiza(Ordenante ent, BeneficiarioDataModel beneficiario, UtilizadorDataModel u)
        {
            Grava(ent, beneficiario, u.Utilizador, false);
        }

        public static void Actualiza(Ordenante ent, BeneficiarioDataModel beneficiario, Utilizador u)
        {
            Grava(ent, beneficiario, u, false);
        }

        public static void Insere(Ordenante ent, BeneficiarioDataModel beneficiario, UtilizadorDataModel u)
        {
            Grava(ent, beneficiario, u.Utilizador, true);
        }

        public static void Insere(Ordenante ent, BeneficiarioDataModel beneficiario, Utilizador u)
        {
            Grava(ent, beneficiario, u, true);
        }

        /// <summary>
        /// Each category is looked up by its text. When nothing matches and the text is non-empty,
        /// a new category object with that description is assigned instead. When the text is null
        /// or empty and nothing matches, the category becomes null.
        /// </summary>
        private static void Grava(Ordenante ent, BeneficiarioDataModel beneficiario, Utilizador u, bool novo)
        {
            Categoria1TC c1 = Categoria1TCDataAccess.Procura(beneficiario.Categoria1Texto);
            if(c1 == null && !string.IsNullOrEmpty(beneficiario.Categoria1Texto))
            {
                c1 = new Categoria1TC() { Descricao = beneficiario.Categoria1Texto };
            }
            beneficiario.Categoria1 = c1;
            
            Categoria2TC c2 = Categoria2TCDataAccess.Procura(beneficiario.Categoria2Texto);
            if(c2 == null && !string.IsNullOrEmpty(beneficiario.Categoria2Texto))
            {
                c2 = new Categoria2TC() { Descricao = beneficiario.Categoria2Texto };
            }
            beneficiario.Categoria2 = c2;

            // With the a la card option off, its IBAN and amount are cleared, so values from an
            // earlier setting are not kept on the record.
            if (!beneficiario.aLaCard)
            {
                beneficiario.IBANaLaCard = null;
                beneficiario.MontanteaLaCard = null;
            }

            // Only new payees are added to the set. Updates rely on the entity already being
            // tracked by SyvelinDb.Instance, so SaveChanges picks up the changes.
            if (novo)
            {
                SyvelinDb.Instance.Beneficiarios.Add(beneficiario.Beneficiario);
            }
            
            try
            {
                SyvelinDb.Instance.SaveChanges();
            }

            catch (Exception)
            {
                throw;
            }

        }

        /// <summary>
        /// Every movement that references the payee is marked for removal before the payee itself,
        /// so the payee is not deleted while movements still point to it. The single SaveChanges at
        /// the end commits all of these removals together.
        /// </summary>
        public static void Elimina(Beneficiario beneficiario)
        {
            IQueryable<MovimentoTC> x = from mov in SyvelinDb.Instance.MovimentosTC
                                           where mov.BeneficiarioId == beneficiario.Id
                                           select mov;
            foreach (MovimentoTC mov in x)
            {
                SyvelinDb.Instance.MovimentosTC.Remove(mov);
            }
            SyvelinDb.Instance.Beneficiarios.Remove(beneficiario);
            SyvelinDb.Instance.SaveChanges();
        }

        /// <summary>
        /// Reads the ordering party's Beneficiarios navigation collection rather than querying a
        /// context, and returns the payees sorted by name.
        /// </summary>
        public static List<Beneficiario> Obter(Ordenante ent)
        {
            var query = from m in ent.Beneficiarios
                        orderby m.Nome
                        select m;

            return query.ToList();
        }

        public static int ObterTotal(Ordenante ent, string filtroNome, string filtroIban, Categoria1TC filtroCategoria1, Categoria2TC filtroCategoria2, Pais filtroPais)
        {
            // The count uses the shared SyvelinDb.Instance context with no paging, so it reflects all
            // rows that match the same filters as the paged search.
            return ObterQuery(SyvelinDb.Instance, ent, filtroNome, filtroIban, filtroCategoria1, filtroCategoria2, filtroPais, null, null).Count();
        }

        /// <summary>
        /// With startIndex and count both null, no Skip or Take is applied, so every matching row
        /// is returned.
        /// </summary>
        public static IList<BeneficiarioPesquisaDataModel> Obter(Ordenante ent, string filtroNome, string filtroIban, Categoria1TC filtroCategoria1, Categoria2TC filtroCategoria2, Pais filtroPais)
        {
            return Obter(ent, filtroNome, filtroIban, filtroCategoria1, filtroCategoria2, filtroPais, null, null);
        }

        /// <summary>
        /// A fresh context is opened and disposed here, and ToList runs before disposal, so the
        /// rows are fully loaded first. They are projections, not entities tracked by
        /// SyvelinDb.Instance.
        /// </summary>
        public static IList<BeneficiarioPesquisaDataModel> Obter(Ordenante ent, string filtroNome, string filtroIban, Categoria1TC filtroCategoria1, Categoria2TC filtroCategoria2, Pais filtroPais, int? startIndex, int? count)
        {
            using (SyvelinDb syvelinDb = new SyvelinDb())
            {
                return ObterQuery(syvelinDb, ent, filtroNome, filtroIban, filtroCategoria1, filtroCategoria2, filtroPais, startIndex, count).ToList();
            }
        }

        /// <summary>
        /// Builds the filtered, name-ordered, projected query that both the count and the search
        /// use. Paging is applied last.
        /// </summary>
        private static IQueryable<BeneficiarioPesquisaDataModel> ObterQuery(SyvelinDb syvelinDb, Ordenante ent, string filtroNome, string filtroIban, Categoria1TC filtroCategoria1, Categoria2TC filtroCategoria2, Pais filtroPais, int? startIndex, int? count)
        {
            IQueryable<BeneficiarioPesquisaDataModel> q;

            // A filter longer than its limit cannot match any stored value, so an empty in-memory
            // queryable is returned without querying the database. For example, a 35-character
            // IBAN gives 0 rows and a count of 0.
            if (filtroIban != null && filtroIban.Length > 34)
            {
                return new List<BeneficiarioPesquisaDataModel>().AsQueryable();
            }

            if (filtroNome != null && filtroNome.Length > 70)
            {
                return new List<BeneficiarioPesquisaDataModel>().AsQueryable();
            }
            
            // Null and empty strings both mean no filter. When a filter is set it must match
            // exactly, not as a substring.
            bool filtrarIban = !string.IsNullOrEmpty(filtroIban);
            bool filtrarNome = !string.IsNullOrEmpty(filtroNome);
            
            
            // Only the Ids are captured into plain ints, so the query compares scalar values. When
            // a flag is false, the preceding OR makes its comparison irrelevant.
            bool filtrarCategoria1 = filtroCategoria1 != null;
            int filtroCategoria1Id = (filtrarCategoria1) ? filtroCategoria1.Id : 0;
            
            bool filtrarCategoria2 = filtroCategoria2 != null;
            int filtroCategoria2Id = (filtrarCategoria2) ? filtroCategoria2.Id : 0;
            
            bool filtrarPais = filtroPais != null;
            int filtroPaisId = (filtrarPais) ? filtroPais.Id : 0;

            var query = from m in syvelinDb.Beneficiarios
                        where m.OrdenanteId == ent.Id
                        && (!filtrarIban || filtroIban == m.IBAN)
                        && (!filtrarNome || filtroNome == m.Nome)
                        && (!filtrarCategoria1 || m.Categoria1Id == filtroCategoria1Id)
                        && (!filtrarCategoria2 || m.Categoria2Id == filtroCategoria2Id)
                        && (!filtrarPais || m.PaisId == filtroPaisId)
                        orderby m.Nome
                        select m;
            
            // A missing category or currency becomes an empty string in the row. Pais.Codigo is
            // read without a null check.
            q = (from m in query
                        select new BeneficiarioPesquisaDataModel()
                        {
                            Id = m.Id,
                            IBANCliente = m.IBAN,
                            Nome = m.Nome,
                            Pais = m.Pais.Codigo,
                            BICBanco = m.BICBanco,
                            Categoria1 = (m.Categoria1 == null) ? "" : m.Categoria1.Descricao,
                            Categoria2 = (m.Categoria2 == null) ? "" : m.Categoria2.Descricao,
                            Moeda = (m.Moeda == null) ? "" : m.Moeda.IDDV,
                            Referencia = m.Referencia,
                            MontanteTransferencia = m.MontanteTransferencia,
                            MontanteVencimento = m.MontanteVencimento,
                            MontanteaLaCard = m.MontanteaLaCard,
                            ALaCard = m.aLaCard
                        }).AsQueryable();

            // Skip is applied before Take, after the name ordering. For example, startIndex 20 and
            // count 10 give the 21st to 30th payees by name.
            if (startIndex != null)
            {
                q = q.Skip((int)startIndex);
            }

            if (count != null)
            {
                q = q.Take((int)count);
            }
            return q;
        }

        

        /// <summary>
        /// Copies payee fields into the CSV base layout. Null category, currency and country
        /// references become empty strings. Ordenante.Nome is read directly, so the payee's
        /// ordering party must be available.
        /// </summary>
        public static void PreencheLayoutBase(Beneficiario b, LayoutBeneficiarioBaseDetalhe l)
        {
            l.Id = b.Id;
            l.BICBanco = b.BICBanco;
            l.Categoria1 = (b.Categoria1 == null) ? string.Empty : b.Categoria1.Descricao;
            l.Categoria2 = (b.Categoria2 == null) ? string.Empty : b.Categoria2.Descricao;
            l.Conta = b.Conta;
            l.eMail = b.eMail;
            l.Fax = b.Fax;
            l.IBAN = b.IBAN;
            l.Moeda = (b.Moeda == null) ? string.Empty : b.Moeda.IDDV;
            l.Morada1 = b.Morada1;
            l.Morada2 = b.Morada2;
            l.NIF = b.NIF;
            l.Nome = b.Nome;
            l.Notas = b.Notas;
            l.Ordenante = b.Ordenante.Nome;
            l.Pais = (b.Pais == null) ? string.Empty : b.Pais.Codigo;
            l.Referencia = b.Referencia;
            l.Telefone = b.Telefone;
        }


        /// <summary>
        /// The cast requires the layout passed in to be a salaries layout, which ExportarSalarios
        /// guarantees. The a la card flag is written as "X" or as an empty string. Null amounts are
        /// written as empty strings.
        /// </summary>
        public static void PreencheLayoutExtendido(Beneficiario b, LayoutBeneficiarioBaseDetalhe lex)
        {
            LayoutBeneficiarioSalariosDetalhe l = (LayoutBeneficiarioSalariosDetalhe)lex;
            PreencheLayoutBase(b, l);
            l.aLaCard = b.aLaCard ? "X" : "";
            l.IBANaLaCard = b.IBANaLaCard;
            l.MontanteaLaCard = (b.MontanteaLaCard == null) ? string.Empty : b.MontanteaLaCard.ToString();
            l.MontanteTransferencia = (b.MontanteTransferencia == null) ? string.Empty : b.MontanteTransferencia.ToString();
            l.MontanteVencimento = (b.MontanteVencimento == null) ? string.Empty : b.MontanteVencimento.ToString();
                   
        }

        /// <summary>
        /// Writes the base layout with no salary columns.
        /// </summary>
        public static void ExportarBase(TextWriter output, object lista)
        {
            Exportar<LayoutBeneficiarioBaseDetalhe>(output, lista, PreencheLayoutBase);
        }

        /// <summary>
        /// Writes the salaries layout, which adds the a la card and amount columns.
        /// </summary>
        public static void ExportarSalarios(TextWriter output, object lista)
        {
            Exportar<LayoutBeneficiarioSalariosDetalhe>(output, lista, PreencheLayoutExtendido);
        }


        /// <summary>
        /// T chooses the CSV columns and header, and PreencheLayout fills each record.
        /// </summary>
        private static void Exportar<T>(TextWriter output, object lista, Action<Beneficiario, LayoutBeneficiarioBaseDetalhe> PreencheLayout)
            where T : LayoutBeneficiarioBaseDetalhe
        {
            // The list is expected to be a collection of wrapped search rows. If it is any other
            // type, the cast gives null and no records are written.
            ICollection<DataWrapper<BeneficiarioPesquisaDataModel>> dados = lista as ICollection<DataWrapper<BeneficiarioPesquisaDataModel>>;

            using (FileHelperAsyncEngine<T> engine = new FileHelperAsyncEngine<T>())
            {
                // Inicia o motor sincronizado com o CSV
                engine.HeaderText = FileHelpers.FileHelpersTypeExtensions.GetCsvHeader(typeof(T));
                engine.BeginWriteStream(output);

                if (dados != null)
                {
                    foreach (DataWrapper<BeneficiarioPesquisaDataModel> d in dados)
                    {
                        // Each search row carries only an Id, so the full entity is loaded through
                        // the shared context to reach the fields the layout needs.
                        Beneficiario modelo = SyvelinDb.Instance.Beneficiarios.Find(d.Data.Id);
                        T exportado = Activator.CreateInstance<T>();
                        PreencheLayout(modelo, exportado);
                        engine.WriteNext(exportado);
                    }
                }
            }
        }


        /// <summary>
        /// Single throws when no payee, or more than one, has this Id.
        /// </summary>
        public static Beneficiario Obter(int id)
        {
            var query = from m in SyvelinDb.Instance.Beneficiarios
                        where m.Id.Equals(id)
                        select m;

            return query.Single();
        }


        /// <summary>
        /// Returns a query that has not run yet, on the shared context. It filters by ordering
        /// party and optional categories only, with no name filter and no ordering.
        /// </summary>
        private static IQueryable<Beneficiario> ObterParaInsercao(Ordenante ordenante, Categoria1TC filtroCategoria1, Categoria2TC filtroCategoria2)
        {
            IQueryable<Beneficiario> query;
            bool filtrarCategoria1 = filtroCategoria1 != null;
            bool filtrarCategoria2 = filtroCategoria2 != null;

            int filtrarCategoria1Id = (filtroCategoria1 != null)? filtroCategoria1.Id:0;
            int filtrarCategoria2Id = (filtroCategoria2 != null)? filtroCategoria2.Id:0;

            query = from b in SyvelinDb.Instance.Beneficiarios
                    where b.OrdenanteId == ordenante.Id
                        && (!filtrarCategoria1 || b.Categoria1Id == filtrarCategoria1Id)
                        && (!filtrarCategoria2 || b.Categoria2Id == filtrarCategoria2Id)
                    select b;

            return query;
        }

        /// <summary>
        /// Builds one salary movement model per payee. Montante1 comes from MontanteVencimento and
        /// Montante2 from MontanteaLaCard, with null giving 0. For example, salary 1500 and no a la
        /// card amount give Montante1 1500 and Montante2 0.
        /// </summary>
        public static List<MovimentoTCAgregadoDataModel> ObterParaMovimentosSalarios(Ordenante ordenante, Categoria1TC filtroCategoria1, Categoria2TC filtroCategoria2)
        {
            // The movement category and the euro currency are looked up once, before the loop, and
            // shared by every model.
            CategoriaMovimento cm = CategoriaMovimentoDataAccess.ObterPorCodigo("ACRD");
            Moeda moedaEur = MoedaDataAccess.ObterPorCodigo("EUR");
            
            IQueryable<Beneficiario> query = ObterParaInsercao(ordenante, filtroCategoria1, filtroCategoria2);
            
            List<MovimentoTCAgregadoDataModel> movIList = new List<MovimentoTCAgregadoDataModel>();
            // ToList loads the payees first, so the models are built in memory rather than
            // translated into the query.
            foreach (Beneficiario b in query.ToList())
            {
                MovimentoTCAgregadoDataModel mov = new MovimentoTCAgregadoDataModel()
                    {
                        Moeda = b.Moeda,
                        Movimento2 = new MovimentoTCDataModel(),
                        Beneficiario = b,
                        Montante1 = (decimal)(b.MontanteVencimento ?? 0),
                        Montante2 = (decimal)(b.MontanteaLaCard ?? 0),
                    };

                movIList.Add(mov);
            }
            // Every Movimento2 gets the same category and currency looked up above.
            foreach (MovimentoTCAgregadoDataModel m in movIList)
            {
                m.Movimento2.CategoriaMotivoCobranca = cm;
                m.Movimento2.Moeda = moedaEur;
            }
            return movIList;
        }

        /// <summary>
        /// Builds transfer models inside the query itself. Montante1 is MontanteTransferencia, or 0
        /// when null. Movimento2 and Montante2 are not set here.
        /// </summary>
        public static List<MovimentoTCAgregadoDataModel> ObterParaMovimentosTransferencias(Ordenante ordenante, Categoria1TC filtroCategoria1, Categoria2TC filtroCategoria2)
        {
            IQueryable<Beneficiario> query = ObterParaInsercao(ordenante, filtroCategoria1, filtroCategoria2);

            IQueryable<MovimentoTCAgregadoDataModel> movIList =  
                (from b in query
                 select new MovimentoTCAgregadoDataModel()
                 {
                     Beneficiario = b,
                     Moeda = b.Moeda,
                     Montante1 = b.MontanteTransferencia ?? 0
                 });

            return movIList.ToList();
        }
    }
}
