/*
 * Wraps a CodigoServico entity so it can be edited through properties that read and write the
 * wrapped instance and raise OnPropertyChanged with the property's name. Each setter compares the
 * new value with the current one and returns early when they are equal, so listeners hear only of
 * real changes.
 */
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using Syvelin.Utilities;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using LinqKit;


namespace Syvelin.Business.DebitosDirectos.DataModel
{
    public class CodigoServicoDataModel: DataModelBaseValidator <CodigoServico>
    {
        /// <summary>
        /// Objecto com base de dados de servidor SqlServerCe e algumas propriedades obrigatórias
        /// </summary>
        public CodigoServico CodigoServico
        {
            get { return Instance; }
            set
            {
                // Assigning the entity already wrapped does nothing; otherwise the whole entity is
                // replaced with one CodigoServico notification, and Id, CodServico and the others
                // then read from the new entity without notifying one by one.
                if (Instance == value)
                    return;

                Instance = value;
                OnPropertyChanged("CodigoServico");
            }
        }

        /// <summary>
        /// Construtor para criar novo objecto
        /// </summary>
        public CodigoServicoDataModel()
            : base(new CodigoServico())
        {
            // A new object runs InitNovo before Init, while the wrapping constructor below calls
            // only Init, so only freshly created codes go through InitNovo.
            InitNovo();
            Init();
        }

        /// <summary>
        /// Construtor para um linha da base de dados
        /// </summary>
        /// <param name="codigoservico"></param>
        public CodigoServicoDataModel(CodigoServico codigoservico)
            : base(codigoservico)
        {
            Init();
        }

        /// <summary>
        /// Chave 
        /// </summary>
        public int Id
	    {
		    get { return CodigoServico.Id; }
		    set 
            { 
                if (CodigoServico.Id == value)
                    return;

                CodigoServico.Id = value;
                OnPropertyChanged("Id");
            }
	    }

        /// <summary>
        /// Código de serviço 
        /// </summary>
        public string CodServico
        {
            get { return CodigoServico.CodServico; }
            set
            {
                // Strings compare by value, so setting the same text again raises nothing; null
                // and empty count as different values.
                if (CodigoServico.CodServico == value)
                    return;

                CodigoServico.CodServico = value;
                OnPropertyChanged("CodServico");
            }
        }

        /// <summary>
        /// Descrição 
        /// </summary>
        public string Descricao
        {
            get { return CodigoServico.Descricao; }
            set
            {
                if (CodigoServico.Descricao == value)
                    return;

                CodigoServico.Descricao = value;
                OnPropertyChanged("Descricao");
            }
        }

        /// <summary>
        /// Propriedade de navegação Movimentos
        /// </summary>
        public ICollection<MovimentoDD> Movimentos
        {
            get { return CodigoServico.Movimentos; }
            set
            {

                // Collections compare by reference, so assigning another collection with the same
                // items still replaces it and notifies.
                if (CodigoServico.Movimentos == value)
                    return;

                CodigoServico.Movimentos = value;
                OnPropertyChanged("Movimentos");
            }
        }
    }
}
