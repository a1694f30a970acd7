using System;
using System.Collections.Generic;
using System.Linq;

namespace Syvelin.Business.Ficheiros
{
    /// <summary>
    /// Handler das mensagens de erro associadas à importação de ficheiros.
    /// </summary>
    public class ErroManager
    {
		/// <summary>
		/// Objeto de bloqueio (syncRoot) para uso na operação de bloqueio
		/// </summary>
        private object syncRoot;

		/// <summary>
		/// HashSet que contém as mensagens de erro associadas à importação.
		/// </summary>
        public HashSet<MensagemErro> Erros { get; protected set; }

		/// <summary>
		/// Implementação de um IEqualityComparer de forma a restringir um determinado erro
		/// a não ser mostrado duas vezes na mensagem.
		/// </summary>
        public class MensagemErroEqualOperator : IEqualityComparer<MensagemErro>
        {
            /// <summary>
            /// Duplicates are decided entirely by MensagemErro's own Equals and GetHashCode, so the
            /// fields those compare define what counts as the same error.
            /// </summary>
            public bool Equals(MensagemErro x, MensagemErro y)
            {
                return x.Equals(y);
            }

            public int GetHashCode(MensagemErro obj)
            {
                return obj.GetHashCode();
            }
        }

		/// <summary>
		/// Indica se a lista de erros de importação do ficheiro contém pelo menos um erro considerado crítico (crítico=true)
		/// </summary>
		public bool ContemErroCritico
		{
            // Any over the set: false when no error has been added.
            get { lock (syncRoot) { return Erros.Any(a => a.Critico); } }
		}

        public ErroManager()
        {
            // The comparer makes the set drop repeated errors, so each error appears once in the
            // message.
            Erros = new HashSet<MensagemErro>(new MensagemErroEqualOperator());
            syncRoot = new object();
        }

        public void AdicionaErro(ErroImportacao codigoErro, string infoTecnica, bool critico, params object[] detalhesMensagem)
        {
            var nr = new MensagemErro { Erro = codigoErro, Critico = critico, Tecnico = infoTecnica, DetalhesMensagem = detalhesMensagem };

			// Adding runs under the lock so that several threads can report errors into the same
			// set.
			lock (syncRoot)
			{
				// Add would already ignore a duplicate; when the same error comes in twice, the
				// first one's Critico and Tecnico are kept.
				if (!Erros.Contains(nr)) Erros.Add(nr);
			}
        }

        public void AdicionaErro(ErroImportacao codigoErro)
        {
            // The null literal binds as the params array itself, so DetalhesMensagem is null
            // rather than an empty array.
            AdicionaErro(codigoErro, null, false, null);
        }

        public void AdicionaErro(ErroImportacao codigoErro, bool critico)
        {
            AdicionaErro(codigoErro, null, critico, null);
        }

        /// <summary>
        /// A single bool argument picks the (codigoErro, bool) overload, not this one, so a lone
        /// bool is taken as the critico flag.
        /// </summary>
        public void AdicionaErro(ErroImportacao codigoErro, params object[] detalhesMensagem)
        {
            AdicionaErro(codigoErro, null, false, detalhesMensagem);
        }

        public void AdicionaErro(ErroImportacao codigoErro, bool critico, params object[] detalhesMensagem)
        {
            AdicionaErro(codigoErro, null, critico, detalhesMensagem);
        }

    }
}
