namespace CONTROLADOR
{
    // Impressora do ensaio (ConfigEnsaio.impressora)
    public class Impressora
    {
    }
}
