using System;
using System.Collections.Generic;
using System.ComponentModel;
using Syvelin.Model;
using Syvelin.Model.Resources;

namespace Syvelin.Business.Ficheiros
{
    /// <summary>
    /// Base of the file imports: the import works on the shared context, for the object in
    /// Contexto (creditor or ordering party) and the user in UtilizadorContexto; errors are
    /// gathered in ErroManager and a critical one forbids saving.
    /// </summary>
    public abstract class AbstractImportacaoFicheiro<T> : IImportacaoFicheiro where T : class
    {
        protected SyvelinDb db;

        public ErroManager ErroManager { get; private set; }

        public T Contexto { get; set; }

        public object ObjectoContexto
        {
            get { return Contexto; }
            set { Contexto = (T)value; }
        }

        public Utilizador UtilizadorContexto { get; set; }

        public HashSet<MensagemErro> Erros
        {
            get { return ErroManager.Erros; }
        }

        public bool ContemErroCritico
        {
            get { return ErroManager.ContemErroCritico; }
        }

        protected AbstractImportacaoFicheiro()
        {
            db = SyvelinDb.Instance;
            ErroManager = new ErroManager();
        }

        public abstract event ProgressChangedEventHandler ProgressChanged;

        public abstract bool LoadFile(string filePath);

        /// <summary>
        /// Grava o que a importação deixou no contexto; um erro na gravação é registado como
        /// crítico e devolve false.
        /// </summary>
        public virtual bool SaveChanges()
        {
            if (ContemErroCritico)
                throw new InvalidOperationException(TranslationResourceManager.Instance.GetString("Business_Importacao_Save_Invalid"));

            try
            {
                db.SaveChanges();
            }
            catch (Exception ex)
            {
                string internalMessage = string.Empty;
                if (ex.InnerException != null && ex.InnerException.InnerException != null)
                    internalMessage = ex.InnerException.InnerException.Message;
                else if (ex.InnerException != null)
                    internalMessage = ex.InnerException.Message;

                ErroManager.AdicionaErro(ErroImportacao.ErroTecnico(), internalMessage, true, ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// Desfaz as alterações que a importação deixou no contexto.
        /// </summary>
        public virtual void UndoChanges()
        {
            db.CancelChanges();
        }

        /// <summary>
        /// Called once an import has been saved.
        /// </summary>
        public virtual void FinalizaImportacao()
        {
        }
    }
}
