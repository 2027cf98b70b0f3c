using System;

namespace CONTROLADOR
{
    // Resultados das medidas de rigidez dielétrica (Hi-Pot) de um ensaio
    [Serializable]
    public class ResultadoHP
    {
        public int quantMedidas;
        public ResultadoMedidaHP[] medidas;
        public bool resultado;          // resultado da etapa: true = aprovada

        // Usado pelo XmlSerializer (ensaio parcial)
        public ResultadoHP() { }

        // Cria todas as medidas: a leitura da EEPROM preenche os elementos sem criá-los
        public ResultadoHP(int n)
        {
            quantMedidas = n;
            medidas = new ResultadoMedidaHP[n];
            for (int i = 0; i < n; i++) medidas[i] = new ResultadoMedidaHP();
        }
    }

    [Serializable]
    public class ResultadoMedidaHP
    {
        public int v;                   // V
        public double i;                // mA
        public int resultado;           // Definicoes.RESULTADO (índice de HPResultado.texto)
    }

    // Texto do resultado da medida, indexado pelo código do resultado
    public static class HPResultado
    {
        public static string[] texto = { "APROVADO", "REPROVADO acima IMAX", "REPROVADO abaixo IMIN" };
    }
}
