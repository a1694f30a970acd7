/*
 * Describes one import error: the ErroImportacao, optional format arguments, a technical text and
 * a flag marking it critical. Equality and hashing both use the formatted message instead of the
 * raw argument array.
 */
using System;

namespace Syvelin.Business.Ficheiros
{
    public class MensagemErro
    {
        public ErroImportacao Erro { get; set; }
        public Object[] DetalhesMensagem { get; set; }

        /// <summary>
        /// Mensagem técnica usada em excepções
        /// </summary>
        public String Tecnico { get; set; }

        /// <summary>
        /// Valor indicativo de que o erro acabou a operação de exportação
        /// </summary>
        public Boolean Critico { get; set; }


        public String MensagemFormatada
        {
            get
            {
                // With null details the format string is returned as it is, so placeholders stay
                // literal. With details {5}, the format "Linha {0}" gives "Linha 5".
                if (DetalhesMensagem == null)
                    return Erro.MensagemFormato;
                else
                    return String.Format(Erro.MensagemFormato, DetalhesMensagem);
            }
        }

        public override bool Equals(object obj)
        {
            MensagemErro outra = obj as MensagemErro;
            if (outra == null)
                return false;
            else
                return Erro == outra.Erro &&
                    Tecnico == outra.Tecnico &&
                    Critico == outra.Critico &&
                    MensagemFormatada == outra.MensagemFormatada;
        }

        public override int GetHashCode()
        {
            // Concatenates the same fields that Equals compares, so equal messages produce equal
            // hashes. A null Erro throws here.
            String valorParaHash = Erro.GetHashCode().ToString() + MensagemFormatada + Tecnico +
                (Critico ? "1" : "0");
            return valorParaHash.GetHashCode();
        }
    }
}
