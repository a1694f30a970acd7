/*
 * Names one user-defined first category for mandates and lists the mandates filed under it,
 * notifying changes only when a value really changes.
 */
using System.Collections.Generic;
using Syvelin.Model.DataAnnotations;

namespace Syvelin.Model.DebitosDirectos
{
    /// <summary>
    /// Free category 1 the user gives to mandates.
    /// </summary>
    public class Categoria1DD : AbstractModel
    {
        private int _Id;
        private string _Descricao;
        private ICollection<Mandato> _Mandatos;

        /// <summary>
        /// Mandatos starts as an empty HashSet, so a new category can take mandates right away.
        /// </summary>
        public Categoria1DD()
        {
            this.Mandatos = new HashSet<Mandato>();
        }

        [LocalizedRequired(ErrorMessageResourceName = "Model_Id_Required")]
        public int Id
        {
            get { return _Id; }
            set
            {
                if (value == _Id) return;
                _Id = value;
                OnPropertyChanged("Id");
            }
        }

        /// <summary>
        /// Required rejects null, empty and whitespace-only descriptions; no length limit is set
        /// here.
        /// </summary>
        [LocalizedRequired(ErrorMessageResourceName = "Model_DD_Categoria1DD_Descricao_Required")]
        public string Descricao
        {
            get { return _Descricao; }
            set
            {
                if (value == _Descricao) return;
                _Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }

        /// <summary>
        /// Adding a mandate to this collection does not go through the setter, so only swapping the
        /// collection instance raises a notification.
        /// </summary>
        public virtual ICollection<Mandato> Mandatos
        {
            get { return _Mandatos; }
            set
            {
                if (value == _Mandatos) return;
                _Mandatos = value;
                OnPropertyChanged("Mandatos");
            }
        }
    }
}
