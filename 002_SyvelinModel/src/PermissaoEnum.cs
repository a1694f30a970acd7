using System;

namespace Syvelin.Model
{
    /// <summary>
    /// Permissions as flags; the first four are the CodigoPermissao values seeded in Permissao.
    /// The other names used by the screens stand for the seeded flag of their area. Where a screen
    /// accepts either of two names, the transfers name maps to Transferencias and the other to
    /// Salarios, so users of either area get in.
    /// </summary>
    [Flags]
    public enum PermissaoEnum
    {
        Utilizadores = 1,
        DebitosDiretos = 2,
        Transferencias = 4,
        Salarios = 8,

        // Administração
        Administrador = Utilizadores,
        Edicao = Utilizadores,
        Consultar = Utilizadores,
        GestaoDBTiposInfo = Utilizadores,

        // Débitos directos
        DebitoDirecto = DebitosDiretos,
        DD_DebitosDirectos = DebitosDiretos,
        DD_002 = DebitosDiretos,
        DD_EntCredoraTratamento = DebitosDiretos,
        AdcDDEntidadeCredora = DebitosDiretos,
        AlterarContexto = DebitosDiretos,
        Consulta = DebitosDiretos,
        Escrever = DebitosDiretos,

        // Transferências
        Operador = Transferencias,
        Gestor = Transferencias,
        TransferenciasDocumentos = Transferencias,
        GESTAO_TRANSFERENCIAS_CREDITO = Transferencias,
        ET_008 = Transferencias,
        TR_Ordenante_Procura = Transferencias,
        OpPermitirConsultaEntidades = Transferencias,
        Cri_TransResumoPagamentoConsulta = Transferencias,
        Transferencias_Beneficiarios_Administracao = Transferencias,

        // Salários
        PoderSalarios = Salarios,
        GESTAO_SALARIOS_CREDITO = Salarios,
        ET_010 = Salarios,
        TR_PosicaoSalarios = Salarios,
        OpPermitirCriacaoEntidades = Salarios,
        Cri_TransResumoPagamentoExclusao = Salarios,
        Transferencias_Beneficiarios_Tecnico = Salarios
    }
}
