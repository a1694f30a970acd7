/*
 * Holds the string keys that transfer screens use to store and read shared objects in the
 * application bag, such as the file being edited.
 */
using System;

namespace Syvelin.Desktop.View.Transferencias
{
    public class TransferenciasChaves
    {
        public const String BeneficiarioEdicao = "TRBeneficiario";
        public const String ListaBeneficiarios = "TRListaBeneficiarios";
        public const String Banco = "Banco";
        public const String OrdenanteEdicao = "TROrdenante";
        public const String FicheiroEdicao = "TRFicheiro";
        public const String LoteEdicao = "TRLote";
    }
}
