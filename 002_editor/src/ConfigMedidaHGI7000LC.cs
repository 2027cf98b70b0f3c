/*
 * Leakage-current measurement that adds switch flags S1–S13 and SF1–SF3, two DMT selectors, two
 * times and AC/DC current limits to the common fields. A new one starts with SF1–SF3 on, the other
 * switches off, both DMT selectors at 0, both times at 5 and both maxima at 500 with minima at 0.
 */
namespace editor
{
    public class ConfigMedidaHGI7000LC : ConfigMedida
    {
        public bool S1, S5, S7, S9, S10, S12, S13;
        public bool SF1, SF2, SF3;
        public int DMT1;    // 0 = T1, 1 = Bdm1, 2 = V110
        public int DMT2;    // 0 = T2, 1 = Bdm2
        public int tempo1;
        public int tempo2;
        public decimal CAmax;
        public decimal CCmax;
        public decimal CAmin;
        public decimal CCmin;

        // Valores iniciais dentro das faixas do diálogo (tempos 1-100, máximos 10-10000)
        public ConfigMedidaHGI7000LC()
        {
            SF1 = SF2 = SF3 = true;
            tempo1 = 5;
            tempo2 = 5;
            CAmax = 500;
            CCmax = 500;
        }

        // Copia todos os parâmetros de src para esta medida
        public void Clonar(ConfigMedidaHGI7000LC src)
        {
            // Fills this existing object in place, so its position in the list is kept. The
            // scanner array is not copied and stays this object's own.
            inicio = src.inicio;
            instrucao = src.instrucao;
            imagem = src.imagem;
            observacao = src.observacao;
            S1 = src.S1; S5 = src.S5; S7 = src.S7; S9 = src.S9;
            S10 = src.S10; S12 = src.S12; S13 = src.S13;
            SF1 = src.SF1; SF2 = src.SF2; SF3 = src.SF3;
            DMT1 = src.DMT1;
            DMT2 = src.DMT2;
            tempo1 = src.tempo1;
            tempo2 = src.tempo2;
            CAmax = src.CAmax;
            CCmax = src.CCmax;
            CAmin = src.CAmin;
            CCmin = src.CCmin;
        }
    }
}
