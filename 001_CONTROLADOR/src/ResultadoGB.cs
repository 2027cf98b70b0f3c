using System;

namespace CONTROLADOR
{
    // Resultados das medidas de resistência de aterramento (Ground Bond) de um ensaio
    [Serializable]
    public class ResultadoGB
    {
        public int quantMedidas;
        public ResultadoMedidaGB[] medidas;
        public bool resultado;          // resultado da etapa: true = aprovada

        // Usado pelo XmlSerializer (ensaio parcial)
        public ResultadoGB() { }

        // Cria todas as medidas: a leitura da EEPROM preenche os elementos sem criá-los
        public ResultadoGB(int n)
        {
            quantMedidas = n;
            medidas = new ResultadoMedidaGB[n];
            for (int i = 0; i < n; i++) medidas[i] = new ResultadoMedidaGB();
        }
    }

    [Serializable]
    public class ResultadoMedidaGB
    {
        public double i;                // A (mA no LGI2000)
        public int r;                   // mOhm; 65535 = acima da faixa
        public int resultado;           // Definicoes.RESULTADO (índice de GBResultado.texto)
    }

    // Texto do resultado da medida, indexado pelo código do resultado
    public static class GBResultado
    {
        public static string[] texto = { "APROVADO", "REPROVADO acima RMAX", "REPROVADO abaixo RMIN" };
    }
}
