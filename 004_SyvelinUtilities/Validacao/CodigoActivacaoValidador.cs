// Stand-in: the rule that checks the service activation code sold per creditor is the maker's
// and is not part of this code. This class therefore ALWAYS refuses (returns false); no code passes it.
namespace Syvelin.Utilities.Validacao
{
    public static class CodigoActivacaoValidador
    {
        public static bool Valida(string numeroEntidadeCredora, string codigoAtivacaoServico)
        {
            return false;
        }
    }
}
