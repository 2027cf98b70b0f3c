using System.Windows.Forms;
using System.Xml;
using CONTROLADOR;

namespace editor
{
    /// <summary>
    /// Parâmetros comuns a todas as medidas do ensaio.
    /// </summary>
    public class ConfigMedida
    {
        public bool inicio;         // Inicia a medida automaticamente, sem tocar em INICIO
        public string instrucao;
        public string imagem;
        public string observacao;
        public byte[] scanner;      // Chaves do scanner (gravadas só pela medida IR do HGI7000)

        public ConfigMedida()
        {
            scanner = new byte[4];
        }

        /// <summary>
        /// Lê os campos comuns da medida index de node, os mesmos que preencheXML grava.
        /// </summary>
        public void extraiXML(XmlDocument doc, string node, int index)
        {
            inicio = Utils.XMLextraiBool(doc, node + "/inicioAuto", index, false);
            instrucao = Utils.XMLextraiString(doc, node + "/instrucao", index, "");
            imagem = Utils.XMLextraiString(doc, node + "/imagem", index, "");
            observacao = Utils.XMLextraiString(doc, node + "/observacao", index, "");
        }

        /// <summary>
        /// Grava os campos comuns dentro do elemento da medida, como o CONTROLADOR os lê.
        /// </summary>
        public void preencheXML(XmlWriter w)
        {
            w.WriteElementString("inicioAuto", inicio.ToString());
            w.WriteElementString("instrucao", instrucao);
            w.WriteElementString("imagem", imagem);
            w.WriteElementString("observacao", observacao);
        }

        public void preencheControles(ControlInstrucaoImagemObs c, CheckBox inicioAuto, bool usaScanner)
        {
            // usaScanner (uso do scanner no ensaio): as chaves só são editadas no diálogo IR do HGI7000
            inicioAuto.Checked = inicio;
            c.textBoxInstrucao.Text = instrucao;
            c.textBoxImagem.Text = imagem;
            c.textBoxObservacao.Text = observacao;
        }

        public void extraiControles(ControlInstrucaoImagemObs c, CheckBox inicioAuto)
        {
            inicio = inicioAuto.Checked;
            instrucao = c.textBoxInstrucao.Text;
            imagem = c.textBoxImagem.Text;
            observacao = c.textBoxObservacao.Text;
        }
    }
}
