/*
 * Wraps a Categoria1DD entity in a data model with change notification, exposing its Id, Descricao
 * and Mandatos, plus a TemDadosAssociados flag that is held only in the model.
 */
using System.Collections.Generic;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Business.DebitosDirectos.DataAccess;

namespace Syvelin.Business.DebitosDirectos.DataModel {
    public class Categoria1DDDataModel : DataModelBaseValidator<Categoria1DD> {
        public Categoria1DDDataModel() : base(new Categoria1DD()) { InitNovo(); Init(); }
        public Categoria1DDDataModel(Categoria1DD categoria1dd) : base(categoria1dd) { Init(); }

        /// <summary>
        /// The flag is a field of the model, not part of the Categoria1DD entity. Replacing the
        /// wrapped Categoria1DD therefore keeps the old flag value, and the flag is not part of
        /// what the entity carries.
        /// </summary>
        private bool temDadosAssociados = false;
        public bool TemDadosAssociados {
            get { return temDadosAssociados; }
            set {
                if (temDadosAssociados != value) {
                    temDadosAssociados = value;
                    // Unlike the other setters, this one passes null instead of a property name.
                    OnPropertyChanged(null);
                }
            }
        }


        public Categoria1DD Categoria1DD {
            get { return Instance; }
            set {
                if (Instance != value) {
                    Instance = value;
                    OnPropertyChanged("Categoria1DD");
                }
            }
        }
        public int Id {
            get { return Categoria1DD.Id; }
            set {
                if (Categoria1DD.Id != value) {
                    Categoria1DD.Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        public string Descricao {
            get { return Categoria1DD.Descricao; }
            set {
                if (Categoria1DD.Descricao != value) {
                    Categoria1DD.Descricao = value;
                    OnPropertyChanged("Descricao");
                }
            }
        }

        /// <summary>
        /// Mandatos is the category's own collection. != compares references here, so only
        /// assigning another collection raises the notification; adding mandates to the current one
        /// does not.
        /// </summary>
        public ICollection<Mandato> Mandatos {
            get { return Categoria1DD.Mandatos; }
            set {
                if (Categoria1DD.Mandatos != value) {
                    Categoria1DD.Mandatos = value;
                    OnPropertyChanged("Mandatos");
                }
            }
        }

    }
}
