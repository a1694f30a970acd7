namespace Syvelin.Model.Layout.BaseDados {
    using System;
    using FileHelpers;

    /// <summary>
    /// One direct debit movement a line of the movements export. Dates are dd-MM-yyyy and
    /// amounts use a decimal comma; an absent date is written as an empty column.
    /// </summary>
    [IgnoreFirst(1)]
    [DelimitedRecord(";")]
    [Joiner(";")]
    public class LayoutMovimentosDD {

        [FieldOrder(1), FieldTitle("Referencia Ficheiro")]
        public string ReferenciaFicheiro;

        [FieldOrder(2), FieldTitle("Nr Lote")]
        public int NrLote;

        [FieldOrder(3), FieldTitle("Nr Mandato")]
        public string NrMandato;

        [FieldOrder(4), FieldQuoted(), FieldTitle("Nome Cliente")]
        public string NomeCliente;

        [FieldOrder(5), FieldTitle("IBAN")]
        public string IBAN;

        [FieldOrder(6), FieldConverter(ConverterKind.Decimal, ","), FieldTitle("Montante")]
        public decimal Montante;

        [FieldOrder(7), FieldQuoted(), FieldTitle("Ref Movimento")]
        public string RefMovimento;

        [FieldOrder(8), FieldConverter(ConverterKind.Date, "dd-MM-yyyy"), FieldTitle("Dt Processamento")]
        public DateTime? DtProcessamento;

        [FieldOrder(9), FieldConverter(ConverterKind.Date, "dd-MM-yyyy"), FieldTitle("Dt Liquidacao")]
        public DateTime? DtLiquidacao;

        [FieldOrder(10), FieldConverter(ConverterKind.Date, "dd-MM-yyyy"), FieldTitle("Dt Retorno")]
        public DateTime? DtRetorno;

        [FieldOrder(11), FieldTitle("Cod Retorno")]
        public string CodRetorno;
    }

    /// <summary>
    /// One credit transfer movement a line of the movements export. Dates are dd-MM-yyyy and
    /// amounts use a decimal comma; an absent date is written as an empty column.
    /// </summary>
    [IgnoreFirst(1)]
    [DelimitedRecord(";")]
    [Joiner(";")]
    public class LayoutMovimentosTC {

        [FieldOrder(1), FieldTitle("Referencia Ficheiro")]
        public string ReferenciaFicheiro;

        [FieldOrder(2), FieldTitle("Nr Lote")]
        public int NrLote;

        [FieldOrder(3), FieldQuoted(), FieldTitle("Nome Beneficiario")]
        public string NomeBeneficiario;

        [FieldOrder(4), FieldTitle("IBAN")]
        public string IBAN;

        [FieldOrder(5), FieldConverter(ConverterKind.Decimal, ","), FieldTitle("Montante")]
        public decimal Montante;

        [FieldOrder(6), FieldTitle("Moeda")]
        public string Moeda;

        [FieldOrder(7), FieldQuoted(), FieldTitle("Ref Ordenante")]
        public string RefOrdenante;

        [FieldOrder(8), FieldConverter(ConverterKind.Date, "dd-MM-yyyy"), FieldTitle("Dt Processamento")]
        public DateTime? DtProcessamento;

        [FieldOrder(9), FieldConverter(ConverterKind.Date, "dd-MM-yyyy"), FieldTitle("Dt Liquidacao")]
        public DateTime? DtLiquidacao;

        [FieldOrder(10), FieldTitle("Motivo Transferencia")]
        public string MotivoTransferencia;

        [FieldOrder(11), FieldConverter(ConverterKind.Date, "dd-MM-yyyy"), FieldTitle("Dt Retorno")]
        public DateTime? DtRetorno;

        [FieldOrder(12), FieldQuoted(), FieldTitle("Estado")]
        public string Estado;

        [FieldOrder(13), FieldTitle("Cod Retorno")]
        public string CodRetorno;
    }
}
