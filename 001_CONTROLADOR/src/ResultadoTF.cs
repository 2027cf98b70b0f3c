using System;

namespace CONTROLADOR
{
    // Resultados das medidas do ensaio funcional
    [Serializable]
    public class ResultadoTF
    {
        public int quantMedidas;
        public ResultadoMedidaTF[] medidas;
        public bool resultado;          // resultado da etapa: true = aprovada
        public int formaControle;       // TFFormaControle

        // Usado pelo XmlSerializer (ensaio parcial)
        public ResultadoTF() { }

        // Cria todas as medidas: a leitura da EEPROM preenche os elementos sem criá-los
        public ResultadoTF(int n)
        {
            quantMedidas = n;
            medidas = new ResultadoMedidaTF[n];
            for (int i = 0; i < n; i++) medidas[i] = new ResultadoMedidaTF();
        }
    }

    [Serializable]
    public class ResultadoMedidaTF
    {
        public double v;                // V
        public double i;                // A
        public double i_p;              // LGI2000: A ou VA, conforme formaControle
        public int pap;                 // VA
        public int pat;                 // W
        public double fp;
        public int resultado;           // Definicoes.RESULTADO (índice de TFResultado.texto)
    }

    // Texto do resultado da medida, indexado pelo código do resultado
    public static class TFResultado
    {
        public static string[] texto = { "APROVADO", "REPROVADO acima VMAX", "REPROVADO abaixo VMIN",
                                          "REPROVADO acima IMAX", "REPROVADO abaixo IMIN",
                                          "REPROVADO acima PMAX", "REPROVADO abaixo PMIN",
                                          "REPROVADO acima PAPMAX", "REPROVADO abaixo PAPMIN",
                                          "REPROVADO acima PATMAX", "REPROVADO abaixo PATMIN",
                                          "REPROVADO acima FPMAX", "REPROVADO abaixo FPMIN" };
    }
}
