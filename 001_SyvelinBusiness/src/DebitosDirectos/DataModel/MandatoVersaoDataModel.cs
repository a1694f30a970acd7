/*
 * Presents one MandatoVersao record for binding and validation through DataModelBaseValidator. The
 * record lives in the base class's Instance, and every property here reads and writes it directly,
 * so the wrapper keeps no copy of its own. Each setter compares first and returns early on an
 * equal value; otherwise it stores the value before calling OnPropertyChanged, so handlers read
 * the new value. Scalar ids and their matching objects, such as TipoMovimentoMandatoId and
 * TipoMovimentoMandato, are separate properties that do not update one another. Construction runs
 * base(instance), then InitNovo only for a new record, then Init.
 */
using Syvelin.Model;
using Syvelin.Model.DebitosDirectos;
using System;
using System.CodeDom;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace Syvelin.Business.DebitosDirectos.DataModel
{
	public class MandatoVersaoDataModel : DataModelBaseValidator<MandatoVersao>
	{
		/// <summary>
		/// Replacing the record switches every forwarding property at once, yet this setter raises
		/// only the name MandatoVersao and not the names of the individual fields. Setting it to
		/// null makes every forwarding getter and setter throw NullReferenceException, because each
		/// one dereferences the record.
		/// </summary>
		public MandatoVersao MandatoVersao 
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
				OnPropertyChanged("MandatoVersao"); 
			}
		}

		/// <summary>
		/// A freshly created MandatoVersao gets InitNovo before Init. Because Init runs last, it
		/// sees whatever InitNovo left in the record.
		/// </summary>
		public MandatoVersaoDataModel() : base(new MandatoVersao())
		{
			InitNovo();
			Init();
		}

		/// <summary>
		/// A given record is wrapped as it is. InitNovo is skipped, so its existing values are kept
		/// and only Init runs.
		/// </summary>
		public MandatoVersaoDataModel(MandatoVersao mandatoversao) : base(mandatoversao)
		{
			Init();
		}
		
		public int Id
		{
			get
			{
				return MandatoVersao.Id;
			}
			set
			{
				if (MandatoVersao.Id == value)
				{
					return;
				}
				
				MandatoVersao.Id = value;
				OnPropertyChanged("Id"); 
			}
		}
		
		public int Sequencia
		{
			get
			{
				return MandatoVersao.Sequencia;
			}
			set
			{
				if (MandatoVersao.Sequencia == value)
				{
					return;
				}
				
				MandatoVersao.Sequencia = value;
				OnPropertyChanged("Sequencia"); 
			}
		}
		
		/// <summary>
		/// DateTime equality compares ticks only. A value with the same ticks but a different Kind,
		/// such as the same clock reading marked local instead of UTC, counts as no change, so the
		/// stored Kind is kept and nothing is notified.
		/// </summary>
		public DateTime DataVersao
		{
			get
			{
				return MandatoVersao.DataVersao;
			}
			set
			{
				if (MandatoVersao.DataVersao == value)
				{
					return;
				}
				
				MandatoVersao.DataVersao = value;
				OnPropertyChanged("DataVersao"); 
			}
		}
		
		public int MandatoId
		{
			get
			{
				return MandatoVersao.MandatoId;
			}
			set
			{
				if (MandatoVersao.MandatoId == value)
				{
					return;
				}
				
				MandatoVersao.MandatoId = value;
				OnPropertyChanged("MandatoId"); 
			}
		}
		
		public string NumeroMandato
		{
			get
			{
				return MandatoVersao.NumeroMandato;
			}
			set
			{
				if (MandatoVersao.NumeroMandato == value)
				{
					return;
				}
				
				MandatoVersao.NumeroMandato = value;
				OnPropertyChanged("NumeroMandato"); 
			}
		}
		
		/// <summary>
		/// Writes only the id and notifies only TipoMovimentoMandatoId. The TipoMovimentoMandato
		/// object below is set on its own, so a caller changing one must also set the other if both
		/// are expected to match.
		/// </summary>
		public int? TipoMovimentoMandatoId
		{
			get
			{
				return MandatoVersao.TipoMovimentoMandatoId;
			}
			set
			{
				if (MandatoVersao.TipoMovimentoMandatoId == value)
				{
					return;
				}
				
				MandatoVersao.TipoMovimentoMandatoId = value;
				OnPropertyChanged("TipoMovimentoMandatoId"); 
			}
		}
		
		public Syvelin.Model.TipoMovimentoMandato TipoMovimentoMandato
		{
			get
			{
				return MandatoVersao.TipoMovimentoMandato;
			}
			set
			{
				if (MandatoVersao.TipoMovimentoMandato == value)
				{
					return;
				}
				
				MandatoVersao.TipoMovimentoMandato = value;
				OnPropertyChanged("TipoMovimentoMandato"); 
			}
		}
		
		public int? EntidadeCredoraId
		{
			get
			{
				return MandatoVersao.EntidadeCredoraId;
			}
			set
			{
				if (MandatoVersao.EntidadeCredoraId == value)
				{
					return;
				}
				
				MandatoVersao.EntidadeCredoraId = value;
				OnPropertyChanged("EntidadeCredoraId"); 
			}
		}
		
		/// <summary>
		/// Strings compare by value and ordinally, so an identical string from elsewhere is
		/// ignored. Null and an empty string differ, so setting "" over null stores it and
		/// notifies. This setter performs no format check of the text.
		/// </summary>
		public string IBANDevedor
		{
			get
			{
				return MandatoVersao.IBANDevedor;
			}
			set
			{
				if (MandatoVersao.IBANDevedor == value)
				{
					return;
				}
				
				MandatoVersao.IBANDevedor = value;
				OnPropertyChanged("IBANDevedor"); 
			}
		}
		
		public string BICBancoDevedor
		{
			get
			{
				return MandatoVersao.BICBancoDevedor;
			}
			set
			{
				if (MandatoVersao.BICBancoDevedor == value)
				{
					return;
				}
				
				MandatoVersao.BICBancoDevedor = value;
				OnPropertyChanged("BICBancoDevedor"); 
			}
		}
		
		public string NomeCliente
		{
			get
			{
				return MandatoVersao.NomeCliente;
			}
			set
			{
				if (MandatoVersao.NomeCliente == value)
				{
					return;
				}
				
				MandatoVersao.NomeCliente = value;
				OnPropertyChanged("NomeCliente"); 
			}
		}
		
		public DateTime? DataAssinatura
		{
			get
			{
				return MandatoVersao.DataAssinatura;
			}
			set
			{
				if (MandatoVersao.DataAssinatura == value)
				{
					return;
				}
				
				MandatoVersao.DataAssinatura = value;
				OnPropertyChanged("DataAssinatura"); 
			}
		}
		
		public string Morada
		{
			get
			{
				return MandatoVersao.Morada;
			}
			set
			{
				if (MandatoVersao.Morada == value)
				{
					return;
				}
				
				MandatoVersao.Morada = value;
				OnPropertyChanged("Morada"); 
			}
		}
		
		/// <summary>
		/// With bool?, null, false and true are three distinct states. Going from null to false
		/// counts as a change and raises EmAlteracao.
		/// </summary>
		public bool? EmAlteracao
		{
			get
			{
				return MandatoVersao.EmAlteracao;
			}
			set
			{
				if (MandatoVersao.EmAlteracao == value)
				{
					return;
				}
				
				MandatoVersao.EmAlteracao = value;
				OnPropertyChanged("EmAlteracao"); 
			}
		}
		
		public string NIF
		{
			get
			{
				return MandatoVersao.NIF;
			}
			set
			{
				if (MandatoVersao.NIF == value)
				{
					return;
				}
				
				MandatoVersao.NIF = value;
				OnPropertyChanged("NIF"); 
			}
		}
		
		public int? CategoriaMotivoCobrancaId
		{
			get
			{
				return MandatoVersao.CategoriaMotivoCobrancaId;
			}
			set
			{
				if (MandatoVersao.CategoriaMotivoCobrancaId == value)
				{
					return;
				}
				
				MandatoVersao.CategoriaMotivoCobrancaId = value;
				OnPropertyChanged("CategoriaMotivoCobrancaId"); 
			}
		}
		
		public Syvelin.Model.CategoriaMovimento CategoriaMotivoCobranca
		{
			get
			{
				return MandatoVersao.CategoriaMotivoCobranca;
			}
			set
			{
				if (MandatoVersao.CategoriaMotivoCobranca == value)
				{
					return;
				}
				
				MandatoVersao.CategoriaMotivoCobranca = value;
				OnPropertyChanged("CategoriaMotivoCobranca"); 
			}
		}
		
		/// <summary>
		/// Decimal equality ignores trailing zeros: 10.0 and 10.00 compare equal, so the setter
		/// returns early and the stored value keeps its 10.0 scale. Going from null to 0 is a
		/// change and is reported.
		/// </summary>
		public decimal? MontanteLimite
		{
			get
			{
				return MandatoVersao.MontanteLimite;
			}
			set
			{
				if (MandatoVersao.MontanteLimite == value)
				{
					return;
				}
				
				MandatoVersao.MontanteLimite = value;
				OnPropertyChanged("MontanteLimite"); 
			}
		}
		
		public DateTime? DataLimiteUtilizacao
		{
			get
			{
				return MandatoVersao.DataLimiteUtilizacao;
			}
			set
			{
				if (MandatoVersao.DataLimiteUtilizacao == value)
				{
					return;
				}
				
				MandatoVersao.DataLimiteUtilizacao = value;
				OnPropertyChanged("DataLimiteUtilizacao"); 
			}
		}
		
		public int? TipoAtualizacaoId
		{
			get
			{
				return MandatoVersao.TipoAtualizacaoId;
			}
			set
			{
				if (MandatoVersao.TipoAtualizacaoId == value)
				{
					return;
				}
				
				MandatoVersao.TipoAtualizacaoId = value;
				OnPropertyChanged("TipoAtualizacaoId"); 
			}
		}
		
		public int? OrigemAtualizacaoId
		{
			get
			{
				return MandatoVersao.OrigemAtualizacaoId;
			}
			set
			{
				if (MandatoVersao.OrigemAtualizacaoId == value)
				{
					return;
				}
				
				MandatoVersao.OrigemAtualizacaoId = value;
				OnPropertyChanged("OrigemAtualizacaoId"); 
			}
		}
		
		public int? EstadoMandatoId
		{
			get
			{
				return MandatoVersao.EstadoMandatoId;
			}
			set
			{
				if (MandatoVersao.EstadoMandatoId == value)
				{
					return;
				}
				
				MandatoVersao.EstadoMandatoId = value;
				OnPropertyChanged("EstadoMandatoId"); 
			}
		}
		
		public DateTime? DataEstado
		{
			get
			{
				return MandatoVersao.DataEstado;
			}
			set
			{
				if (MandatoVersao.DataEstado == value)
				{
					return;
				}
				
				MandatoVersao.DataEstado = value;
				OnPropertyChanged("DataEstado"); 
			}
		}
		
		public int? Categoria1Id
		{
			get
			{
				return MandatoVersao.Categoria1Id;
			}
			set
			{
				if (MandatoVersao.Categoria1Id == value)
				{
					return;
				}
				
				MandatoVersao.Categoria1Id = value;
				OnPropertyChanged("Categoria1Id"); 
			}
		}
		
		public int? Categoria2Id
		{
			get
			{
				return MandatoVersao.Categoria2Id;
			}
			set
			{
				if (MandatoVersao.Categoria2Id == value)
				{
					return;
				}
				
				MandatoVersao.Categoria2Id = value;
				OnPropertyChanged("Categoria2Id"); 
			}
		}
		
		public string Observacoes
		{
			get
			{
				return MandatoVersao.Observacoes;
			}
			set
			{
				if (MandatoVersao.Observacoes == value)
				{
					return;
				}
				
				MandatoVersao.Observacoes = value;
				OnPropertyChanged("Observacoes"); 
			}
		}
		
		public int? UtilizadorId
		{
			get
			{
				return MandatoVersao.UtilizadorId;
			}
			set
			{
				if (MandatoVersao.UtilizadorId == value)
				{
					return;
				}
				
				MandatoVersao.UtilizadorId = value;
				OnPropertyChanged("UtilizadorId"); 
			}
		}
		
		public int? SituacaoAOSMandatoId
		{
			get
			{
				return MandatoVersao.SituacaoAOSMandatoId;
			}
			set
			{
				if (MandatoVersao.SituacaoAOSMandatoId == value)
				{
					return;
				}
				
				MandatoVersao.SituacaoAOSMandatoId = value;
				OnPropertyChanged("SituacaoAOSMandatoId"); 
			}
		}
		
		public DateTime? DataHoraAtualizacao
		{
			get
			{
				return MandatoVersao.DataHoraAtualizacao;
			}
			set
			{
				if (MandatoVersao.DataHoraAtualizacao == value)
				{
					return;
				}
				
				MandatoVersao.DataHoraAtualizacao = value;
				OnPropertyChanged("DataHoraAtualizacao"); 
			}
		}
		
		/// <summary>
		/// Anulado is a plain bool, so unlike EmAlteracao it has no null state, and only a switch
		/// between true and false notifies.
		/// </summary>
		public bool Anulado
		{
			get
			{
				return MandatoVersao.Anulado;
			}
			set
			{
				if (MandatoVersao.Anulado == value)
				{
					return;
				}
				
				MandatoVersao.Anulado = value;
				OnPropertyChanged("Anulado"); 
			}
		}
		
		public decimal? MontProxCobranca
		{
			get
			{
				return MandatoVersao.MontProxCobranca;
			}
			set
			{
				if (MandatoVersao.MontProxCobranca == value)
				{
					return;
				}
				
				MandatoVersao.MontProxCobranca = value;
				OnPropertyChanged("MontProxCobranca"); 
			}
		}
		
		public DateTime? DataInicioPeriodoUtilizacao
		{
			get
			{
				return MandatoVersao.DataInicioPeriodoUtilizacao;
			}
			set
			{
				if (MandatoVersao.DataInicioPeriodoUtilizacao == value)
				{
					return;
				}
				
				MandatoVersao.DataInicioPeriodoUtilizacao = value;
				OnPropertyChanged("DataInicioPeriodoUtilizacao"); 
			}
		}
		
		public DateTime? DataFimPeriodoUtilizacao
		{
			get
			{
				return MandatoVersao.DataFimPeriodoUtilizacao;
			}
			set
			{
				if (MandatoVersao.DataFimPeriodoUtilizacao == value)
				{
					return;
				}
				
				MandatoVersao.DataFimPeriodoUtilizacao = value;
				OnPropertyChanged("DataFimPeriodoUtilizacao"); 
			}
		}
		
		/// <summary>
		/// Assigning an object here does not touch MandatoId, and setting MandatoId does not
		/// replace this object. Keep both in step when changing either.
		/// </summary>
		public Syvelin.Model.Mandato Mandato
		{
			get
			{
				return MandatoVersao.Mandato;
			}
			set
			{
				if (MandatoVersao.Mandato == value)
				{
					return;
				}
				
				MandatoVersao.Mandato = value;
				OnPropertyChanged("Mandato"); 
			}
		}
		
		public Syvelin.Model.Utilizador Utilizador
		{
			get
			{
				return MandatoVersao.Utilizador;
			}
			set
			{
				if (MandatoVersao.Utilizador == value)
				{
					return;
				}
				
				MandatoVersao.Utilizador = value;
				OnPropertyChanged("Utilizador"); 
			}
		}
		
		/// <summary>
		/// ICollection is an interface, so == compares references. Passing the same collection back
		/// after adding or removing items returns early, and edits made through the collection
		/// itself never raise Movimentos. Only assigning a different collection instance produces a
		/// notification.
		/// </summary>
		public ICollection<Syvelin.Model.DebitosDirectos.MovimentoDD> Movimentos
		{
			get
			{
				return MandatoVersao.Movimentos;
			}
			set
			{
				if (MandatoVersao.Movimentos == value)
				{
					return;
				}
				
				MandatoVersao.Movimentos = value;
				OnPropertyChanged("Movimentos"); 
			}
		}
		
	}
}
