using System;

namespace CONTROLADOR
{
    // Resultados das medidas de resistência de isolação de um ensaio
    [Serializable]
    public class ResultadoIR
    {
        public int quantMedidas;
        public ResultadoMedidaIR[] medidas;
        public bool resultado;          // resultado da etapa: true = aprovada

        // Usado pelo XmlSerializer (ensaio parcial)
        public ResultadoIR() { }

        // Cria todas as medidas: a leitura da EEPROM preenche os elementos sem criá-los
        public ResultadoIR(int n)
        {
            quantMedidas = n;
            medidas = new ResultadoMedidaIR[n];
            for (int i = 0; i < n; i++) medidas[i] = new ResultadoMedidaIR();
        }
    }

    [Serializable]
    public class ResultadoMedidaIR
    {
        public int v;                   // V
        public uint r;                  // kOhm
        public int resultado;           // Definicoes.RESULTADO (índice de IRResultado.texto)
    }

    // Texto do resultado da medida, indexado pelo código do resultado
    public static class IRResultado
    {
        public static string[] texto = { "APROVADO", "REPROVADO acima RMAX", "REPROVADO abaixo RMIN" };
    }
}
