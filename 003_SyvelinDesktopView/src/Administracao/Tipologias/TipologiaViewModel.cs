/*
 * A generic base for editing a list of validated models holds the collection, the current
 * selection, the delete, new and save commands, and a flag for unsaved changes. The view supplies
 * confirmation, navigation, binding-error and cancel-edit behaviour as delegates, and each one
 * left null is skipped. Assigning Objetos through its setter hooks that collection's
 * CollectionChanged, so any later add or remove sets IsDirty. Changing the selection makes the
 * delete command re-evaluate whether it can run. Derived classes override the virtual members to
 * persist or validate.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Input;
using Syvelin.Desktop.View.Helpers.Command;
using Syvelin.Model;
using Syvelin.Utilities;

namespace Syvelin.Desktop.View.Administracao.Tipologias
{
    public abstract class TipologiaViewModel<T, Y> : AbstractViewModel where T : Syvelin.Business.DataModelBaseValidator<Y> where Y: AbstractModel
    {
        ObservableCollection<T> objetos;
        T objetoSelecionado;

        DelegateCommand eliminarRegistoCommand;
        DelegateCommand novoRegistoCommand;
        DelegateCommand gravarCommand;

        public ObservableCollection<T> Objetos
        {
            get { return objetos; }
            set
            {
                if (objetos == value) return;
                objetos = value;
                OnPropertyChanged();
            }
        }

        public T ObjetoSelecionado
        {
            get { return objetoSelecionado; }
            set
            {
                if (objetoSelecionado == value) return;
                objetoSelecionado = value;
                OnPropertyChanged();
            }
        }

        /// <summary>
        /// Set by any change to a hooked collection and cleared by Gravar. Cancelar also checks
        /// each item's TemDadosAlterados, so edits inside an item count even while this flag is
        /// false.
        /// </summary>
        public bool IsDirty { get; protected set; }

        public ICommand EliminarRegistoCommand
        {
            get { return eliminarRegistoCommand; }
        }
        public ICommand NovoRegistoCommand
        {
            get { return novoRegistoCommand; }
        }
        public ICommand GravarCommand
        {
            get { return gravarCommand; }
        }

        public Func<bool> ConfirmarCancelamento { get; set; }

        public Action NavegarPosCancelamento { get; set; }

        public Action NavegarPosGravacao { get; set; }

        public Func<bool> BindingIsValid { get; set; }
        public Func<List<string>> BindingErros { get; set; }
        public Action<string> ApresentarErroFormulario { get; set; }

        public Action CancelarEdicaoActual { get; set; }

        protected virtual bool PodeEliminar()
        {
            // This is the delete command's CanExecute, and it is re-queried each time
            // ObjetoSelecionado changes.
            return ObjetoSelecionado != null;
        }

        protected virtual void Eliminar()
        {
            // The removal raises CollectionChanged, which sets IsDirty.
            if (Objetos.Contains(ObjetoSelecionado))
                Objetos.Remove(ObjetoSelecionado);

            if (ObjetoSelecionado == ObjetoSelecionado)
                ObjetoSelecionado = default(T);

            if (CancelarEdicaoActual != null)
                CancelarEdicaoActual();
        }

        protected virtual void Inserir()
        {
            // CreateInstance<T> needs a public parameterless constructor on T and throws at run
            // time without one.
            var novo = Activator.CreateInstance<T>();
            // The new object becomes the selection before it is added, so it is already current
            // when the collection notification sets IsDirty.
            ObjetoSelecionado = novo;
            Objetos.Add(novo);

            if (CancelarEdicaoActual != null)
                CancelarEdicaoActual();
        }

        protected virtual void Gravar()
        {
            // The base does not write anything to storage. It only clears the flag and runs the
            // navigation callback, and overrides add the saving.
            IsDirty = false;
            if (NavegarPosGravacao != null)
                NavegarPosGravacao();
        }

        public virtual bool Cancelar()
        {
            // Example: IsDirty is false but one item has TemDadosAlterados true, so dirty is true
            // and the user is asked before cancelling.
            var dirty = IsDirty || Objetos.Any(c => c.TemDadosAlterados);
            if (dirty)
            {
                // True lets the cancel go ahead, and a null confirmation delegate does not block
                // it.
                if (ConfirmarCancelamento == null || ConfirmarCancelamento())
                {
                    return true;
                }
                else
                    return false;
            }

            return true;
        }

        public TipologiaViewModel()
        {
            eliminarRegistoCommand = new DelegateCommand(Eliminar, PodeEliminar);
            novoRegistoCommand = new DelegateCommand(Inserir);
            gravarCommand = new DelegateCommand(Gravar);
            // Listening to its own notifications is what hooks each new Objetos collection and
            // refreshes the delete command.
            this.PropertyChanged += new System.ComponentModel.PropertyChangedEventHandler(TipologiaViewModel_PropertyChanged);
        }

        private void TipologiaViewModel_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            if (e.PropertyName == Member.NameOf(() => Objetos))
            {
                // Only a collection assigned through the Objetos setter is watched. Items added to
                // it afterwards mark IsDirty through Objetos_CollectionChanged.
                Objetos.CollectionChanged += new System.Collections.Specialized.NotifyCollectionChangedEventHandler(Objetos_CollectionChanged);
            }
            else if (e.PropertyName == Member.NameOf(() => ObjetoSelecionado))
            {
                if (eliminarRegistoCommand != null)
                    eliminarRegistoCommand.RaiseCanExecuteChanged();
            }
        }

        private void Objetos_CollectionChanged(object sender, System.Collections.Specialized.NotifyCollectionChangedEventArgs e)
        {
            IsDirty = true;
        }

        protected virtual List<string> ObtemListaErros()
        {
            var erros = new List<string>();
            // Iterates the backing field directly, so it throws if Objetos was never assigned.
            foreach (var objeto in objetos)
            {
                erros.AddRange(objeto.GetErrors());
                if (BindingErros != null)
                    erros.AddRange(BindingErros());
            }

            return erros;
        }
    }
}
