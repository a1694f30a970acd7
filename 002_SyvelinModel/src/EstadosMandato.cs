namespace Syvelin.Model
{
    /// <summary>
    /// Mandate states that count as inactive, by their seeded CodigoEstadoMandato.
    /// </summary>
    public enum EstadosDoMandato
    {
        Encerrado = 40,
        Inactivado = 70,
        Cancelado = 80
    }

    /// <summary>
    /// Seeded CodigoEstadoMandato of the state imported mandates start in: 20 (Inserido), the state
    /// a mandate with IBAN and BIC gets before its first collection.
    /// </summary>
    public enum EnumEstadoMandato
    {
        Futura = 20
    }
}
