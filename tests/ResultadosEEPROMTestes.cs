/*
 * Builds raw tester memory records byte by byte for three tester families. While a Form1 is
 * constructed, it hands them to a simulated tester through two environment variables. It then
 * selects a record in the results combo box and checks the decoded text, and for one record also
 * the TXT and PDF files it saves. Each builder places values at fixed offsets, with 16-bit values
 * stored low byte first, so any change to an offset must be matched in the decoder and in the
 * expected strings.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using CONTROLADOR;
using Xunit;

namespace Testes
{
    // Resultados gravados na memória do testador: bytes do registro -> testador simulado -> Comunicacao -> Resultado -> tela
    public class ResultadosEEPROMTestes
    {
        // Abre a janela com o testador simulado no modelo dado, servindo os registros na ordem
        static Form1 abre(PastaTemporaria pasta, string modelo, params byte[][] registros)
        {
            // Record n goes to file registros/n, so mostra(form, n + 1) shows it.
            for (int n = 0; n < registros.Length; n++)
            {
                pasta.Escreve("registros/" + n, "");
                // The raw bytes replace the empty text that Escreve has just written at the same
                // path.
                File.WriteAllBytes(Path.Combine(pasta.caminho, "registros", n.ToString()), registros[n]);
            }
            Environment.SetEnvironmentVariable("TESTADOR_MODELO", modelo);
            Environment.SetEnvironmentVariable("TESTADOR_REGISTROS", Path.Combine(pasta.caminho, "registros"));
            // The variables only need to exist while the window is built and shown. The finally
            // block clears them even when the constructor throws, so later tests that open a Form1
            // get no simulated tester.
            try
            {
                Form1 form = new Form1();
                form.Show();
                return form;
            }
            finally
            {
                Environment.SetEnvironmentVariable("TESTADOR_MODELO", null);
                Environment.SetEnvironmentVariable("TESTADOR_REGISTROS", null);
            }
        }

        static string mostra(Form1 form, int n)
        {
            // Records are counted from 1 here and from 0 in the combo box; DoEvents lets the
            // selection handler fill richTextBoxResultados before it is read.
            form.comboBoxResultados.SelectedIndex = n - 1;
            Application.DoEvents();
            return form.richTextBoxResultados.Text;
        }

        static void poe(byte[] b, int x, string s)
        {
            // Copies ASCII text into the record at offset x, one byte per character with no
            // terminator, so callers pad fixed-width fields themselves.
            Encoding.ASCII.GetBytes(s).CopyTo(b, x);
        }

        static void poe16(byte[] b, int x, int v)
        {
            // The low byte goes first: 1500 (0x05DC) is stored as 0xDC at x and 0x05 at x+1, and
            // any bits above 16 are dropped.
            b[x] = (byte)v;
            b[x + 1] = (byte)(v >> 8);
        }

        // HGI7000 com firmware 137 (> 116: 4 bytes a mais de tensões de alimentação), 472 bytes
        static byte[] registroHGI7000(string id)
        {
            byte[] b = new byte[472];
            b[0] = 1;
            b[1] = 1; b[2] = 1; b[3] = 1; b[4] = 1;     // quantidades GB, HP, LC, IR
            b[5] = 1; b[6] = 2; b[7] = 3; b[8] = 4;     // ordens GB, HP, LC, IR
            // The 220 at offset 10 is the supply voltage, asserted as "Alimentação: 220V".
            poe16(b, 10, 220);
            b[16] = 0;                                  // reprovado
            // Bytes 17 to 21 carry the timestamp that the "Data e hora" assertion expects.
            b[17] = 14; b[18] = 12; b[19] = 26; b[20] = 10; b[21] = 30;
            poe(b, 23, "REF7000 ");
            // The id is padded to 20 characters and fills offsets 31 to 50.
            poe(b, 31, id.PadRight(20));
            // The HP current 3000 is shown as "3mA", and the flag b[92]=1 yields "REPROVADO acima
            // IMAX", which fits the failed verdict in b[16].
            poe16(b, 52, 1500); poe16(b, 72, 3000); b[92] = 1;      // HP
            // The GB current is in tenths of an ampere here: 250 shows as "25A", next to 80 mR.
            poe16(b, 102, 250); poe16(b, 122, 80);                  // GB
            poe16(b, 152, 120); poe16(b, 252, 15); b[352] = 0x20;   // LC: CA aprovado, CC abaixo do mínimo
            poe16(b, 402, 500); poe16(b, 422, 500);                  // IR 500 V 500 kR
            return b;
        }

        // Família HG371: sem TF 94 bytes, com TF 104
        static byte[] registroHG371(string id, bool tf)
        {
            byte[] b = new byte[tf ? 104 : 94];
            b[0] = 1;
            b[1] = 1; b[2] = 1;                         // quantidades GB, HP
            b[3] = 1; b[4] = 2;                         // ordens GB, HP
            b[5] = 1;
            b[6] = 14; b[7] = 12; b[8] = 26; b[9] = 8;
            // In this family the id comes before the reference, the reverse of the HGI7000 layout.
            poe(b, 12, id.PadRight(20));
            poe(b, 32, "REF371  ");
            // The HP current is in tenths of a milliampere here: 30 shows as "3mA", unlike the
            // 3000 in the HGI7000 record.
            poe16(b, 42, 1250); poe16(b, 52, 30);                   // HP 1250 V 3 mA
            poe16(b, 68, 250); poe16(b, 78, 95);                    // GB 25 A 95 mR
            if (tf)
            {
                b[93] = 1;
                // Only the last two values are asserted, shown as "330VA 297W".
                poe16(b, 94, 2200); poe16(b, 96, 1500); poe16(b, 98, 330); poe16(b, 100, 297);
                b[102] = 90; b[103] = 0;
            }
            return b;
        }

        // LGI2000 (0x69), 129 bytes
        static byte[] registroLGI2000()
        {
            byte[] b = new byte[129];
            b[0] = 1;
            b[1] = 1; b[2] = 1; b[3] = 1; b[4] = 1;     // quantidades LC, GB, IR, TF
            b[5] = 1; b[6] = 2; b[7] = 3; b[8] = 4;     // ordens LC, GB, IR, TF
            // Bytes 11 to 15 hold the timestamp that the "Data e hora" assertion expects.
            b[11] = 14; b[12] = 12; b[13] = 26; b[14] = 9;
            poe(b, 17, "LGI-0001");
            poe(b, 25, "REFLGI2000");
            poe16(b, 36, 350); b[46] = 1;                           // LC 350 uA acima do máximo
            // The GB current is not scaled here: 25000 shows as "25000mA".
            poe16(b, 52, 25000); poe16(b, 62, 80);                  // GB 25000 mA 80 mR
            poe16(b, 78, 500);                                      // IR 500 kR
            poe16(b, 104, 220); poe16(b, 114, 1500); b[124] = 1;    // TF 220 V 1500 VA, veredito na 3ª parte
            return b;
        }

        [Fact]
        public void HGI7000MostraORegistroEscolhido()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            using (Form1 form = abre(pasta, "104", registroHGI7000("PRIMEIRO"), registroHGI7000("SEGUNDO")))
            {
                // Selects the second record, so the id must be SEGUNDO and not PRIMEIRO.
                string texto = mostra(form, 2);
                Assert.Contains("Identificação do equipamento sob teste: SEGUNDO", texto);
                Assert.Contains("Referência:    REF7000", texto);
                // The expected timestamp uses DateTime.ToString, so it follows the current
                // culture, as the window's text must.
                Assert.Contains("Data e hora: " + new DateTime(2026, 12, 14, 10, 30, 0).ToString(), texto);
                Assert.Contains("Medida1: 25A 80mR APROVADO", texto);
                Assert.Contains("Medida2: 1500V 3mA REPROVADO acima IMAX", texto);
                Assert.Contains("Alimentação: 220V", texto);
                Assert.Contains("Medida3: 120 uA CA APROVADO", texto);
                Assert.Contains("Medida3: 15 uA CC REPROVADO abaixo IMIN", texto);
                Assert.Contains("Medida4: 500kR 500V APROVADO", texto);
                Assert.Contains("Resultado final: REPROVADO", texto);
            }
        }

        [Fact]
        public void HG371MostraRegistrosComESemTF()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            using (Form1 form = abre(pasta, "116", registroHG371("SEM-TF", false), registroHG371("COM-TF", true)))
            {
                string texto = mostra(form, 1);
                Assert.Contains("sob teste: SEM-TF", texto);
                Assert.Contains("Medida1: 25A 95mR APROVADO", texto);
                Assert.Contains("Medida2: 1250V 3mA APROVADO", texto);
                // The functional-test section must appear only for the record that has TF data.
                Assert.DoesNotContain("Ensaio funcional", texto);

                texto = mostra(form, 2);
                Assert.Contains("sob teste: COM-TF", texto);
                Assert.Contains("Ensaio funcional", texto);
                Assert.Contains("330VA 297W", texto);
                Assert.Contains("Resultado final: APROVADO", texto);
            }
        }

        [Fact]
        public void LGI2000MostraORegistroEmTresPartes()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            using (Form1 form = abre(pasta, "105", registroLGI2000()))
            {
                string texto = mostra(form, 1);
                Assert.Contains("sob teste: LGI-0001", texto);
                Assert.Contains("Referência:    REFLGI2000", texto);
                Assert.Contains("Data e hora: " + new DateTime(2026, 12, 14, 9, 0, 0).ToString(), texto);
                Assert.Contains("Medida1: 350 uA REPROVADO acima IMAX", texto);
                Assert.Contains("Medida2: 25000mA 80mR APROVADO", texto);
                Assert.Contains("Medida3: 500kR APROVADO", texto);
                // The TF verdict byte at 124 makes 1500 VA show as failed above the maximum.
                Assert.Contains("1500VA REPROVADO acima VMAX", texto);
            }
        }

        [Fact]
        public void ResultadoMostradoGravaEmTXTUnicoEPDF()
        {
            using (PastaTemporaria pasta = new PastaTemporaria())
            using (Form1 form = abre(pasta, "104", registroHGI7000("GRAVADO")))
            {
                string texto = mostra(form, 1);

                // TXT único writes to the fixed relative path resultados/resultados.txt, which the
                // label reports.
                form.radioButtonEEPROMTXTUnico.Checked = true;
                form.btnGravaEEPROM.PerformClick();
                Assert.Equal("Gravado em: resultados/resultados.txt", form.labelArquivoEEPROM.Text);
                string arquivo = File.ReadAllText("resultados/resultados.txt");
                Assert.Contains("sob teste: GRAVADO", arquivo);
                Assert.Contains("Medida2: 1500V 3mA REPROVADO acima IMAX", arquivo);

                form.radioButtonEEPROMPDF.Checked = true;
                form.btnGravaEEPROM.PerformClick();
                Assert.StartsWith("Gravado em: ", form.labelArquivoEEPROM.Text);
                // Drops the 12-character "Gravado em: " prefix to get the PDF path; the file name
                // must contain the equipment id.
                string pdf = form.labelArquivoEEPROM.Text.Substring(12);
                try
                {
                    Assert.Contains("GRAVADO", pdf);
                    Assert.StartsWith("%PDF", File.ReadAllText(pdf));
                }
                finally
                {
                    // The PDF is deleted even when an assertion fails.
                    File.Delete(pdf);
                }
            }
        }
    }
}
