/*
 * Wraps a Banco entity in a data model for binding and validation, exposing each of its fields as
 * a property that reads and writes the wrapped Instance. A setter writes through only when the new
 * value differs, and then raises OnPropertyChanged with that property's name, so assigning an
 * unchanged value notifies nobody. The parameterless constructor builds a new Banco and calls
 * InitNovo before Init, while wrapping an existing Banco calls Init alone.
 */
using System;
using System.Collections.Generic;
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;

namespace Syvelin.Business.DebitosDirectos.DataModel {
    public class BancoDataModel : DataModelBaseValidator<Banco> {
        public BancoDataModel() : base(new Banco()) { InitNovo(); Init(); }
        public BancoDataModel(Banco banco) : base(banco) { Init(); }

        /// <summary>
        /// Replacing the wrapped entity raises only "Banco". The other properties all read through
        /// it, yet their names are not raised here, so listeners bound to them get no notice of the
        /// swap.
        /// </summary>
        public Banco Banco {
            get { return Instance; }
            set {
                if (Instance != value) {
                    Instance = value;
                    OnPropertyChanged("Banco");
                }
            }
        }
        /// <summary>
        /// Id is written straight into the wrapped entity; no other property is recomputed from it.
        /// </summary>
        public int Id {
            get { return Banco.Id; }
            set {
                if (Banco.Id != value) {
                    Banco.Id = value;
                    OnPropertyChanged("Id");
                }
            }
        }

        /// <summary>
        /// String setters compare with !=, which compares string contents, so assigning an equal
        /// string from another source raises no notification.
        /// </summary>
        public String CodigoBanco {
            get { return Banco.CodigoBanco; }
            set {
                if (Banco.CodigoBanco != value) {
                    Banco.CodigoBanco = value;
                    OnPropertyChanged("CodigoBanco");
                }
            }
        }

        public String CodigoEntidade {
            get { return Banco.CodigoEntidade; }
            set {
                if (Banco.CodigoEntidade != value) {
                    Banco.CodigoEntidade = value;
                    OnPropertyChanged("CodigoEntidade");
                }
            }
        }
        public String DescricaoBanco {
            get { return Banco.DescricaoBanco; }
            set {
                if (Banco.DescricaoBanco != value) {
                    Banco.DescricaoBanco = value;
                    OnPropertyChanged("DescricaoBanco");
                }
            }
        }

        public String Sigla {
            get { return Banco.Sigla; }
            set {
                if (Banco.Sigla != value) {
                    Banco.Sigla = value;
                    OnPropertyChanged("Sigla");
                }
            }
        }

        public String NomePaginaBanco {
            get { return Banco.NomePaginaBanco; }
            set {
                if (Banco.NomePaginaBanco != value) {
                    Banco.NomePaginaBanco = value;
                    OnPropertyChanged("NomePaginaBanco");
                }
            }
        }

        public String LinkPaginaBanco {
            get { return Banco.LinkPaginaBanco; }
            set {
                if (Banco.LinkPaginaBanco != value) {
                    Banco.LinkPaginaBanco = value;
                    OnPropertyChanged("LinkPaginaBanco");
                }
            }
        }

        /// <summary>
        /// The boolean flags FicheiroRAD, FicheiroIAD, FicheiroRetornoCobranca and
        /// FicheiroCobrancas each map one-to-one onto the Banco field of the same name, and only a
        /// real true/false flip raises a notification.
        /// </summary>
        public bool FicheiroRAD {
            get { return Banco.FicheiroRAD; }
            set {
                if (Banco.FicheiroRAD != value) {
                    Banco.FicheiroRAD = value;
                    OnPropertyChanged("FicheiroRAD");
                }
            }
        }

        public bool FicheiroIAD {
            get { return Banco.FicheiroIAD; }
            set {
                if (Banco.FicheiroIAD != value) {
                    Banco.FicheiroIAD = value;
                    OnPropertyChanged("FicheiroIAD");
                }
            }
        }

        public bool FicheiroRetornoCobranca {
            get { return Banco.FicheiroRetornoCobranca; }
            set {
                if (Banco.FicheiroRetornoCobranca != value) {
                    Banco.FicheiroRetornoCobranca = value;
                    OnPropertyChanged("FicheiroRetornoCobranca");
                }
            }
        }

        public bool FicheiroCobrancas {
            get { return Banco.FicheiroCobrancas; }
            set {
                if (Banco.FicheiroCobrancas != value) {
                    Banco.FicheiroCobrancas = value;
                    OnPropertyChanged("FicheiroCobrancas");
                }
            }
        }

        public String Tema {
            get { return Banco.Tema; }
            set {
                if (Banco.Tema != value) {
                    Banco.Tema = value;
                    OnPropertyChanged("Tema");
                }
            }
        }

        public String Imagem {
            get { return Banco.Imagem; }
            set {
                if (Banco.Imagem != value) {
                    Banco.Imagem = value;
                    OnPropertyChanged("Imagem");
                }
            }
        }

        /// <summary>
        /// PaisId and Pais are separate properties here. Setting one writes only that field of the
        /// entity and raises only its own name, so the wrapper does not keep the two in step.
        /// </summary>
        public int PaisId {
            get { return Banco.PaisId; }
            set {
                if (Banco.PaisId != value) {
                    Banco.PaisId = value;
                    OnPropertyChanged("PaisId");
                }
            }
        }

        public Pais Pais {
            get { return Banco.Pais; }
            set {
                if (Banco.Pais != value) {
                    Banco.Pais = value;
                    OnPropertyChanged("Pais");
                }
            }
        }

        /// <summary>
        /// For the collection properties, != on an interface type compares references. Assigning a
        /// different collection raises the notification even when it holds the same items, while
        /// adding to or removing from the current collection raises none.
        /// </summary>
        public ICollection<EntidadeCredora> EntidadeCredoras {
            get { return Banco.EntidadeCredoras; }
            set {
                if (Banco.EntidadeCredoras != value) {
                    Banco.EntidadeCredoras = value;
                    OnPropertyChanged("EntidadeCredoras");
                }
            }
        }

        public ICollection<Utilizador> Utilizadores {
            get { return Banco.Utilizadores; }
            set {
                if (Banco.Utilizadores != value) {
                    Banco.Utilizadores = value;
                    OnPropertyChanged("Utilizadores");
                }
            }
        }

        /// <summary>
        /// Ordenantes holds entities from the credit-transfer model, so this bank wrapper reaches
        /// into both direct debits and transfers.
        /// </summary>
        public ICollection<Syvelin.Model.TransferenciasCredito.Ordenante> Ordenantes {
            get { return Banco.Ordenantes; }
            set {
                if (Banco.Ordenantes != value) {
                    Banco.Ordenantes = value;
                    OnPropertyChanged("Ordenantes");
                }
            }
        }
    }
}
