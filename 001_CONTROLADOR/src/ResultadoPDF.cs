/*
 * Builds a PDF report for one electrical safety test result, saves it under a file name that is
 * not already taken, and can send it to the printer. gravaResultadoPDF drives everything: it picks
 * the path, draws the fixed header blocks top-down on the first page while moving the shared y
 * cursor offset, and then calls the per-section table writers in the order stored in the result.
 * Each section writer works out how many 15-point rows a measurement needs and calls novaPagina
 * when the block would pass y 792. It relies on insereObservacao and insereInstrucao to advance
 * offset by the rows it reserved. Finished pages and their graphics are kept in pages and gfxs, so
 * insereNumeracao can stamp "Pág n/N" on every page just before the document is saved.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.IO;
using System.Diagnostics;
using System.Drawing.Printing;

using PdfSharpCore.Pdf;
using PdfSharpCore.Drawing;
using Serilog;

namespace CONTROLADOR
{
	/// <summary>
	/// Holds all drawing state for one report: the document, the current page and its graphics, the
	/// y cursor and the running measurement number. ordem, pages and gfxs start fresh only in the
	/// constructors and are never reset in gravaResultadoPDF, so numbering and the page count
	/// assume one gravaResultadoPDF call per instance.
	/// </summary>
	class ResultadoPDF
	{
        Form1 pai;
		/// <summary>
		/// Source of every value printed: header data, the section order, the final verdict and the
		/// per-section measurement lists.
		/// </summary>
		Resultado resultado;
        /// <summary>
        /// Per-measurement configuration (observations, instructions, limits). It is null when the
        /// second constructor is used. Every read of it is behind mostraObs, mostraInstru or
        /// mostraConfig, which that constructor turns off, or behind the explicit null check in
        /// geraPDFLC.
        /// </summary>
        ConfigEnsaio ensaio;

        /// <summary>
        /// The PDF being built; pages are added to it by gravaResultadoPDF and novaPagina, and it
        /// is saved once at the end.
        /// </summary>
        PdfDocument document;
        PdfPage page;
        /// <summary>
        /// Graphics for the current page only. Every draw call goes through this field, so it must
        /// be replaced together with page whenever a page is added.
        /// </summary>
        XGraphics gfx;
        /// <summary>
        /// Earlier pages in order, with their graphics kept at the same index in gfxs. The current
        /// page is not in these lists until novaPagina moves it there, which is why insereNumeracao
        /// adds one to the count.
        /// </summary>
        List<PdfPage> pages;
        List<XGraphics> gfxs;

        /// <summary>
        /// Fonts shared by all writers; fontInstrucao is the smaller font whose measured width (341
        /// points) decides how observations and instructions are split.
        /// </summary>
        XFont fontTitulo;
        XFont fontTexto;
        XFont fontTextoBold;
        XFont fontInstrucao;
        /// <summary>
        /// penBarra is created with the other pens but no drawing in this class passes it; table
        /// borders use penTabela.
        /// </summary>
        XPen penBarra;
        XPen penTabela;
        XPen penCabecalhoRalnolor;
        /// <summary>
        /// Running number printed in the Ordem column. It is incremented once per measurement
        /// across all sections, so if HP prints two rows and IR follows with three, IR shows 3, 4
        /// and 5.
        /// </summary>
        int ordem = 1;
        /// <summary>
        /// Height of one table row in points. Every page-fit test multiplies it by the number of
        /// rows a block will take.
        /// </summary>
        int lineHeight = 15;
        /// <summary>
        /// Current y position in points, measured down from the top of the current page. Each
        /// drawing step moves it by the height of what it drew, and novaPagina sets it back to the
        /// top.
        /// </summary>
        int offset;
        /// <summary>
        /// Report options: configuration rows, instruction rows, observation rows, signature lines
        /// and printing after saving.
        /// </summary>
        bool mostraConfig;
        bool mostraInstru;
        bool mostraObs;
        bool mostraResponsavel;
        bool imprime;
        /// <summary>
        /// Target folder. When it is null or empty, gravaResultadoPDF falls back to a folder next
        /// to the executable.
        /// </summary>
        string diretorioResultados;
        /// <summary>
        /// File name options, used only when the result has an id: tipoNome adds the equipment type
        /// as a prefix, and dataHoraNome adds the timestamp as a suffix.
        /// </summary>
        bool tipoNome;
        bool dataHoraNome;

        ILogger log;

        /// <summary>
        /// Builds a report driven by the saved configuration. It copies the display, print and
        /// naming options, then prepares fonts, pens and page lists before any drawing can happen.
        /// </summary>
        public ResultadoPDF(Form1 _pai, ConfigEnsaio _ensaio, Resultado _resultado)
        {
            pai = _pai;
            ensaio = _ensaio;
            resultado = _resultado;

            mostraConfig = ensaio.gravacaoResultados.PDFmostraConfig;
            mostraInstru = ensaio.gravacaoResultados.PDFmostraInstru;
            // Observations are always enabled here, whatever the stored options say; only the
            // second constructor turns them off.
            mostraObs = true;
            mostraResponsavel = ensaio.gravacaoResultados.PDFmostraResponsavel;
            imprime = ensaio.gravacaoResultados.PDFImprime;
            diretorioResultados = ensaio.gravacaoResultados.diretorioResultados;
            tipoNome = _ensaio.gravacaoResultados.tipoNome;
            dataHoraNome = _ensaio.gravacaoResultados.dataHoraNome;

            // Must run before gravaResultadoPDF, because every drawing step needs the fonts and
            // pens, and novaPagina appends to the page lists created here.
            iniciaGFX();

            log = Log.ForContext<Comunicacao>();
        }

        /// <summary>
        /// Builds a report from a result alone, with no configuration. All optional blocks are off
        /// and ensaio is null, so the measurement rows hold only the result and the reading.
        /// mostraResponsavel keeps its default false, so no signature lines are drawn.
        /// diretorioResultados stays null, so the default folder is used.
        /// </summary>
        public ResultadoPDF(Form1 _pai, Resultado _resultado)
        {
            pai = _pai;
            resultado = _resultado;
            ensaio = null;

            mostraConfig = false;
            mostraInstru = false;
            mostraObs = false;
            imprime = false;
            tipoNome = false;
            dataHoraNome = false;

            iniciaGFX();

            log = Log.ForContext<Comunicacao>();
        }

        /// <summary>
        /// Creates the fonts and pens shared by all drawing methods and empty page lists. Both
        /// constructors call it, so a report never starts with leftover pages.
        /// </summary>
        void iniciaGFX()
        {
            //aponta as fontes que serão utilizadas;
            fontTitulo = new XFont("Times New Roman", 20, XFontStyle.Bold);
            fontTexto = new XFont("Times New Roman", 12, XFontStyle.Regular);
            fontTextoBold = new XFont("Times New Roman", 12, XFontStyle.Bold);
            fontInstrucao = new XFont("Times New Roman", 10, XFontStyle.Regular);

            //aponta os pens que serão utilizados
            penBarra = new XPen(XColors.Black, 2);
            penTabela = new XPen(XColors.Black, 1);
            // Light-gray pen used only for the fixed credit boxes at the top of each page.
            penCabecalhoRalnolor = new XPen(XColors.LightGray,1);

            pages = new List<PdfPage>();
            gfxs = new List<XGraphics>();
        }

        /// <summary>
        /// Writes the whole report. It returns the full path of the saved PDF, or null when drawing
        /// or saving throws. A failure to print afterwards is reported to the user but still
        /// returns the path, because the file already exists by then.
        /// </summary>
        public string gravaResultadoPDF()
        {
            // fg has two uses in turn: it first records whether any typed-data row was drawn, then
            // is set to true after a successful save, and that value allows printing.
            bool fg = false;

            string path;
            // Default folder: the "resultados" subfolder of the executable's folder if it exists,
            // otherwise the executable's folder itself. A configured folder is used as given, with
            // no existence check.
            if (String.IsNullOrEmpty(diretorioResultados))
            {
                path = Path.GetDirectoryName(Application.ExecutablePath) + "\\resultados";
                if (!Directory.Exists(path)) path = Path.GetDirectoryName(Application.ExecutablePath);
            }
            else
            {
                path = diretorioResultados;
            }

            // Only warns. Execution carries on, so if the folder really cannot be written,
            // document.Save throws later, and the catch below shows its own message and returns
            // null.
            if (!Utils.IsDirectoryWritable(path)) MessageBox.Show("Não é possível escrever no diretório selecionado. Isso pode ser causado pela ausência de permissão de escrita do Windows para o usuário atual nesse diretório, ou pelo bloqueio de um antivírus.", "Erro de gravação", MessageBoxButtons.OK, MessageBoxIcon.Error);

            // The trailing separator lets the name parts below be appended directly.
            path = path + "\\";

            // Without an id, the timestamp alone names the file and the tipoNome and dataHoraNome
            // options are ignored. The format uses only dashes between day, month, year, hour,
            // minute and second, so it contains no character that is invalid in a Windows file
            // name.
            if (String.IsNullOrEmpty(resultado.id))
                path = path + resultado.data.ToString("dd-MM-yyyy-HH-mm-ss");
            else
            {
                // With an id, the name is built as optional "type_", then Utils.nomeArquivo
                // applied to the id, then an optional "_timestamp". For example, with both options
                // on, type "X" and id "A1" give "X_" + nomeArquivo("A1") + "_" + timestamp.
                if (tipoNome) path = path + resultado.tipoEquipamento + "_";
                path += Utils.nomeArquivo(resultado.id);
                if (dataHoraNome) path = path + "_" + resultado.data.ToString("dd-MM-yyyy-HH-mm-ss");
            }

            string nome = path + ".pdf";

            // Never overwrites a file: if "name.pdf" exists it tries "name(2).pdf", then
            // "name(3).pdf", and so on until a free name is found.
            int numeroCopia = 2;
            while (File.Exists(nome))
            {
                nome = path + "(" + numeroCopia.ToString() + ").pdf";
                numeroCopia++;
            }

            // One try covers all drawing and the save. Any exception from a draw call, a lookup
            // table or the save lands in the catch, and no file is written because Save is the
            // last step.
            try
            {
                document = new PdfDocument();
                document.Info.Title = "Relatório segurança elétrica";
                
                //determina a primeira página do documento
                page = document.AddPage();

                //aponta o gfx para o documento que se quer editar
                //gfx sempre deve estar apontando para a página que está sendo editada
                gfx = XGraphics.FromPdfPage(page);

                // The first page starts drawing 50 points from the top. desenhaCabecalhoRalnolor
                // adds 45 to that, so the title box starts at 95.
                offset = 50;
                // The credit box is drawn at fixed y 50 to 90 and moves offset from 50 to 95, so
                // the title and logo band below starts at 95.
                desenhaCabecalhoRalnolor();

                //desenha o título e o logo Ralnolor
                if (resultado.dadosEmpresa != null)
                {
                    // When the company block will be drawn under the title, the title goes to the
                    // top-left of its 330 by 90 box so it stays clear of that block; otherwise it
                    // is centered in the box.
                    if (resultado.dadosEmpresa.mostrarRelatorio)
                        gfx.DrawString("Ensaio de segurança elétrica", fontTitulo, XBrushes.Black, new XRect(50, offset, 330, 90), XStringFormats.TopLeft);
                    else
                        gfx.DrawString("Ensaio de segurança elétrica", fontTitulo, XBrushes.Black, new XRect(50, offset, 330, 90), XStringFormats.Center);
                }
                else
                    gfx.DrawString("Ensaio de segurança elétrica", fontTitulo, XBrushes.Black, new XRect(50, offset, 330, 90), XStringFormats.Center);

                // The path is relative, so it is resolved against the process's current working
                // directory. When the file is missing the logo is skipped and the layout is
                // unchanged.
                if (File.Exists("rsc/logo_220x100.png"))
                {
                    XImage img = XImage.FromFile("rsc/logo_220x100.png");
                    // Converts pixels to points (72 per inch) at the image's resolution. For
                    // example, 220 pixels at 96 dpi gives 220 * 72 / 96 = 165 points.
                    double width = img.PixelWidth * 72 / img.HorizontalResolution;
                    double height = img.PixelHeight * 72 / img.HorizontalResolution;
                    // Centers the logo vertically in a 100-point band starting at offset. For
                    // example, a 75-point-tall image at offset 95 is drawn at y 95 + 12.5 = 107.5,
                    // from x 380.
                    gfx.DrawImage(img, 380, offset + (100 - height) / 2, width, height);
                }

                // Moves from 95 to 120, the top of the company box. The title box itself still
                // reaches down to 185.
                offset += 25;

                //desenha os dados da empresa (se necessário)
                if (resultado.dadosEmpresa != null)
                {
                    // Draws a 280 by 65 box from x 50 to 330. Both branches advance offset by 80
                    // in total (20 + 10 + 10 + 10 + 30 here, 80 in the else), so the next block
                    // starts at the same y, 200 on the first page, whether or not the company data
                    // is shown.
                    if (resultado.dadosEmpresa.mostrarRelatorio)
                    {
                        //tabela de texto
                        gfx.DrawLine(penTabela, 50, offset, 330, offset);
                        gfx.DrawLine(penTabela, 50, offset + 65, 330, offset + 65);
                        gfx.DrawLine(penTabela, 50, offset, 50, offset + 65);
                        gfx.DrawLine(penTabela, 330, offset, 330, offset + 65);

                        // The first company line is centered in a 20-point band in the normal
                        // font. Lines two to five follow in 10-point steps in the smaller font, so
                        // all five fit inside the 65-point box.
                        gfx.DrawString(resultado.dadosEmpresa.linha1, fontTexto, XBrushes.Black, new XRect(54, offset + 2, 276, 20), XStringFormats.Center);
                        offset += 20;
                        gfx.DrawString(resultado.dadosEmpresa.linha2, fontInstrucao, XBrushes.Black, new XRect(54, offset + 2, 276, 20), XStringFormats.TopLeft);
                        offset += 10;
                        gfx.DrawString(resultado.dadosEmpresa.linha3, fontInstrucao, XBrushes.Black, new XRect(54, offset + 2, 276, 20), XStringFormats.TopLeft);
                        offset += 10;
                        gfx.DrawString(resultado.dadosEmpresa.linha4, fontInstrucao, XBrushes.Black, new XRect(54, offset + 2, 276, 20), XStringFormats.TopLeft);
                        offset += 10;
                        gfx.DrawString(resultado.dadosEmpresa.linha5, fontInstrucao, XBrushes.Black, new XRect(54, offset + 2, 276, 20), XStringFormats.TopLeft);
                        offset += 30;

                    }
                    else
                        offset += 80;
                }
                else
                    offset += 80;

                //desenha os dados do cliente (se necessário)
                if (resultado.dadosCliente != null)
                {
                    // Client table with a title row and two data rows. Starting at y 200, the rows
                    // begin at 200, 220 and 240, the closing line is at 260 and offset ends at
                    // 280, leaving a 20-point gap.
                    if (resultado.dadosCliente.mostrarRelatorio)
                    {
                        // All horizontal borders are drawn up front. The one at +60 closes the
                        // table after the address row; each row then draws only its own vertical
                        // borders.
                        gfx.DrawLine(penTabela, 50, offset, 545, offset);
                        gfx.DrawLine(penTabela, 50, offset + 20, 545, offset + 20);
                        gfx.DrawLine(penTabela, 50, offset + 40, 545, offset + 40);
                        gfx.DrawLine(penTabela, 50, offset + 60, 545, offset + 60);
                        gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                        gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                        gfx.DrawString("Cliente", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 495, 20), XStringFormats.Center);
                        offset += 20;

                        gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                        // The label column runs from 50 to 120 and the value from 124. This
                        // 70-point label width is reused by most rows of the report.
                        gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
                        gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                        gfx.DrawString("Nome", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 70, 20), XStringFormats.TopLeft);
                        gfx.DrawString(resultado.dadosCliente.nome, fontTexto, XBrushes.Black, new XRect(124, offset + 2, 130, 20), XStringFormats.TopLeft);
                        offset += 20;

                        gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                        gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
                        gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                        gfx.DrawString("Endereço", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 70, 20), XStringFormats.TopLeft);
                        gfx.DrawString(resultado.dadosCliente.endereco, fontTexto, XBrushes.Black, new XRect(124, offset + 2, 130, 20), XStringFormats.TopLeft);
                        // Adds 20 for the address row plus a 20-point gap below the closing line.
                        offset += 40;
                    }
                }

                //desenha os dados do ensaiador
                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                gfx.DrawString("Ensaio", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 495, 20), XStringFormats.Center);
                offset += 20;

                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
                gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                gfx.DrawString("Data-Hora", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 66, 20), XStringFormats.TopLeft);
                gfx.DrawString(resultado.data.ToString("dd/MM/yyyy HH:mm:ss"), fontTexto, XBrushes.Black, new XRect(124, offset + 2, 176, 20), XStringFormats.TopLeft);
                // The operator cell (300 to 545) is drawn only when an operator was filled in;
                // otherwise the date cell simply runs on with no divider.
                if (!String.IsNullOrEmpty(resultado.operador))
                {
                    gfx.DrawLine(penTabela, 300, offset, 300, offset + 20);
                    gfx.DrawLine(penTabela, 370, offset, 370, offset + 20);

                    gfx.DrawString("Operador", fontTextoBold, XBrushes.Black, new XRect(304, offset + 2, 66, 20), XStringFormats.TopLeft);
                    gfx.DrawString(resultado.operador, fontTexto, XBrushes.Black, new XRect(374, offset + 2, 171, 20), XStringFormats.TopLeft);
                }
                offset += 20;

                // The row appears when either value is filled in; the empty one is drawn as blank
                // text in its cell.
                if (!String.IsNullOrEmpty(resultado.temperaturaPreenchido) || !String.IsNullOrEmpty(resultado.umidadePreenchido))
                {
                    gfx.DrawLine(penTabela, 50, offset, 545, offset);
                    gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                    gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
                    gfx.DrawLine(penTabela, 300, offset, 300, offset + 20);
                    gfx.DrawLine(penTabela, 370, offset, 370, offset + 20);
                    gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                    gfx.DrawString("Temp.", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 66, 20), XStringFormats.TopLeft);
                    gfx.DrawString(resultado.temperaturaPreenchido, fontTexto, XBrushes.Black, new XRect(124, offset + 2, 176, 20), XStringFormats.TopLeft);

                    gfx.DrawString("Umidade", fontTextoBold, XBrushes.Black, new XRect(304, offset + 2, 66, 20), XStringFormats.TopLeft);
                    gfx.DrawString(resultado.umidadePreenchido, fontTexto, XBrushes.Black, new XRect(374, offset + 2, 171, 20), XStringFormats.TopLeft);
                    offset += 20;
                }

                // ponto is a cursor along the row. The model cell occupies 250 points, so the
                // serial cell starts at 300 after a model, or at 50 when there is no model.
                if (!String.IsNullOrEmpty(resultado.tipoEquipamento) || !String.IsNullOrEmpty(resultado.id))
                {
                    int ponto = 50;
                    gfx.DrawLine(penTabela, 50, offset, 545, offset);
                    gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                    if (!String.IsNullOrEmpty(resultado.tipoEquipamento))
                    {
                        gfx.DrawLine(penTabela, ponto, offset, ponto, offset + 20);
                        gfx.DrawLine(penTabela, ponto + 70, offset, ponto + 70, offset + 20);

                        gfx.DrawString("Modelo", fontTextoBold, XBrushes.Black, new XRect(ponto + 4, offset + 2, 66, 20), XStringFormats.TopLeft);
                        gfx.DrawString(resultado.tipoEquipamento, fontTexto, XBrushes.Black, new XRect(ponto + 74, offset + 2, 176, 20), XStringFormats.TopLeft);
                        ponto += 250;
                    }
                    if (!String.IsNullOrEmpty(resultado.id))
                    {
                        gfx.DrawLine(penTabela, ponto, offset, ponto, offset + 20);
                        gfx.DrawLine(penTabela, ponto + 70, offset, ponto + 70, offset + 20);

                        gfx.DrawString("Serial", fontTextoBold, XBrushes.Black, new XRect(ponto + 4, offset + 2, 66, 20), XStringFormats.TopLeft);
                        gfx.DrawString(resultado.id, fontTexto, XBrushes.Black, new XRect(ponto + 74, offset + 2, 171, 20), XStringFormats.TopLeft);
                    }

                    offset += 20;
                }

                // The row appears when any of the three values is filled in, and always draws all
                // three label and value cells.
                if (!String.IsNullOrEmpty(resultado.equipSobTestePA) || !String.IsNullOrEmpty(resultado.equipSobTesteClasseProt) || !String.IsNullOrEmpty(resultado.equipSobTesteRede))
                {
                    gfx.DrawLine(penTabela, 50, offset, 545, offset);
                    gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                    gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
                    gfx.DrawLine(penTabela, 150, offset, 150, offset + 20);
                    gfx.DrawLine(penTabela, 220, offset, 220, offset + 20);
                    gfx.DrawLine(penTabela, 250, offset, 250, offset + 20);
                    gfx.DrawLine(penTabela, 330, offset, 330, offset + 20);
                    gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                    gfx.DrawString("Parte apl.", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 66, 20), XStringFormats.TopLeft);
                    gfx.DrawString(resultado.equipSobTestePA, fontTexto, XBrushes.Black, new XRect(124, offset + 2, 66, 20), XStringFormats.TopLeft);
                    gfx.DrawString("Classe", fontTextoBold, XBrushes.Black, new XRect(154, offset + 2, 66, 20), XStringFormats.TopLeft);
                    gfx.DrawString(resultado.equipSobTesteClasseProt, fontTexto, XBrushes.Black, new XRect(224, offset + 2, 66, 20), XStringFormats.TopLeft);
                    gfx.DrawString("Rede", fontTextoBold, XBrushes.Black, new XRect(254, offset + 2, 66, 20), XStringFormats.TopLeft);
                    // The network code is compared exactly. Any value other than the three known
                    // codes leaves the value cell empty.
                    if (resultado.equipSobTesteRede == "EIP")
                        gfx.DrawString("Equipamento instalado permanentemente", fontTexto, XBrushes.Black, new XRect(334, offset + 2, 141, 20), XStringFormats.TopLeft);
                    else if (resultado.equipSobTesteRede == "CND")
                        gfx.DrawString("Cordão de alimentação não destacável", fontTexto, XBrushes.Black, new XRect(334, offset + 2, 141, 20), XStringFormats.TopLeft);
                    else if (resultado.equipSobTesteRede == "CAD")
                        gfx.DrawString("Cordão de alimentação destacável", fontTexto, XBrushes.Black, new XRect(334, offset + 2, 141, 20), XStringFormats.TopLeft);
                    offset += 20;
                }

                // Long program file names are shortened from the left, so the end of the path (the
                // file name) stays visible.
                if (!String.IsNullOrEmpty(resultado.arquivoEnsaio))
                {
                    gfx.DrawLine(penTabela, 50, offset, 545, offset);
                    gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                    gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
                    gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                    gfx.DrawString("Programa", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 100, 20), XStringFormats.TopLeft);
                    string nomeArquivoAbreviado=resultado.arquivoEnsaio;
                    // Names up to 425 points wide are drawn unchanged. Longer ones lose one
                    // leading character at a time until "..." plus the rest fits, then get the
                    // ellipsis prepended, so the result never exceeds 425 points.
                    if (gfx.MeasureString(nomeArquivoAbreviado, fontTexto).Width>425)
                    {
                        while (gfx.MeasureString("..."+ nomeArquivoAbreviado, fontTexto).Width > 425)
                        {
                            nomeArquivoAbreviado=nomeArquivoAbreviado.Substring(1);
                        }
                        nomeArquivoAbreviado="..." + nomeArquivoAbreviado;
                    }
                    gfx.DrawString(nomeArquivoAbreviado, fontTexto, XBrushes.Black, new XRect(124, offset + 2, 391, 20), XStringFormats.TopLeft);
                    offset += 20;
                }

                if (!String.IsNullOrEmpty(resultado.referencia))
                {
                    gfx.DrawLine(penTabela, 50, offset, 545, offset);
                    gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                    gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
                    gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                    gfx.DrawString("Referência", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 100, 20), XStringFormats.TopLeft);
                    gfx.DrawString(resultado.referencia, fontTexto, XBrushes.Black, new XRect(124, offset + 2, 391, 20), XStringFormats.TopLeft);
                    offset += 20;
                }

                // Closes the last row of the test data table and leaves a 20-point gap.
                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                offset += 20;

                //desenha os dados do testador (se necessário)
                if (resultado.dadosTestador != null)
                {
                    // The tester table works like the client table: all horizontal borders are
                    // drawn first, then a title row and a model and serial row.
                    if (resultado.dadosTestador.mostrarRelatorio)
                    {
                        gfx.DrawLine(penTabela, 50, offset, 545, offset);
                        gfx.DrawLine(penTabela, 50, offset + 20, 545, offset + 20);
                        gfx.DrawLine(penTabela, 50, offset + 40, 545, offset + 40);
                        gfx.DrawLine(penTabela, 50, offset + 60, 545, offset + 60);
                        gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                        gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                        gfx.DrawString("Testador", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 495, 20), XStringFormats.Center);
                        offset += 20;

                        gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                        gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
                        gfx.DrawLine(penTabela, 250, offset, 250, offset + 20);
                        gfx.DrawLine(penTabela, 360, offset, 360, offset + 20);
                        gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                        gfx.DrawString("Modelo", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 70, 20), XStringFormats.TopLeft);
                        gfx.DrawString(resultado.dadosTestador.modelo, fontTexto, XBrushes.Black, new XRect(124, offset + 2, 130, 20), XStringFormats.TopLeft);
                        gfx.DrawString("Número de série", fontTextoBold, XBrushes.Black, new XRect(254, offset + 2, 70, 20), XStringFormats.TopLeft);
                        gfx.DrawString(resultado.dadosTestador.numSerie, fontTexto, XBrushes.Black, new XRect(364, offset + 2, 180, 20), XStringFormats.TopLeft);
                        offset += 20;

                        // The calibration row is added when any of its four fields is filled in.
                        // Empty fields are drawn as blank cells, so the nine column dividers are
                        // always present.
                        if (!String.IsNullOrEmpty(resultado.dadosTestador.certCalibracao) || !String.IsNullOrEmpty(resultado.dadosTestador.dataCalibracao) || !String.IsNullOrEmpty(resultado.dadosTestador.validadeCalibracao) || !String.IsNullOrEmpty(resultado.dadosTestador.orgaoCalibrador))
                        {
                            gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                            gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
                            gfx.DrawLine(penTabela, 195, offset, 195, offset + 20);
                            gfx.DrawLine(penTabela, 230, offset, 230, offset + 20);
                            gfx.DrawLine(penTabela, 295, offset, 295, offset + 20);
                            gfx.DrawLine(penTabela, 350, offset, 350, offset + 20);
                            gfx.DrawLine(penTabela, 415, offset, 415, offset + 20);
                            gfx.DrawLine(penTabela, 455, offset, 455, offset + 20);
                            gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                            gfx.DrawString("Calibração", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 100, 20), XStringFormats.TopLeft);
                            gfx.DrawString(resultado.dadosTestador.certCalibracao, fontTexto, XBrushes.Black, new XRect(124, offset + 2, 100, 20), XStringFormats.TopLeft);
                            gfx.DrawString("Data", fontTextoBold, XBrushes.Black, new XRect(199, offset + 2, 100, 20), XStringFormats.TopLeft);
                            gfx.DrawString(resultado.dadosTestador.dataCalibracao, fontTexto, XBrushes.Black, new XRect(234, offset + 2, 100, 20), XStringFormats.TopLeft);
                            gfx.DrawString("Validade", fontTextoBold, XBrushes.Black, new XRect(299, offset + 2, 100, 20), XStringFormats.TopLeft);
                            gfx.DrawString(resultado.dadosTestador.validadeCalibracao, fontTexto, XBrushes.Black, new XRect(354, offset + 2, 100, 20), XStringFormats.TopLeft);
                            gfx.DrawString("Orgão", fontTextoBold, XBrushes.Black, new XRect(419, offset + 2, 100, 20), XStringFormats.TopLeft);
                            gfx.DrawString(resultado.dadosTestador.orgaoCalibrador, fontTexto, XBrushes.Black, new XRect(459, offset + 2, 100, 20), XStringFormats.TopLeft);
                            offset += 20;
                        }

                        // A 20-point gap after the tester table.
                        offset += 20;

                    }
                }//fim dados testador

                //desenha os dados digitados pelo usuário
                fg = false;
                // The typed data has six fixed slots, checked in order. mostrar, nome and valor
                // must each have at least six entries. Each shown slot is a full bordered row with
                // the label cell from 50 to 200.
                for (int i = 0; i < 6; i++)
                {
                    if (resultado.dadosDigitados.mostrar[i])
                    {
                        gfx.DrawLine(penTabela, 50, offset, 545, offset);
                        gfx.DrawLine(penTabela, 50, offset + 20, 545, offset + 20);
                        gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                        gfx.DrawLine(penTabela, 200, offset, 200, offset + 20);
                        gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                        gfx.DrawString(resultado.dadosDigitados.nome[i], fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 150, 20), XStringFormats.TopLeft);
                        gfx.DrawString(resultado.dadosDigitados.valor[i], fontTexto, XBrushes.Black, new XRect(204, offset + 2, 345, 20), XStringFormats.TopLeft);
                        offset += 20;

                        fg = true;
                    }
                }
                // Same layout for the second group of six slots, which continues directly under
                // the first with no gap between them.
                for (int i = 0; i < 6; i++)
                {
                    if (resultado.dadosDigitadosFinal.mostrar[i])
                    {
                        gfx.DrawLine(penTabela, 50, offset, 545, offset);
                        gfx.DrawLine(penTabela, 50, offset + 20, 545, offset + 20);
                        gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
                        gfx.DrawLine(penTabela, 200, offset, 200, offset + 20);
                        gfx.DrawLine(penTabela, 545, offset, 545, offset + 20);

                        gfx.DrawString(resultado.dadosDigitadosFinal.nome[i], fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 150, 20), XStringFormats.TopLeft);
                        gfx.DrawString(resultado.dadosDigitadosFinal.valor[i], fontTexto, XBrushes.Black, new XRect(204, offset + 2, 345, 20), XStringFormats.TopLeft);
                        offset += 20;

                        fg = true;
                    }
                }
                // The 20-point gap is added only when at least one typed row was drawn, so an
                // empty block leaves no extra space.
                if (fg) offset += 20;


                //desenha o resultado final
                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                gfx.DrawLine(penTabela, 50, offset + 40, 545, offset + 40);
                gfx.DrawLine(penTabela, 50, offset, 50, offset + 40);
                gfx.DrawLine(penTabela, 150, offset, 150, offset + 40);
                gfx.DrawLine(penTabela, 545, offset, 545, offset + 40);
                gfx.DrawString("Resultado final", fontTexto, XBrushes.Black, new XRect(50, offset, 100, 40), XStringFormats.Center);
                // Only an exact true prints "Aprovado"; every other value prints "Reprovado".
                if (resultado.resultadoFinal == true)
                    gfx.DrawString("Aprovado", fontTitulo, XBrushes.Black, new XRect(150, offset, 395, 40), XStringFormats.Center);
                else
                    gfx.DrawString("Reprovado", fontTitulo, XBrushes.Black, new XRect(150, offset, 395, 40), XStringFormats.Center);
                // Adds the 40-point box plus a 20-point gap.
                offset += 60;

                //desenha a parte superior da tabela de resultados
                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight);
                gfx.DrawLine(penTabela, 100, offset, 100, offset + lineHeight);
                gfx.DrawLine(penTabela, 445, offset, 445, offset + lineHeight);
                gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight);

                gfx.DrawString("Ordem", fontTexto, XBrushes.Black, new XRect(50, offset, 50, lineHeight), XStringFormats.Center);
                gfx.DrawString("Medidas", fontTexto, XBrushes.Black, new XRect(100, offset, 395, lineHeight), XStringFormats.Center);
                gfx.DrawString("Resultado", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight), XStringFormats.Center);
                offset += lineHeight;

                //desenha as medidas feitas
                if (resultado.ordemHP == 1) geraPDFHP();
                else if (resultado.ordemIR == 1) geraPDFIR();
                else if (resultado.ordemGB == 1) geraPDFGB();
                else if (resultado.ordemLC == 1) geraPDFLC();
                else if (resultado.ordemTF == 1) geraPDFTF();

                // Second position. A section with no measurements returns at once, so a position
                // can produce no rows.
                if (resultado.ordemHP == 2) geraPDFHP();
                else if (resultado.ordemIR == 2) geraPDFIR();
                else if (resultado.ordemGB == 2) geraPDFGB();
                else if (resultado.ordemLC == 2) geraPDFLC();
                else if (resultado.ordemTF == 2) geraPDFTF();

                // Third position, chosen with the same first-match rule.
                if (resultado.ordemHP == 3) geraPDFHP();
                else if (resultado.ordemIR == 3) geraPDFIR();
                else if (resultado.ordemGB == 3) geraPDFGB();
                else if (resultado.ordemLC == 3) geraPDFLC();
                else if (resultado.ordemTF == 3) geraPDFTF();

                // Fourth and last position; any section placed at 5 or beyond never reaches the
                // report.
                if (resultado.ordemHP == 4) geraPDFHP();
                else if (resultado.ordemIR == 4) geraPDFIR();
                else if (resultado.ordemGB == 4) geraPDFGB();
                else if (resultado.ordemLC == 4) geraPDFLC();
                else if (resultado.ordemTF == 4) geraPDFTF();

                // Closes the last measurement row on whatever page the sections ended.
                gfx.DrawLine(penTabela, 50, offset, 545, offset);


                //verifica se cabem as assinaturas na página, senão cria uma nova
                if (mostraResponsavel)
                {
                    // Each signature needs four rows (60 points): a 45-point blank space, then the
                    // line and its label. If offset is past 792 - 60 = 732, a new page is started
                    // first. For example, at offset 700 the first line goes at 745, and the second
                    // check then moves "Aprovador" to a new page.
                    if (offset > 792 - lineHeight * 4) novaPagina();
                    offset += lineHeight * 3;
                    gfx.DrawLine(penTabela, 50, offset, 545, offset);
                    gfx.DrawString("Responsável", fontTextoBold, XBrushes.Black, new XRect(50, offset, 545, lineHeight), XStringFormats.Center);

                    if (offset > 792 - lineHeight * 4) novaPagina();
                    offset += lineHeight * 3;
                    gfx.DrawLine(penTabela, 50, offset, 545, offset);
                    gfx.DrawString("Aprovador", fontTextoBold, XBrushes.Black, new XRect(50, offset, 545, lineHeight), XStringFormats.Center);
                }

                // Must run after the last page break and before Save, since it writes on every
                // stored page's graphics and on the current one.
                insereNumeracao();

                // The only point where the file is created; everything before this changes only
                // the in-memory document.
                document.Save(nome);

                // Reached only after a successful save, so printing below never targets a file
                // that was not written.
                fg = true;
            }
            catch(Exception exc)
            {
                // The user sees the target path and the log gets the exception. The method returns
                // null, which tells the caller that no report exists.
                MessageBox.Show("Os resultados não puderam ser gravados no arquivo PDF: "+nome, "Erro de gravação", MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error("Erro na gravação do arquivo: " + nome);
                log.Debug(exc, "Exceção");
                return null;
            }

            //imprime
            try
            {
                // Printing only requests the "print" verb for the saved file from the operating
                // system, so what prints it depends on the application registered for PDF files.
                // Any failure is caught below and does not change the returned path.
                if (imprime & fg)
                {
                    Process process = new Process();
                    process.StartInfo = new ProcessStartInfo()
                    {
                        CreateNoWindow=true,
                        Verb = "print",
                        FileName = nome
                    };
                    process.Start();
                }
            }
            catch (Exception exc)
            {
                MessageBox.Show("O arquivo PDF " + nome + " não pode ser impresso.", "Erro de impressão", MessageBoxButtons.OK, MessageBoxIcon.Error);
                log.Error("Erro na impressão do PDF: " + nome);
                log.Debug(exc, "Exceção");
            }

            return nome;
        }

        /// <summary>
        /// Writes the HP section: a title row, then one block per measurement. Each block's height
        /// is worked out first so the whole block moves to a new page if needed. The reading row is
        /// always drawn last in the block.
        /// </summary>
        void geraPDFHP()
        {
        int lines = 0;
        
        // With no measurements, nothing is drawn, not even the title, and ordem is unchanged.
        if (resultado.resultadoHP.quantMedidas == 0) return;

        // The title needs one row. A page break here prevents a title from starting below y 777.
        if (offset > (792 - lineHeight))
        {
            novaPagina();
        }

        gfx.DrawLine(penTabela, 50, offset, 545, offset);
        gfx.DrawLine(penTabela, 50, offset, 50, offset+lineHeight);
        gfx.DrawLine(penTabela, 545, offset, 545, offset+lineHeight);

        // The title wording depends on the tester; the testers named in the condition use the
        // other term for this test.
        if ((resultado.testador == Testador.HG371) || (resultado.testador == Testador.HG371TF371) || (resultado.testador == Testador.HGF148))
            gfx.DrawString("Tensão suportável", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
        else
            gfx.DrawString("Rigidez dielétrica", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
        offset += lineHeight;
        
        // The result and configuration lists are read with the same index. When any optional block
        // is on, configHP.medidas must therefore hold at least quantMedidas entries.
        for (int j = 0; j < resultado.resultadoHP.quantMedidas; j++)
        {
            // Rows per block: 1 for the reading, +1 for a non-empty observation, +2 or +3 for an
            // instruction, +2 for configuration. For example, with an observation, a
            // 400-point-wide instruction and configuration on, that is 1 + 1 + 3 + 2 = 7 rows (105
            // points), and at offset 700 (> 687) a new page is started.
            lines = 1;
            if (mostraObs)
                if (!String.IsNullOrEmpty(ensaio.configHP.medidas[j].observacao)) lines++;
            if (mostraInstru)
            {
                // 341 points is the same width at which insereInstrucao splits text. So 2 rows
                // means the heading plus one line, and 3 rows means the heading plus two lines.
                if (gfx.MeasureString(ensaio.configHP.medidas[j].instrucao, fontInstrucao).Width <= 341d)
                    lines += 2;
                else lines += 3;
            }
            if (mostraConfig) lines += 2;
            
            //determina se a tabela cabe na página atual, se não cria uma nova
            if (offset > (792 - lineHeight*lines))
            {
                novaPagina();
            }
            
            gfx.DrawLine(penTabela, 50, offset, 545, offset);
            // The vertical dividers span the whole block, so the Ordem and Resultado cells cover
            // all of its rows. The text in them is centered over that full height.
            gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight*lines);
            gfx.DrawLine(penTabela, 100, offset, 100, offset + lineHeight*lines);
            gfx.DrawLine(penTabela, 445, offset, 445, offset + lineHeight*lines);
            gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight*lines);

            gfx.DrawString(ordem.ToString(), fontTexto, XBrushes.Black, new XRect(50, offset, 50, lineHeight*lines), XStringFormats.Center);
            ordem++;

            // Only APROVADO and REPROVADO_IMAX have their own text; any other value is shown as
            // "Reprovado-IMIN".
            if (resultado.resultadoHP.medidas[j].resultado == Definicoes.RESULTADO.APROVADO)
                gfx.DrawString("Aprovado", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight*lines), XStringFormats.Center);
            else if (resultado.resultadoHP.medidas[j].resultado == Definicoes.RESULTADO.REPROVADO_IMAX)
                gfx.DrawString("Reprovado-IMAX", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight*lines), XStringFormats.Center);
            else gfx.DrawString("Reprovado-IMIN", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight*lines), XStringFormats.Center);

            // Drawing order inside the block: observation, instruction, configuration, reading.
            // Each helper moves offset by the rows it actually draws, which must match the count
            // reserved above.
            if (mostraObs) insereObservacao(ensaio.configHP.medidas[j].observacao);
            if (mostraInstru) insereInstrucao(ensaio.configHP.medidas[j].instrucao);
            if (mostraConfig)
            {
                gfx.DrawString("Configurações:", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.TopLeft);
                offset += lineHeight;

                string strTempo = "";
                // For the HGI7000 and HP7100 the optional ramp-up and ramp-down stages are
                // listed only when their times are non-zero. Example: "500V 2s / 1500V 60s / 1000V
                // 2s / 5mA 60Hz".
                if ((resultado.testador == Testador.HGI7000) || (resultado.testador == Testador.HP7100))
                {
                    if (ensaio.configHP.medidas[j].tempoS != 0) strTempo = strTempo + ensaio.configHP.medidas[j].vI.ToString() + "V " + ensaio.configHP.medidas[j].tempoS.ToString() + "s / ";
                    strTempo = strTempo + ensaio.configHP.medidas[j].v.ToString() + "V " + ensaio.configHP.medidas[j].tempo.ToString() + "s";
                    if (ensaio.configHP.medidas[j].tempoD != 0) strTempo = strTempo + " / " + ensaio.configHP.medidas[j].vF.ToString() + "V " + ensaio.configHP.medidas[j].tempoD.ToString() + "s / ";
                    // The "0.##" format gives up to two decimals with no trailing zeros, for
                    // example 5 becomes "5", 2.5 stays "2.5" and 3.456 becomes "3.46". The decimal
                    // separator follows the current culture.
                    strTempo = strTempo + ensaio.configHP.medidas[j].iMax.ToString("0.##") + "mA " + ensaio.configHP.medidas[j].freq.ToString() + "Hz";
                }
                else
                {
                    // The other testers print a voltage range, time and current. For example, vMin
                    // 1000, vMax 1500, tempo 60 and iMax 5 give "1000V a 1500V 60s 5mA ".
                    strTempo = ensaio.configHP.medidas[j].vMin.ToString() + "V a " + ensaio.configHP.medidas[j].vMax.ToString() + "V " + ensaio.configHP.medidas[j].tempo.ToString() + "s " + ensaio.configHP.medidas[j].iMax.ToString("0.##") + "mA ";
                }

                gfx.DrawString(strTempo, fontTexto, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.TopLeft);
                offset += lineHeight;
            }

            string strIleitura;
            // SUPER is the reading value that is shown as "SUP" instead of a number.
            if (resultado.resultadoHP.medidas[j].i != Constantes.SUPER)
                strIleitura = resultado.resultadoHP.medidas[j].i.ToString("0.##");
            else
                strIleitura = "SUP ";

            // The reading row is centered in the Medidas column and uses "SUP" in place of a
            // current equal to Constantes.SUPER.
            gfx.DrawString("Leituras:   " + resultado.resultadoHP.medidas[j].v.ToString() + "V    " + strIleitura + "mA ", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);

            offset += lineHeight;

        }
        }

        /// <summary>
        /// Writes the IR section with the same block layout as HP. Configuration takes three rows
        /// here: the heading, the figure description and the resistance range with time.
        /// </summary>
        void geraPDFIR()
        {
            int lines = 0;
            if (resultado.resultadoIR.quantMedidas == 0) return;

            if (offset > (792 - lineHeight))
            {
                novaPagina();
            }

            gfx.DrawLine(penTabela, 50, offset, 545, offset);
            gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight);
            gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight);

            // For the testers named in the condition, the title also cites the IEC 62353 clause.
            if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                gfx.DrawString("Resistência de isolação - IEC 62353 5.3.4", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
            else
                gfx.DrawString("Resistência de isolação", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
            offset += lineHeight;


            for (int j = 0; j < resultado.resultadoIR.quantMedidas; j++)
            {
                lines = 1;
                if (mostraObs)
                    if (!String.IsNullOrEmpty(ensaio.configIR.medidas[j].observacao)) lines++;
                // Three configuration rows, matching the heading, figure line and range line drawn
                // below.
                if (mostraConfig) lines += 3;
                if (mostraInstru)
                {
                    if (gfx.MeasureString(ensaio.configIR.medidas[j].instrucao, fontInstrucao).Width <= 341d)
                        lines += 2;
                    else lines +=3;
                }

                //determina se a tabela cabe na página atual, se não cria uma nova
                if (offset > (792 - lineHeight * lines))
                {
                    novaPagina();
                }

                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight*lines);
                gfx.DrawLine(penTabela, 100, offset, 100, offset + lineHeight*lines);
                gfx.DrawLine(penTabela, 445, offset, 445, offset + lineHeight*lines);
                gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight*lines);

                gfx.DrawString(ordem.ToString(), fontTexto, XBrushes.Black, new XRect(50, offset, 50, lineHeight*lines), XStringFormats.Center);
                ordem++;

                // Only APROVADO and REPROVADO_RMAX have their own text; any other value is shown
                // as "Reprovado-RMIN".
                if (resultado.resultadoIR.medidas[j].resultado == Definicoes.RESULTADO.APROVADO)
                    gfx.DrawString("Aprovado", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if (resultado.resultadoIR.medidas[j].resultado == Definicoes.RESULTADO.REPROVADO_RMAX)
                    gfx.DrawString("Reprovado-RMAX", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else gfx.DrawString("Reprovado-RMIN", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight*lines), XStringFormats.Center);

                if (mostraObs) insereObservacao(ensaio.configIR.medidas[j].observacao);
                if (mostraInstru) insereInstrucao(ensaio.configIR.medidas[j].instrucao);
                if (mostraConfig)
                {
                    gfx.DrawString("Configurações:", fontTextoBold, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                    offset += lineHeight;

                    // The measurement type picks the figure description. Any value other than the
                    // first two shows the Figure 11 text.
                    if (ensaio.configIR.medidas[j].tipo == IRTipo.F_N_PARA_GAB)
                        gfx.DrawString("Fase/neutro para gabinete/terminal de aterramento - IEC 62353 - Figura 9", fontInstrucao, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                    else if (ensaio.configIR.medidas[j].tipo == IRTipo.F_N_PARA_PA)
                        gfx.DrawString("Fase/neutro para parte aplicada - IEC 62353 - Figura 10", fontInstrucao, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                    else
                        gfx.DrawString("Gabinete/terminal de aterramento para parte aplicada - IEC 62353 - Figura 11", fontInstrucao, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                    offset += lineHeight;

                    // When r_max is above IR_RMAX_MAX, only the minimum is printed ("above r_min").
                    // Otherwise the range is printed, with r_max in kR.
                    if (ensaio.configIR.medidas[j].r_max > Constantes.IR_RMAX_MAX)
                        gfx.DrawString("Resistência acima de " + Utils.RIR2string(ensaio.configIR.medidas[j].r_min) + " Tempo: " + ensaio.configIR.medidas[j].tempo.ToString() + "s", fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                    else
                        gfx.DrawString("Resistência de " + Utils.RIR2string(ensaio.configIR.medidas[j].r_min) + " a " + ensaio.configIR.medidas[j].r_max.ToString() +"kR  Tempo: " + ensaio.configIR.medidas[j].tempo.ToString() + "s", fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);

                    offset += lineHeight;
                }

                // The LGI2000 and LGI3000 print only the resistance. The other testers also print the
                // test voltage.
                if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                    gfx.DrawString("Leitura: " + Utils.RIR2string(resultado.resultadoIR.medidas[j].r), fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);
                else
                    gfx.DrawString("Leitura: " + Utils.RIR2string(resultado.resultadoIR.medidas[j].r) + " " + resultado.resultadoIR.medidas[j].v.ToString() + "V", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);

                // Moves past the reading row, which ends the block; the next measurement starts
                // right below.
                offset += lineHeight;
            }
        }

        /// <summary>
        /// Draws the GB section. The number of configuration rows is 3 for the LGI2000 and LGI3000 (figure
        /// line plus one data line) and 2 for the others. This must match the rows drawn below.
        /// </summary>
        void geraPDFGB()
        {
            int lines = 0;
            if (resultado.resultadoGB.quantMedidas == 0) return;

            if (offset > (792 - lineHeight))
            {
                novaPagina();
            }

            gfx.DrawLine(penTabela, 50, offset, 545, offset);
            gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight);
            gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight);

            // Three title variants: IEC wording for one tester group, "continuity" for the testers
            // in the second condition, and the generic title for the rest.
            if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                gfx.DrawString("Resistência do terra de proteção - IEC 62353 5.3.2", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
            else if ((resultado.testador == Testador.HG371) || (resultado.testador == Testador.HG371TF371) || (resultado.testador == Testador.HGF148))
                gfx.DrawString("Continuidade de aterramento", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
            else
                gfx.DrawString("Resistência de aterramento", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
            offset += lineHeight;


            for (int j = 0; j < resultado.resultadoGB.quantMedidas; j++)
            {
                // Rows per block follow the same rule as the other sections, with the
                // configuration count depending on the tester as described above.
                lines = 1;
                if (mostraObs)
                    if (!String.IsNullOrEmpty(ensaio.configGB.medidas[j].observacao)) lines++;
                if (mostraInstru)
                {
                    if (gfx.MeasureString(ensaio.configGB.medidas[j].instrucao, fontInstrucao).Width <= 341d)
                        lines += 2;
                    else lines += 3;
                }
                if (mostraConfig)
                {
                    if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                        lines += 3;
                    else
                        lines += 2;
                }

                //determina se a tabela cabe na página atual, se não cria uma nova
                if (offset > (792 - lineHeight * lines))
                {
                    novaPagina();
                }

                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight*lines);
                gfx.DrawLine(penTabela, 100, offset, 100, offset + lineHeight*lines);
                gfx.DrawLine(penTabela, 445, offset, 445, offset + lineHeight*lines);
                gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight*lines);

                gfx.DrawString(ordem.ToString(), fontTexto, XBrushes.Black, new XRect(50, offset, 50, lineHeight*lines), XStringFormats.Center);
                ordem++;

                // Only APROVADO and REPROVADO_RMAX have their own text; every other value shows
                // "Reprovado-RMIN".
                if (resultado.resultadoGB.medidas[j].resultado == Definicoes.RESULTADO.APROVADO)
                    gfx.DrawString("Aprovado", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if (resultado.resultadoGB.medidas[j].resultado == Definicoes.RESULTADO.REPROVADO_RMAX)
                    gfx.DrawString("Reprovado-RMAX", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else gfx.DrawString("Reprovado-RMIN", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);

                if (mostraObs) insereObservacao(ensaio.configGB.medidas[j].observacao);
                if (mostraInstru) insereInstrucao(ensaio.configGB.medidas[j].instrucao);
                if (mostraConfig)
                {
                    gfx.DrawString("Configurações:", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.TopLeft);
                    offset += lineHeight;

                    // The testers in the first condition show the figure line and a resistance
                    // range. Those in the second show current, time and maximum resistance. All
                    // others also show the frequency.
                    if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                    {
                        gfx.DrawString("IEC 62353 - Figura 1", fontInstrucao, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;

                        gfx.DrawString("Tempo: " + ensaio.configGB.medidas[j].tempo.ToString() + "s   Resistência: " + ensaio.configGB.medidas[j].r_min.ToString() + "mR a " + ensaio.configGB.medidas[j].r_max.ToString() + "mR", fontTexto, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                    }
                    else if ((resultado.testador == Testador.HG371) || (resultado.testador == Testador.HG371TF371) || (resultado.testador == Testador.HGF148))
                    {
                        gfx.DrawString("Corrente: " + ensaio.configGB.medidas[j].i.ToString() + "A   Tempo: " + ensaio.configGB.medidas[j].tempo.ToString() + "s   Resistência: " + ensaio.configGB.medidas[j].r_max.ToString() + "mR", fontTexto, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                    }
                    else
                    {
                        gfx.DrawString("Corrente: " + ensaio.configGB.medidas[j].i.ToString() + "A   Tempo: " + ensaio.configGB.medidas[j].tempo.ToString() + "s   Resistência: " + ensaio.configGB.medidas[j].r_max.ToString() + "mR   Frequência: " + ensaio.configGB.medidas[j].freq.ToString() + "Hz", fontTexto, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                    }
                }

                // The resistance reading is printed as stored, with no fixed decimal format,
                // unless it equals SUPER.
                string r;
                // SUPER marks a reading that is shown as "SUP".
                if (resultado.resultadoGB.medidas[j].r != Constantes.SUPER)
                    r = resultado.resultadoGB.medidas[j].r.ToString();
                else
                    r = "SUP ";

                // Current is shown in mA for the LGI2000 and LGI3000, and in A for the others.
                if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                    gfx.DrawString("Leituras:   " + resultado.resultadoGB.medidas[j].i.ToString() + "mA    " + r + " mOhms", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);
                else
                    gfx.DrawString("Leituras:   " + resultado.resultadoGB.medidas[j].i.ToString() + "A    " + r + " mOhms", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);
                offset += lineHeight;
            }
        }

        /// <summary>
        /// Draws the LC section. For testers other than the LGI2000 and LGI3000 it also draws a supply-voltage
        /// row before the measurements.
        /// </summary>
        void geraPDFLC()
        {
            int lines = 0;
            if (resultado.resultadoLC.quantMedidas == 0) return;

            // Indexed by a flag as 0 or 1. "ON " carries a trailing space so it is as long as
            // "OFF" and the columns of switch states stay aligned.
            string[] on_off = new string[2];
            on_off[0] = "OFF";
            on_off[1] = "ON ";

            if (offset > (792 - lineHeight))
            {
                novaPagina();
            }

            gfx.DrawLine(penTabela, 50, offset, 545, offset);
            gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight);
            gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight);

            // For the testers in the condition, the title cites the IEC 62353 clause, and the
            // supply-voltage row below is not drawn.
            if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                gfx.DrawString("Corrente de fuga - IEC 62353 5.3.3", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
            else
                gfx.DrawString("Corrente de fuga", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
            offset += lineHeight;

            // The supply-voltage row comes once after the title, before any measurement block, and
            // is not counted in any block's rows.
            if ((resultado.testador != Testador.LGI2000) && (resultado.testador != Testador.LGI3000))
            {
                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight);
                gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight);
                string vmedido;
                // Phases 2 and 3 are listed only when neither is SUPER, which is how a
                // three-phase supply is shown.
                if ((resultado.resultadoLC.vAlimF2 != Constantes.SUPER) && (resultado.resultadoLC.vAlimF3 != Constantes.SUPER))
                    vmedido = "Tensão de alimentação: " + resultado.resultadoLC.vAlim.ToString() + "V " + resultado.resultadoLC.vAlimF2.ToString() + "V " + resultado.resultadoLC.vAlimF3.ToString() + "V";
                else
                    vmedido = "Tensão de alimentação: " + resultado.resultadoLC.vAlim.ToString() + "V";
                // The configured limits are appended only when configuration exists; with the
                // second constructor the row shows only the measured voltage.
                if (ensaio != null) vmedido += "  -  Mínimo: " + ensaio.configLC.valimMin.ToString() + "V  -  Máximo: " + ensaio.configLC.valimMax.ToString() + "V";
                gfx.DrawString(vmedido, fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
                offset += lineHeight;
            }

            // Each measurement block uses the shared row count. Observation and instruction rows
            // are counted exactly as in the other sections.
            for (int j = 0; j < resultado.resultadoLC.quantMedidas; j++)
            {
                lines = 1;
                if (mostraObs)
                    if (!String.IsNullOrEmpty(ensaio.configLC.medidas[j].observacao)) lines++;
                // Reserves the configuration rows drawn below: the heading and 3 rows, plus the
                // SF row that the non-IEC branch draws when temModTrif is set.
                if (mostraConfig) lines += (ensaio.configLC.temModTrif && resultado.testador != Testador.LGI2000 && resultado.testador != Testador.LGI3000) ? 5 : 4;
                if (mostraInstru)
                {
                    if (gfx.MeasureString(ensaio.configLC.medidas[j].instrucao, fontInstrucao).Width <= 341d)
                        lines += 2;
                    else lines += 3;
                }

                //determina se a tabela cabe na página atual, se não cria uma nova
                if (offset > (792 - lineHeight * lines))
                {
                    novaPagina();
                }

                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight * lines);
                gfx.DrawLine(penTabela, 100, offset, 100, offset + lineHeight * lines);
                gfx.DrawLine(penTabela, 445, offset, 445, offset + lineHeight * lines);
                gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight * lines);

                gfx.DrawString(ordem.ToString(), fontTexto, XBrushes.Black, new XRect(50, offset, 50, lineHeight * lines), XStringFormats.Center);
                ordem++;

                // The testers in the condition have one combined result per measurement. The
                // others keep separate AC and DC results, which are merged in the else branch.
                if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                {
                if (resultado.resultadoLC.medidas[j].resultado == Definicoes.RESULTADO.APROVADO)
                    gfx.DrawString("Aprovado", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if (resultado.resultadoLC.medidas[j].resultado == Definicoes.RESULTADO.REPROVADO_IMAX)
                    gfx.DrawString("Reprovado-IMAX", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else gfx.DrawString("Reprovado-IMIN", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                }
                else
                {
                // For testers other than the LGI2000 and LGI3000, a failure in either AC or DC fails the
                // measurement. IMAX is checked before IMIN.
                if ((resultado.resultadoLC.medidas[j].resultadoCA == Definicoes.RESULTADO.REPROVADO_IMAX) || (resultado.resultadoLC.medidas[j].resultadoCC == Definicoes.RESULTADO.REPROVADO_IMAX))
                    gfx.DrawString("Reprovado-IMAX", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if ((resultado.resultadoLC.medidas[j].resultadoCA == Definicoes.RESULTADO.REPROVADO_IMIN) || (resultado.resultadoLC.medidas[j].resultadoCC == Definicoes.RESULTADO.REPROVADO_IMIN))
                    gfx.DrawString("Reprovado-IMIN", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else gfx.DrawString("Aprovado", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                }

                if (mostraObs) insereObservacao(ensaio.configLC.medidas[j].observacao);
                if (mostraInstru) insereInstrucao(ensaio.configLC.medidas[j].instrucao);
                if (mostraConfig)
                {
                    gfx.DrawString("Configurações:", fontTextoBold, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                    offset += lineHeight;
                    if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                    {
                        // Method and location are looked up in tables by the configured values. A
                        // value with no entry throws, which ends the report through the catch in
                        // gravaResultadoPDF.
                        string strMedida = "Método: " + LCMetodo.toString[ensaio.configLC.medidas[j].metodo] + " - Local: " + LCLocal.toString[ensaio.configLC.medidas[j].local];

                        gfx.DrawString(strMedida, fontInstrucao, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;

                        gfx.DrawString("Polaridade direta e invertida", fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                        gfx.DrawString("Corrente: " + ensaio.configLC.medidas[j].i_min.ToString() + "uA a " + ensaio.configLC.medidas[j].i_max.ToString() + "uA  Tempo1: " + ensaio.configLC.medidas[j].tempo1.ToString() + "s  Tempo2: " + ensaio.configLC.medidas[j].tempo2.ToString() + "s", fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                    }
                    else
                    {
                        // First data row for the other testers: the states of four switches, each
                        // printed as ON or OFF through on_off.
                        gfx.DrawString("Neutro-S1: " + on_off[ensaio.configLC.medidas[j].S1 ? 1 : 0] + "      Inversora-S5: " + on_off[ensaio.configLC.medidas[j].S5 ? 1 : 0] + "      Terra-S7: " + on_off[ensaio.configLC.medidas[j].S7 ? 1 : 0] + "      S9: " + on_off[ensaio.configLC.medidas[j].S9 ? 1 : 0], fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                        // Second data row: both DMT selections, named through the DMTnomes tables,
                        // and three more switch states.
                        gfx.DrawString("DMT1: " + DMTnomes.strDMT1[ensaio.configLC.medidas[j].DMT1] + "  DMT2: " + DMTnomes.strDMT2[ensaio.configLC.medidas[j].DMT2] + "  S10: " + on_off[ensaio.configLC.medidas[j].S10 ? 1 : 0] + "  S12: " + on_off[ensaio.configLC.medidas[j].S12 ? 1 : 0] + "  S13: " + on_off[ensaio.configLC.medidas[j].S13 ? 1 : 0], fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                        // Third data row: both times and the maximum AC and DC leakage currents in
                        // microamperes.
                        gfx.DrawString("Tempo1: " + ensaio.configLC.medidas[j].tempo1.ToString() + "s  Tempo2: " + ensaio.configLC.medidas[j].tempo2.ToString() + "s  Corrente máx: " + ensaio.configLC.medidas[j].CAmax.ToString() + "uA CA  " + ensaio.configLC.medidas[j].CCmax.ToString() + "uA CC", fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                        // The three-phase switch row appears only when the configuration has the
                        // three-phase module. It matches the fifth configuration row reserved
                        // above.
                        if (ensaio.configLC.temModTrif)
                        {
                            gfx.DrawString("Fase1-SF1: " + on_off[ensaio.configLC.medidas[j].SF1 ? 1 : 0] + "      Fase2-SF2: " + on_off[ensaio.configLC.medidas[j].SF2 ? 1 : 0] + "      Fase3-SF3: " + on_off[ensaio.configLC.medidas[j].SF3 ? 1 : 0], fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                            offset += lineHeight;
                        }
                    }
                }
                
                if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                {
                    // For these testers a single leakage current is shown, or "SUP" when the
                    // reading equals SUPER.
                    if (resultado.resultadoLC.medidas[j].ifuga != Constantes.SUPER)
                        gfx.DrawString("Leitura:  " + resultado.resultadoLC.medidas[j].ifuga.ToString() + "uA", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);
                    else
                        gfx.DrawString("Leitura:  SUP uA", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);
                    offset += lineHeight;
                }
                else
                {
                    // Builds the AC then DC reading. For example, AC 150 with DC equal to SUPER
                    // gives "Leitura: 150uA CA SUP ".
                    string Ileitura="Leitura: ";
                    if (resultado.resultadoLC.medidas[j].ifugaCA != Constantes.SUPER)
                        Ileitura += resultado.resultadoLC.medidas[j].ifugaCA.ToString() + "uA CA ";
                    else
                        Ileitura += "SUP ";

                    if (resultado.resultadoLC.medidas[j].ifugaCC != Constantes.SUPER)
                        Ileitura += resultado.resultadoLC.medidas[j].ifugaCC.ToString() + "uA CC";
                    else
                        Ileitura += "SUP ";

                    gfx.DrawString(Ileitura, fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);
                    offset += lineHeight;
                }
            }
        }

        /// <summary>
        /// Writes the TF section. Unlike the other sections it reserves and draws no observation
        /// rows. It draws configuration before the instruction, and its Resultado text comes from
        /// numeric codes.
        /// </summary>
        void geraPDFTF()
        {
            int lines = 0;
            if (resultado.resultadoTF.quantMedidas == 0) return;

            if (offset > (792 - lineHeight))
            {
                novaPagina();
            }

            gfx.DrawLine(penTabela, 50, offset, 545, offset);
            gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight);
            gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight);

            if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                gfx.DrawString("Teste funcional - IEC 62353 5.4", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
            else
                gfx.DrawString("Teste funcional", fontTextoBold, XBrushes.Black, new XRect(54, offset, 495, lineHeight), XStringFormats.Center);
            offset += lineHeight;

            for (int j = 0; j < resultado.resultadoTF.quantMedidas; j++)
            {
                lines = 1;
                // Reserves the configuration rows drawn below: 2 for the LGI2000 and LGI3000; for the
                // others a second "Configurações:" heading and two data lines, which is 4 rows in
                // all.
                if (mostraConfig) lines += ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000)) ? 2 : 4;
                if (mostraInstru)
                {
                    if (gfx.MeasureString(ensaio.configTF.medidas[j].instrucao, fontInstrucao).Width <= 341d)
                        lines += 2;
                    else lines += 3;
                }

                //verifica se a tabela cabe na página atual, senão cria uma nova
                if (offset > (792 - lineHeight * lines))
                {
                    novaPagina();
                }

                gfx.DrawLine(penTabela, 50, offset, 545, offset);
                gfx.DrawLine(penTabela, 50, offset, 50, offset + lineHeight*lines);
                gfx.DrawLine(penTabela, 100, offset, 100, offset + lineHeight*lines);
                gfx.DrawLine(penTabela, 445, offset, 445, offset + lineHeight*lines);
                gfx.DrawLine(penTabela, 545, offset, 545, offset + lineHeight*lines);

                gfx.DrawString(ordem.ToString(), fontTexto, XBrushes.Black, new XRect(50, offset, 50, lineHeight*lines), XStringFormats.Center);
                ordem++;
                // Codes 1 to 6 map to VMAX, VMIN, IMAX, IMIN, PMAX and PMIN failures. Any other
                // value that is not APROVADO leaves the Resultado cell blank.
                if (resultado.resultadoTF.medidas[j].resultado == Definicoes.RESULTADO.APROVADO)
                    gfx.DrawString("Aprovado", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if (resultado.resultadoTF.medidas[j].resultado == 3)
                    gfx.DrawString("Reprovado-IMAX", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if (resultado.resultadoTF.medidas[j].resultado == 4)
                    gfx.DrawString("Reprovado-IMIN", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if (resultado.resultadoTF.medidas[j].resultado == 1)
                    gfx.DrawString("Reprovado-VMAX", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if (resultado.resultadoTF.medidas[j].resultado == 2)
                    gfx.DrawString("Reprovado-VMIN", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if (resultado.resultadoTF.medidas[j].resultado == 5)
                    gfx.DrawString("Reprovado-PMAX", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);
                else if (resultado.resultadoTF.medidas[j].resultado == 6)
                    gfx.DrawString("Reprovado-PMIN", fontTexto, XBrushes.Black, new XRect(445, offset, 100, lineHeight * lines), XStringFormats.Center);

                if (mostraConfig)
                {
                    gfx.DrawString("Configurações:", fontTextoBold, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                    offset += lineHeight;

                    // The testers in the condition get one configuration line whose second range
                    // depends on the configured control mode. The others get a second heading and
                    // two lines covering all ranges.
                    if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                    {
                        // formaControle CORRENTE means the limits are current. Any other value means the
                        // limits are apparent power (VA).
                        if (ensaio.configTF.formaControle == TFFormaControle.CORRENTE)
                            gfx.DrawString("Tensão: " + ensaio.configTF.medidas[j].v_min.ToString() + "V a " + ensaio.configTF.medidas[j].v_max.ToString() + "V  Corrente: " + ensaio.configTF.medidas[j].i_min.ToString() + "A a " + ensaio.configTF.medidas[j].i_max.ToString() + "A", fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        else
                            gfx.DrawString("Tensão: " + ensaio.configTF.medidas[j].v_min.ToString() + "V a " + ensaio.configTF.medidas[j].v_max.ToString() + "V  Potência: " + ensaio.configTF.medidas[j].p_min.ToString() + "VA a " + ensaio.configTF.medidas[j].p_max.ToString() + "VA", fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                    }
                    else
                    {
                        gfx.DrawString("Configurações:", fontTextoBold, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                        gfx.DrawString("Tensão: " + ensaio.configTF.medidas[j].v_min.ToString() + "V a " + ensaio.configTF.medidas[j].v_max.ToString() + "V  Corrente: " + ensaio.configTF.medidas[j].i_min.ToString() + "A a " + ensaio.configTF.medidas[j].i_max.ToString() + "A  FP: " + ensaio.configTF.medidas[j].fp_min.ToString() + "  a " + ensaio.configTF.medidas[j].fp_max.ToString(), fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                        gfx.DrawString("Pot. ativa: " + ensaio.configTF.medidas[j].pat_min.ToString() + "W a " + ensaio.configTF.medidas[j].pat_max.ToString() + "W  Pot. aparente: " + ensaio.configTF.medidas[j].pap_min.ToString() + "VA a " + ensaio.configTF.medidas[j].pap_max.ToString() + "VA", fontTexto, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                        offset += lineHeight;
                    }
                }

                // The instruction comes after the configuration in this section. Its rows were
                // reserved above with the same 341-point rule.
                if (mostraInstru)
                {
                    insereInstrucao(ensaio.configTF.medidas[j].instrucao);
                }

                if ((resultado.testador == Testador.LGI2000) || (resultado.testador == Testador.LGI3000))
                {
                    // Which reading is shown depends on the control mode in the result, not in the
                    // configuration. For CORRENTE i_p is a current; otherwise it is a power in VA.
                    if (resultado.resultadoTF.formaControle == TFFormaControle.CORRENTE)
                        gfx.DrawString("Leituras: " + resultado.resultadoTF.medidas[j].v.ToString("F1") + "V " + resultado.resultadoTF.medidas[j].i_p.ToString("F3") + "A", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);
                    else
                        gfx.DrawString("Leituras: " + resultado.resultadoTF.medidas[j].v.ToString("F1") + "V " + resultado.resultadoTF.medidas[j].i_p.ToString("F0") + "VA", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);
                }
                else
                {
                    // The other testers show voltage, current, apparent power, active power and
                    // power factor in one row, with the power factor formatted to two decimals.
                    gfx.DrawString("Leituras: " + resultado.resultadoTF.medidas[j].v.ToString("F1") + "V " + resultado.resultadoTF.medidas[j].i.ToString() + "A " + resultado.resultadoTF.medidas[j].pap.ToString() + "VA " + resultado.resultadoTF.medidas[j].pat.ToString() + "W " + resultado.resultadoTF.medidas[j].fp.ToString("F2") + "fp", fontTextoBold, XBrushes.Black, new XRect(104, offset, 395, lineHeight), XStringFormats.Center);
                }


                // Moves past the reading row, which ends the measurement block.
                offset += lineHeight;
            }
        }

        /// <summary>
        /// Closes the table on the old page, stores that page for numbering, and starts a new page
        /// with a compact header. The compact header has the credit band, the date and operator row
        /// and an optional model and serial row. It is only 380 points wide, leaving room for a
        /// small logo on the right. The caller then continues drawing at the returned offset, with
        /// no repeat of the column header row.
        /// </summary>
        void novaPagina()
        {
            //finaliza a tabela na página antiga
            gfx.DrawLine(penTabela, 50, offset, 545, offset);
            // Stored before page and gfx are replaced, so insereNumeracao can still draw on this
            // page later.
            pages.Add(page);
            gfxs.Add(gfx); //adiciona o objeto gráfico à lista de páginas, para poder inserir a numeração no final

            //cria a nova página
            page = document.AddPage();
            gfx = XGraphics.FromPdfPage(page);
            // The credit band is drawn at fixed y 50, so offset is reset to 50 to match it. The
            // band then leaves offset at 70, and the next step moves it to 80.
            offset = 50;

            desenhaCabecalhoRalnolorSimplificado();
            offset += 10;

            //desenha o logo Ralnolor
            if (File.Exists("rsc/logo_88x40.png"))
            {
                XImage img = XImage.FromFile("rsc/logo_88x40.png");
                double width = img.PixelWidth * 72 / img.HorizontalResolution;
                double height = img.PixelHeight * 72 / img.HorizontalResolution;
                // Centers the logo on x 487, the middle of the free area from 430 to 545, and on y
                // offset + 20, the middle of the two header rows. For example, a 66 by 30 point
                // image at offset 80 is drawn from x 454, y 85.
                gfx.DrawImage(img, 487 - width / 2, offset + 20 - height / 2, width, height);
            }

            //desenha o cabeçalho com os dados do teste na nova página
            gfx.DrawLine(penTabela, 50, offset, 430, offset);
            gfx.DrawLine(penTabela, 50, offset, 50, offset + 20);
            gfx.DrawLine(penTabela, 120, offset, 120, offset + 20);
            gfx.DrawLine(penTabela, 430, offset, 430, offset + 20);

            gfx.DrawString("Data-Hora", fontTextoBold, XBrushes.Black, new XRect(54, offset + 2, 66, 20), XStringFormats.TopLeft);
            gfx.DrawString(resultado.data.ToString("dd/MM/yyyy HH:mm:ss"), fontTexto, XBrushes.Black, new XRect(124, offset + 2, 176, 20), XStringFormats.TopLeft);
            if (!String.IsNullOrEmpty(resultado.operador))
            {
                // In the narrower header the operator cell starts at 240 instead of 300.
                gfx.DrawLine(penTabela, 240, offset, 240, offset + 20);
                gfx.DrawLine(penTabela, 310, offset, 310, offset + 20);

                gfx.DrawString("Operador", fontTextoBold, XBrushes.Black, new XRect(244, offset + 2, 66, 20), XStringFormats.TopLeft);
                gfx.DrawString(resultado.operador, fontTexto, XBrushes.Black, new XRect(314, offset + 2, 171, 20), XStringFormats.TopLeft);
            }
            offset += 20;

            if (!String.IsNullOrEmpty(resultado.tipoEquipamento) || !String.IsNullOrEmpty(resultado.id))
            {
                int ponto = 50;
                gfx.DrawLine(penTabela, 50, offset, 430, offset);
                gfx.DrawLine(penTabela, 430, offset, 430, offset + 20);

                if (!String.IsNullOrEmpty(resultado.tipoEquipamento))
                {
                    gfx.DrawLine(penTabela, ponto, offset, ponto, offset + 20);
                    gfx.DrawLine(penTabela, ponto + 70, offset, ponto + 70, offset + 20);

                    gfx.DrawString("Modelo", fontTextoBold, XBrushes.Black, new XRect(ponto + 4, offset + 2, 66, 20), XStringFormats.TopLeft);
                    gfx.DrawString(resultado.tipoEquipamento, fontTexto, XBrushes.Black, new XRect(ponto + 74, offset + 2, 176, 20), XStringFormats.TopLeft);
                    // The model cell here is 190 points wide, not 250, so the serial cell starts
                    // at 240.
                    ponto += 190;
                }
                if (!String.IsNullOrEmpty(resultado.id))
                {
                    gfx.DrawLine(penTabela, ponto, offset, ponto, offset + 20);
                    gfx.DrawLine(penTabela, ponto + 70, offset, ponto + 70, offset + 20);

                    gfx.DrawString("Serial", fontTextoBold, XBrushes.Black, new XRect(ponto + 4, offset + 2, 66, 20), XStringFormats.TopLeft);
                    gfx.DrawString(resultado.id, fontTexto, XBrushes.Black, new XRect(ponto + 74, offset + 2, 171, 20), XStringFormats.TopLeft);
                }

                offset += 20;
            }

            gfx.DrawLine(penTabela, 50, offset, 430, offset);

            // Leaves a 40-point gap after the closing line. For example, with operator, model and
            // serial, offset goes 80, 100, 120 and ends at 160, or at 140 when the model and
            // serial row is left out.
            offset += 40;
        }

        /// <summary>
        /// Draws the gray credit box at fixed coordinates from y 50 to 90, with two centered text
        /// lines and an optional image at x 475, y 55. Because the coordinates are fixed and offset
        /// is only increased, the result lines up only when offset is 50 on entry.
        /// </summary>
        void desenhaCabecalhoRalnolor()
        {
            gfx.DrawLine(penCabecalhoRalnolor, 50, 50, 545, 50);
            gfx.DrawLine(penCabecalhoRalnolor, 50, 90, 545, 90);
            gfx.DrawLine(penCabecalhoRalnolor, 50, 50, 50, 90);
            gfx.DrawLine(penCabecalhoRalnolor, 545, 50, 545, 90);
            gfx.DrawString("Documento gerado pelo software CONTROLADOR - versão 2.36",fontTexto, XBrushes.LightGray, new XRect(50, 50, 495, 20), XStringFormats.Center);
            gfx.DrawString("fornecido pela Ralnolor Ind. e Com. de Equip. Eletrônicos LTDA.", fontTexto, XBrushes.LightGray, new XRect(50, 70, 495, 20), XStringFormats.Center);

            // Skipped silently when the file at this relative path is missing; the layout does not
            // change.
            if (File.Exists("rsc/lgetr"))
            {
                XImage img = XImage.FromFile("rsc/lgetr");
                double width = img.PixelWidth * 72 / img.HorizontalResolution;
                double height = img.PixelHeight * 72 / img.HorizontalResolution;
                gfx.DrawImage(img, 475, 55, width, height);
            }
            // Adds 45, leaving a 5-point gap under the box bottom at 90.
            offset += 45;
        }

        /// <summary>
        /// A single-line, 20-point version of the credit box used on later pages. Like the full
        /// one, it assumes offset is 50 on entry and leaves it at 70.
        /// </summary>
        void desenhaCabecalhoRalnolorSimplificado()
        {
            gfx.DrawLine(penCabecalhoRalnolor, 50, 50, 545, 50);
            gfx.DrawLine(penCabecalhoRalnolor, 50, 70, 545, 70);
            gfx.DrawLine(penCabecalhoRalnolor, 50, 50, 50, 70);
            gfx.DrawLine(penCabecalhoRalnolor, 545, 50, 545, 70);
            gfx.DrawString("CONTROLADOR - versão 2.36 - Ralnolor Ind. e Com. de Equip. Eletrônicos LTDA.", fontTexto, XBrushes.LightGray, new XRect(50, 50, 495, 20), XStringFormats.Center);
            offset += 20;
        }

        /// <summary>
        /// Numbers every page as "Pág n/N" in a 50-point box at y 802, below the 792 limit used for
        /// content. With two earlier breaks, pages holds two entries, so N is 3. The loop writes
        /// 1/3 and 2/3 on the stored pages, and the final call writes 3/3 on the current page.
        /// </summary>
        void insereNumeracao()
        {
            int i;
            // The current page is not in pages, so one is added to the count.
            int numPags = pages.Count + 1;

            //insere a numeração na página antiga
            for (i = 0; i < numPags - 1; i++)
                gfxs[i].DrawString("Pág " + (i + 1).ToString() + "/" + numPags.ToString(), fontTexto, XBrushes.Black, new XRect(495, 802, 50, 20), XStringFormats.Center);

            //insere a numeração da página atual
            gfx.DrawString("Pág " + (i + 1).ToString() + "/" + numPags.ToString(), fontTexto, XBrushes.Black, new XRect(495, 802, 50, 20), XStringFormats.Center);
        }

        /// <summary>
        /// Splits an instruction into at most two lines of at most 341 points each, by dropping
        /// characters from the end. The split can fall inside a word, and text that does not fit in
        /// two lines is not printed. It draws a heading plus one or two lines, matching the 2 or 3
        /// rows callers reserve for text of that width. An empty instruction draws nothing and
        /// leaves offset unchanged.
        /// </summary>
        void insereInstrucao(string instrucao)
        {
            string linha1 = instrucao;
            string linha2 = "";

            while (gfx.MeasureString(linha1, fontInstrucao).Width > 341d)
                linha1 = linha1.Substring(0, linha1.Length - 1);

            // A second line exists only when the first one had to be shortened. It starts exactly
            // at the first character that was cut off.
            if (linha1.Length < instrucao.Length)
            {
                linha2 = instrucao.Substring(linha1.Length);
                while (gfx.MeasureString(linha2, fontInstrucao).Width > 341d)
                    linha2 = linha2.Substring(0, linha2.Length - 1);
            }

            if (linha1.Length > 0)
            {
                gfx.DrawString("Instrução:", fontTextoBold, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                offset += lineHeight;
                gfx.DrawString(linha1, fontInstrucao, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                offset += lineHeight;
                if (linha2.Length > 0)
                {
                    gfx.DrawString(linha2, fontInstrucao, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
                    offset += lineHeight;
                }
            }
        }

        void insereObservacao(string observacao)
        {
            // Null or empty observations return without moving offset, just as callers count an
            // observation row only for non-empty text.
            if (String.IsNullOrEmpty(observacao)) return;

            // Observations get a single line: anything past 341 points is cut off, one character
            // at a time from the end.
            string linha1 = observacao;
            while (gfx.MeasureString(linha1, fontInstrucao).Width > 341d)
                linha1 = linha1.Substring(0, linha1.Length - 1);

            gfx.DrawString(linha1, fontInstrucao, XBrushes.Black, new XRect(104, offset, 495, lineHeight), XStringFormats.TopLeft);
            offset += lineHeight;
        }
    }
}
