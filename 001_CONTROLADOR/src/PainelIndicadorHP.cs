using System.Drawing;
using System.Windows.Forms;

namespace CONTROLADOR {
    // Indicador do ensaio de rigidez dielétrica (HP): tensão e corrente.
    public partial class PainelIndicadorHP : UserControl {
        public PainelIndicadorHP() {
            InitializeComponent();
        }

        // Mesmos modelos e mesmo texto que ExecutaEnsaioHP usa.
        public void ajustaLayout(byte testador) {
            switch (testador) {
                case Constantes.TESTADOR_5350:
                case Constantes.TESTADOR_5360:
                case Constantes.TESTADOR_56:
                    labelTitulo.Text = "Tensão suportável";
                    break;
            }
        }

        public void iniciaMedida() {
            PainelIndicador.estado(labelStatus, Color.Blue, "ENSAIANDO");
        }

        public void atualiza(Resultado resultado, int indexMedida) {
            labelTensao.BeginInvoke(
                new MethodInvoker(() => {
                    ResultadoMedidaHP medida = resultado.resultadoHP.medidas[indexMedida];
                    labelTensao.Text = medida.v.ToString() + " V";
                    labelCorrente.Text = (medida.i <= Definicoes.CORRENTE_MAX.HP ? medida.i.ToString() : "SUP") + " mA";
                }
                )
            );
        }

        public void finalizaMedida(Resultado resultado, int indexMedida) {
            PainelIndicador.resultado(labelStatus, resultado.resultadoHP.medidas[indexMedida].resultado);
            atualiza(resultado, indexMedida);
        }

        public void zera() {
            PainelIndicador.zera(labelStatus, labelTensao, labelCorrente);
        }
    }

    // Partes comuns aos painéis HP, IR, LC e TF, com o layout e as cores do PainelIndicadorGB.
    // Tudo é postado com BeginInvoke: os métodos são chamados pela thread do ensaio.
    internal static class PainelIndicador {
        // Título em cima, valores à esquerda (em "colunas" colunas) e o estado à direita, no tamanho do GB.
        public static void monta(UserControl painel, Label titulo, Label status, int colunas, params Label[] valores) {
            int linhas = (valores.Length + colunas - 1) / colunas;
            TableLayoutPanel tabela = new TableLayoutPanel();
            tabela.Dock = DockStyle.Fill;
            tabela.ColumnCount = colunas + 1;
            tabela.RowCount = linhas + 1;
            for (int i = 0; i < colunas; i++)
                tabela.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 70F / colunas));
            tabela.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 30F));
            tabela.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            for (int i = 0; i < linhas; i++)
                tabela.RowStyles.Add(new RowStyle(SizeType.Percent, 100F / linhas));
            titulo.Anchor = AnchorStyles.None;
            titulo.AutoSize = true;
            titulo.Font = new Font("Microsoft Sans Serif", 12F, FontStyle.Bold);
            tabela.Controls.Add(titulo, 0, 0);
            tabela.SetColumnSpan(titulo, colunas + 1);
            status.Dock = DockStyle.Fill;
            status.BorderStyle = BorderStyle.Fixed3D;
            status.Font = new Font("Microsoft Sans Serif", 9.75F, FontStyle.Bold);
            status.ForeColor = Color.White;
            status.TextAlign = ContentAlignment.MiddleCenter;
            tabela.Controls.Add(status, colunas, 1);
            tabela.SetRowSpan(status, linhas);
            for (int i = 0; i < valores.Length; i++) {
                valores[i].Dock = DockStyle.Fill;
                valores[i].BackColor = Color.White;
                valores[i].BorderStyle = BorderStyle.FixedSingle;
                valores[i].Font = new Font("Arial", linhas > 2 ? 11F : 14.25F, FontStyle.Bold);
                valores[i].TextAlign = ContentAlignment.MiddleCenter;
                tabela.Controls.Add(valores[i], i % colunas, 1 + i / colunas);
            }
            GroupBox grupo = new GroupBox();
            grupo.Dock = DockStyle.Fill;
            grupo.Controls.Add(tabela);
            painel.Controls.Add(grupo);
            painel.Size = new Size(315, 131);
        }

        // Cor e texto do estado, postados juntos.
        public static void estado(Label status, Color cor, string texto) {
            status.BeginInvoke(
                new MethodInvoker(() => {
                    status.BackColor = cor;
                    status.Text = texto;
                }
                )
            );
        }

        // Como no GB: qualquer código diferente de APROVADO é REPROVADO.
        public static void resultado(Label status, int resultado) {
            if (resultado == Definicoes.RESULTADO.APROVADO)
                estado(status, Color.Green, "APROVADO");
            else
                estado(status, Color.Red, "REPROVADO");
        }

        public static void zera(Label status, params Label[] valores) {
            estado(status, Color.LightGray, "");
            status.BeginInvoke(
                new MethodInvoker(() => {
                    foreach (Label valor in valores)
                        valor.Text = "";
                }
                )
            );
        }

        // PE701M e PE702: uma só corrente de fuga, IR sem tensão e TF com i_p (como Comunicacao e ResultadoTXT).
        public static bool testadorPE(byte testador) {
            return testador == Constantes.TESTADOR_PE701M || testador == Constantes.TESTADOR_PE702;
        }
    }
}
