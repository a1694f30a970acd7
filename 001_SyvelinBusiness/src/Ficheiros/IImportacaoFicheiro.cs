/*
 * Contract for a file import: LoadFile reads a path and errors gather in Erros with a critical
 * flag. Changes are then saved or undone, and ProgressChanged reports progress.
 */
using System.Collections.Generic;
using Syvelin.Model;

namespace Syvelin.Business.Ficheiros
{
    public interface IImportacaoFicheiro
    {
        object ObjectoContexto { get; set; }

        Utilizador UtilizadorContexto { get; set; }

        HashSet<MensagemErro> Erros { get;  }

        bool ContemErroCritico { get; }

        bool LoadFile(string FilePath);

        void UndoChanges();

        bool SaveChanges();

        void FinalizaImportacao();

        event System.ComponentModel.ProgressChangedEventHandler ProgressChanged;
    }
}   
