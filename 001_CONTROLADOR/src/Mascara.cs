namespace CONTROLADOR
{
    // Máscara do ensaio (Form1.mascara): quando carregada, seu arquivo é gravado em rsc/config
    public class Mascara
    {
        public string arquivo;
        public bool carregada;
    }
}
