/*
 * Imports a pain.002 payment status report and applies its return codes to a credit-transfer file
 * generated earlier. LoadFile deserializes the XML and matches the report to its FicheiroTC
 * through the original message id. It then records the return file and walks each original batch
 * and its transactions, setting return codes, states and dates on the stored batches and
 * movements. The matched file's id is kept in idFicheiro so that FinalizaImportacao, called after
 * LoadFile, can reload that record once the base finishes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Syvelin.Business.Transferencias.DataAccess;
using Syvelin.Model;
using Syvelin.Model.Layout.pain_002_001_03;
using Syvelin.Model.TransferenciasCredito;
using Syvelin.Utilities;
using Syvelin.Utilities.Extensions;
using Document = Syvelin.Model.Layout.pain_002_001_03.Document;

namespace Syvelin.Business.Ficheiros.Transferencias
{
	public class RetornoTransferencias : AbstractImportacaoFicheiro<Ordenante>
	{
		/// <summary>
		/// Both caches are rebuilt on each LoadFile call. ToDictionary throws if two rows share a
		/// key, and the indexers throw when a code from the report is absent.
		/// </summary>
		private Dictionary<string, CodigoRetorno> codigoRetornoTCCache;
		private Dictionary<string, EstadoMovimento> estadoMovimentoCache;
		
		#region Events

		public override event ProgressChangedEventHandler ProgressChanged;
		
		#endregion
		
		int idFicheiro;

		#region Carregar

		public override bool LoadFile(string filePath)
		{
			string referenciaFicheiro = string.Empty;
			string codigoRetorno = string.Empty;
			
			string numeroSequencial = string.Empty;  //indica o número sequencial da emissão de retornos de informação de referência apartir do primeiro retorno de informação
			Document document = new Document();
			
			try
			{
				document = LoadClasses(filePath);
			}
			catch (Exception)
			{
				document = null;
			}
			
			// A report with no original message name is accepted. One naming another scheme, or
			// any load or parse failure, is reported as a wrong file type and stops the import.
			if(document == null || (!string.IsNullOrEmpty(document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlMsgNmId) && !document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlMsgNmId.ToUpper().StartsWith("PAIN.001.001.")))
			{
				ErroManager.AdicionaErro(ErroImportacao.FicheiroTipoErrado(), true);
				return false;
			}
			
			referenciaFicheiro = document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.OrgnlMsgId;
			
			// Only files marked as generated are matched, and SingleOrDefault throws if two such
			// files share the reference.
			var ficheiroTC = db.FicheirosTC.Where(r => r.ReferenciaFicheiro == referenciaFicheiro && r.Gerado == true).SingleOrDefault();
				
			if(ficheiroTC == null)
			{
				ErroManager.AdicionaErro(ErroImportacao.FicheiroNaoEsperado(), true, referenciaFicheiro);
				return false;
			}
			else
			{
				idFicheiro = ficheiroTC.Id;
			}
			
			//verificar se esta importado;
			string referenciaFicheiroRetorno = document.CstmrPmtStsRpt.GrpHdr.MsgId;
			// A return message imported earlier is reused rather than added again.
			var ficheiroRetorno = db.FicheirosRetorno.Where(r => r.ReferenciaFicheiro == referenciaFicheiroRetorno).SingleOrDefault();
			
			if(ficheiroRetorno == null)
			{
				ficheiroRetorno = new FicheiroRetorno();
				db.FicheirosRetorno.Add(ficheiroRetorno);
			}
			
			numeroSequencial = referenciaFicheiroRetorno.Substring(referenciaFicheiroRetorno.Length - 1);
			
			estadoMovimentoCache = db.EstadosMovimento
				.ToDictionary(r => r.Codigo);
			
			codigoRetornoTCCache = db.CodigosRetorno.Where(r => r.Origem == "TC")
				.ToDictionary(r => r.CodRetorno);
			
			// The first reason coded as Cd at group level becomes the file's return code; First
			// throws when there is none.
			codigoRetorno = document.CstmrPmtStsRpt.OrgnlGrpInfAndSts.StsRsnInf.Where(r => r.Rsn.ItemElementName == ItemChoiceType4.Cd).First().Rsn.Item;
			ficheiroTC.CodigoRetorno = codigoRetornoTCCache[codigoRetorno];
			
			ficheiroRetorno.ReferenciaFicheiro = referenciaFicheiroRetorno;
			ficheiroRetorno.CodigoRetornoEmpresaId = ficheiroTC.CodigoRetorno.Id;
			
			var codigoRetornoSucesso = codigoRetornoTCCache["0000"];
			var estadoMovimentoSucesso = estadoMovimentoCache["301"];
			var estadoMovimentoErro = estadoMovimentoCache["999"];
			var estadoMovimentoAceiteSemSucesso = estadoMovimentoCache["204"];
			
			int numPIs = document.CstmrPmtStsRpt.OrgnlPmtInfAndSts.Count();
			int numLotes = 0;
			int lastProgress = 0, progress = 0;
			
			foreach(var pi in document.CstmrPmtStsRpt.OrgnlPmtInfAndSts)
			{
				var referenciaLote = pi.OrgnlPmtInfId;
				
				LoteTC lote = ficheiroTC.Lotes.Where(r => r.ReferenciaLote == referenciaLote).SingleOrDefault();
				
				if(lote == null)
				{
					// An unknown batch reference is logged as non-fatal and skipped, so the
					// remaining batches still import.
					ErroManager.AdicionaErro(ErroImportacao.ReferenciaLoteJaImportada(), false, referenciaLote);
					continue;
				}
				
				codigoRetorno = pi.StsRsnInf.Where(r => r.Rsn.ItemElementName == ItemChoiceType4.Cd).First().Rsn.Item;
				// This reads the database rather than the cache, and Single throws unless exactly
				// one TC row matches.
				lote.CodigoRetorno = db.CodigosRetorno.Where(r => r.CodRetorno == codigoRetorno && r.Origem == "TC").Single();
				
				if(pi.TxInfAndSts != null)
				{
					foreach (var pti in pi.TxInfAndSts)
					{
						var referenciaMovimento = pti.OrgnlEndToEndId;
						MovimentoTC movimento = lote.Movimentos.Where(r => r.ReferenciaMovimento == referenciaMovimento).SingleOrDefault();
						
						if(movimento == null)
						{
							ErroManager.AdicionaErro(ErroImportacao.ReferenciaMovimentoNaoEsperada(), false, referenciaMovimento);
						}
						else
						{
							string stsId = pti.StsId;
							// The first coded reason of each transaction is read, as at group and
							// batch level; without one the batch code is used.
							codigoRetorno = pti.StsRsnInf == null ? null : pti.StsRsnInf.Where(r => r.Rsn != null && r.Rsn.ItemElementName == ItemChoiceType4.Cd).Select(r => r.Rsn.Item).FirstOrDefault();
							if(codigoRetorno == null)
								codigoRetorno = lote.CodigoRetorno.CodRetorno;
							
							// A code of "0000" gives state "301". Any other code gives "999" if
							// the movement already carried a return code, or "204" if this is its
							// first. For example, a first non-success return sets "204", and a
							// later one sets "999".
							if(codigoRetorno == codigoRetornoSucesso.CodRetorno)
								movimento.EstadoMovimento = estadoMovimentoSucesso;
							else if(movimento.CodigoRetorno != null)
								movimento.EstadoMovimento = estadoMovimentoErro;
							else
								movimento.EstadoMovimento = estadoMovimentoAceiteSemSucesso;
							
							movimento.CodigoRetorno = codigoRetornoTCCache[codigoRetorno];
							movimento.DataLiquidacao = document.CstmrPmtStsRpt.GrpHdr.CreDtTm;
							movimento.DataUltimoRetorno = document.CstmrPmtStsRpt.GrpHdr.CreDtTm;
						}
					}
				}
				
				// This only fills gaps. Any movement still without a state, settlement date or
				// code takes state "301", code "0000" and the report creation time.
				lote.Movimentos.ForEach(m =>
				{
					if(m.EstadoMovimento == null)
						m.EstadoMovimento = estadoMovimentoSucesso;
					
					if(m.DataLiquidacao == null)
					{
						m.DataLiquidacao = m.DataUltimoRetorno = document.CstmrPmtStsRpt.GrpHdr.CreDtTm;
					}
					
					if(m.CodigoRetorno == null)
						m.CodigoRetorno = codigoRetornoSucesso;
				});
				
				if(ProgressChanged != null)
				{
					// numLotes is incremented after use, and only while someone listens. With 3
					// batches the values are 0, 33 and 67: 0 equals the start value and is not
					// raised, and 100 is never reached here.
					progress = (int)Math.Round(100m * numLotes++ / numPIs);
					if(progress != lastProgress)
					{
						lastProgress = progress;
						ProgressChanged(this, new ProgressChangedEventArgs(progress, null));
					}
				}
			}
			
			return true;
		}
		
		private Document LoadClasses(string FilePath)
		{	
			XmlSerializer mySerializer = new XmlSerializer(typeof(Document));
				
			using (StreamReader myFileStream = new StreamReader(FilePath))
			using (XmlReader myXmlReader = XmlReader.Create(myFileStream, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
			{
				return (Document)mySerializer.Deserialize(myXmlReader);
			}
		}

		#endregion

		#region FinalizaImportacao

		public override void FinalizaImportacao()
		{
			base.FinalizaImportacao();
			
			// reload da classe
			var param = db.FicheirosTC.Where(r => r.Id == idFicheiro).SingleOrDefault();
			// If LoadFile returned before matching a file, idFicheiro keeps its previous value,
			// which is 0 on a fresh instance.
			FicheiroTCDataAccess.Reload(ref param);
		}
		
		#endregion
	}
}
