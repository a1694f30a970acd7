namespace Syvelin.Desktop.View.Administracao.Configuracao
{
    /// <summary>
    /// Phases of the first-run screen; InitViewModel names their meaning.
    /// </summary>
    public enum Fase
    {
        FaseInicio,
        Fase1,
        Fase2,
        Fase4,
        Fase5,
        Fase6,
        Fase7,
        FaseErro
    }
}
