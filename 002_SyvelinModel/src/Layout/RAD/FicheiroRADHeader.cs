using FileHelpers;

namespace Syvelin.Model.Layout.RAD {
    
    /// <summary>
    /// Fixed-width header record for FileHelpers. Field order sets the column positions, so
    /// reordering the fields moves the columns in the file. The widths total 1+4+8+8+10+10+1+8+53 =
    /// 103 characters.
    /// </summary>
    [FixedLengthRecord()]
    public class FicheiroRADHeader {
        /// <summary>
        /// Identificador do registo, constante no ficheiro.
        /// </summary>
        public const char IdentificadorRegisto = '0';

        /// <summary>
        /// Identificação do registo, = 0001 Identifica o tipo de registo
        /// </summary>
        [FieldFixedLength(1)]
        public string TipoRegisto;

        /// <summary>
        ///  Identificação do ficheiro, = RADC Referência do tipo de produto, no caso serviço de débitos directos para entidades.
        /// </summary>
        [FieldFixedLength(4)]
        public string IdentificacaoFicheiro;

        /// <summary>
        ///  Identificação da entidade de origem, = 5 dígitos para o NIB específico para o serviço RADC
        /// </summary>
        [FieldFixedLength(8)]
        public string IdEntOrigem;

        /// <summary>
        /// = 0005 Identificação da entidade de destino, será sempre fixo o valor do Banco (5 dígitos)
        /// </summary>
        [FieldFixedLength(8)]
        public int IdEntDestino;

        /// <summary>
        /// Identificação do ficheiro, num. K, para identificar o ficheiro, o valor deverá ser gerado automaticamente e ser incremental, a partir de um número igual a 1.
        /// </summary>
        [FieldFixedLength(10)]
        public int IdFfich;

        /// <summary>
        /// Este campo tem 2 significados, K pode ser 1 indica que este é o último ficheiro da compensação. O outro significado será o número do ultimo ficheiro da compensação caso se pretendam mais do que um ficheiro para o mesmo dia de compensação. Sempre K >= IDFFICH
        /// </summary>
        [FieldFixedLength(10)]
        public int IdUltFich;

        /// <summary>
        /// Identificação do fecho de compensação. S se for entregado em período D; N se for entregado em período LD
        /// </summary>
        [FieldFixedLength(1)]
        public string FechoCompensacao;

        /// <summary>
        /// Data de produção do ficheiro
        /// </summary>
        [FieldFixedLength(8)]
        public int DataProducaoFicheiro;

        /// <summary>
        ///  Filler
        /// </summary>
        [FieldOptional()]
        [FieldFixedLength(53)]
        public string Filler;
    }
}
