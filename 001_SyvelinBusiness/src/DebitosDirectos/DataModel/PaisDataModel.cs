/*
 * Wraps a Pais record, held as the base class's Instance, so each of its fields can be bound and
 * validated. Every property forwards to the record and raises its own name after storing a
 * different value. A new wrapper builds an empty Pais and calls InitNovo, then Init, whereas
 * wrapping an existing Pais calls only Init.
 */
using Syvelin.Model;
using Syvelin.Model.TransferenciasCredito;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class PaisDataModel : DataModelBaseValidator<Pais>
	{
		public Pais Pais 
		{ 
			get
			{
				return Instance;
			}
			set
			{
				if (Instance == value)
				{
					return;
				}

				Instance = value;
				OnPropertyChanged("Pais"); 
			}
		}

		public PaisDataModel() : base(new Pais())
		{
			InitNovo();
			Init();
		}

		public PaisDataModel(Pais pais) : base(pais)
		{
			Init();
		}
		
		public int Id
		{
			get
			{
				return Pais.Id;
			}
			set
			{
				if (Pais.Id == value)
				{
					return;
				}
				
				Pais.Id = value;
				OnPropertyChanged("Id"); 
			}
		}
		
		public string Codigo
		{
			get
			{
				return Pais.Codigo;
			}
			set
			{
				if (Pais.Codigo == value)
				{
					return;
				}
				
				Pais.Codigo = value;
				OnPropertyChanged("Codigo"); 
			}
		}
		
		public string Descricao
		{
			get
			{
				return Pais.Descricao;
			}
			set
			{
				if (Pais.Descricao == value)
				{
					return;
				}
				
				Pais.Descricao = value;
				OnPropertyChanged("Descricao"); 
			}
		}
		
		/// <summary>
		/// The pattern text is stored and compared only as a string here. No regular expression is
		/// built or checked when it is set, so an invalid pattern passes through unchanged.
		/// </summary>
		public string RegExIBAN
		{
			get
			{
				return Pais.RegExIBAN;
			}
			set
			{
				if (Pais.RegExIBAN == value)
				{
					return;
				}
				
				Pais.RegExIBAN = value;
				OnPropertyChanged("RegExIBAN"); 
			}
		}
		
		public bool ValidaNIB
		{
			get
			{
				return Pais.ValidaNIB;
			}
			set
			{
				if (Pais.ValidaNIB == value)
				{
					return;
				}
				
				Pais.ValidaNIB = value;
				OnPropertyChanged("ValidaNIB"); 
			}
		}
		
		public bool ComSEPA
		{
			get
			{
				return Pais.ComSEPA;
			}
			set
			{
				if (Pais.ComSEPA == value)
				{
					return;
				}
				
				Pais.ComSEPA = value;
				OnPropertyChanged("ComSEPA"); 
			}
		}
		
		public bool ComRegulamento
		{
			get
			{
				return Pais.ComRegulamento;
			}
			set
			{
				if (Pais.ComRegulamento == value)
				{
					return;
				}
				
				Pais.ComRegulamento = value;
				OnPropertyChanged("ComRegulamento"); 
			}
		}
		
		/// <summary>
		/// The collection is compared by reference. Adding an Ordenante to the existing collection
		/// raises nothing here, and only assigning a different collection instance notifies
		/// Ordenantes. The same holds for Beneficiarios below.
		/// </summary>
		public ICollection<Syvelin.Model.TransferenciasCredito.Ordenante> Ordenantes
		{
			get
			{
				return Pais.Ordenantes;
			}
			set
			{
				if (Pais.Ordenantes == value)
				{
					return;
				}
				
				Pais.Ordenantes = value;
				OnPropertyChanged("Ordenantes"); 
			}
		}
		
		public ICollection<Syvelin.Model.TransferenciasCredito.Beneficiario> Beneficiarios
		{
			get
			{
				return Pais.Beneficiarios;
			}
			set
			{
				if (Pais.Beneficiarios == value)
				{
					return;
				}
				
				Pais.Beneficiarios = value;
				OnPropertyChanged("Beneficiarios"); 
			}
		}
		
	}
}
