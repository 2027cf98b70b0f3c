using System;

namespace CONTROLADOR
{
    // Resultados das medidas de corrente de fuga de um ensaio
    [Serializable]
    public class ResultadoLC
    {
        public int quantMedidas;
        public ResultadoMedidaLC[] medidas;
        public bool resultado;          // resultado da etapa: true = aprovada

        // Tensões de alimentação (V); fases 2 e 3 ficam em Constantes.SUPER quando não lidas
        public ushort vAlim;
        public ushort vAlimF2 = Constantes.SUPER;
        public ushort vAlimF3 = Constantes.SUPER;

        // Usado pelo XmlSerializer (ensaio parcial)
        public ResultadoLC() { }

        // Cria todas as medidas: a leitura da EEPROM preenche os elementos sem criá-los
        public ResultadoLC(int n)
        {
            quantMedidas = n;
            medidas = new ResultadoMedidaLC[n];
            for (int i = 0; i < n; i++) medidas[i] = new ResultadoMedidaLC();
        }
    }

    [Serializable]
    public class ResultadoMedidaLC
    {
        public int ifuga;               // uA (LGI2000)
        public int ifugaCA;             // uA
        public int ifugaCC;             // uA
        public byte resultadoCA;
        public byte resultadoCC;
        public int resultado;           // Definicoes.RESULTADO (índice de LCResultado.texto)
    }

    // Texto do resultado da medida, indexado pelo código do resultado
    public static class LCResultado
    {
        public static string[] texto = { "APROVADO", "REPROVADO acima IMAX", "REPROVADO abaixo IMIN" };
    }
}
