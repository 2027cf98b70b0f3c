/*
 * Holds one test run's data and results per stage, built either from the live configuration when a
 * test ends or by decoding a raw record read back from the tester's EEPROM. The EEPROM constructor
 * picks one of three byte-layout decoders by the form's model code. Each decoder walks the buffer
 * with one running offset, reading fixed-size blocks so every field sits at a set position. Result
 * objects are created only for stages that exist, so any of the HP, GB, IR, LC and TF fields may
 * be null. Tester, client and company data are taken from the form's config.
 */
using System;

using CONTROLADOR.Properties;

namespace CONTROLADOR
{
    /// <summary>
    /// Marked Serializable, so every field type held here must also be serializable for the whole
    /// object to be written out.
    /// </summary>
    [Serializable]
    public class Resultado
    {
        // Dados do ensaio
        // --------------

        public DateTime data;
        /// <summary>
        /// No constructor here sets this, so it keeps DateTime.MinValue until other code assigns
        /// it.
        /// </summary>
        public DateTime dataFim;
        /// <summary>
        /// Empty after a live test; when decoded from EEPROM it keeps every byte of the field,
        /// padding included, with no trimming.
        /// </summary>
        public string id;
        public string operador;
        /// <summary>
        /// Model code compared against the Testador constants; the live constructor takes it from
        /// the test config, the EEPROM constructor from the form.
        /// </summary>
        public byte testador;

        // Dados do ensaio
        public DadosTestador dadosTestador;
        public DadosCliente dadosCliente;
        public DadosEmpresa dadosEmpresa;

        public DadosDigitados dadosDigitados;
        public DadosDigitadosFinal dadosDigitadosFinal;

        public string referencia;
        public string tipoEquipamento;
        public string arquivoEnsaio;

        public string equipSobTestePA;
        public string equipSobTesteClasseProt;
        public string equipSobTesteRede;

        public string temperaturaPreenchido;
        public string umidadePreenchido;

        /// <summary>
        /// Slot index of the record in the EEPROM, always the first byte of every layout; stays 0
        /// for a live test.
        /// </summary>
        public int posMemoria;

        // Dados ordem e num_medidas
        public int ordemHP;
        /// <summary>
        /// Order position of each stage; zero means the stage is not part of the test, and the live
        /// constructor then leaves its result object null.
        /// </summary>
        public int ordemGB;
        public int ordemLC;
        public int ordemIR;
        public int ordemTF;

        // Resultados
        public ResultadoHP resultadoHP;
        public ResultadoGB resultadoGB;
        public ResultadoIR resultadoIR;
        public ResultadoLC resultadoLC;
        public ResultadoTF resultadoTF;

        /// <summary>
        /// The live constructor leaves this false; the decoders set it true only when the stored
        /// byte is exactly 1.
        /// </summary>
        public bool resultadoFinal;

        // usado no ensaio feito com o controlador em novembro de 2013
        const int LGI2000_EEPROM_LC_MEDIDAS_POR_ENSAIO = 5;
        const int LGI2000_EEPROM_GB_MEDIDAS_POR_ENSAIO = 5;
        const int LGI2000_EEPROM_IR_MEDIDAS_POR_ENSAIO = 5;
        const int LGI2000_EEPROM_TF_MEDIDAS_POR_ENSAIO = 5;

        /// <summary>
        /// Each layout reserves a fixed number of slots per stage, and the decoders read every
        /// slot, used or not, so later offsets stay aligned. LC slots here take 3 bytes (2 value, 1
        /// result), so 12 slots against 5 make this LC block 21 bytes longer than on the LGI2000.
        /// </summary>
        const int LGI3000_EEPROM_LC_MEDIDAS_POR_ENSAIO = 12;
        const int LGI3000_EEPROM_GB_MEDIDAS_POR_ENSAIO = 5;
        const int LGI3000_EEPROM_IR_MEDIDAS_POR_ENSAIO = 5;
        const int LGI3000_EEPROM_TF_MEDIDAS_POR_ENSAIO = 5;

        /// <summary>
        /// HP and GB slots take 5 bytes each (two 2-byte values and one result byte), so each block
        /// is 25 bytes.
        /// </summary>
        const int HG371_EEPROM_HP_MEDIDAS_POR_ENSAIO = 5;
        const int HG371_EEPROM_GB_MEDIDAS_POR_ENSAIO = 5;

        /// <summary>
        /// Block sizes: HP 10 × 5, GB 10 × 5, LC 50 × 5 (2+2+1), IR 10 × 7 (2+4+1), giving 50 + 50
        /// + 250 + 70 = 420 bytes of measurements after the header.
        /// </summary>
        const int HGI7000_EEPROM_HP_MEDIDAS_POR_ENSAIO = 10;
        const int HGI7000_EEPROM_GB_MEDIDAS_POR_ENSAIO = 10;
        const int HGI7000_EEPROM_LC_MEDIDAS_POR_ENSAIO = 50;
        const int HGI7000_EEPROM_IR_MEDIDAS_POR_ENSAIO = 10;

        // Construtor chamado após ensaio terminar (resultado refere-se ao ensaio recém-terminado)
        public Resultado()
        {
        }
        /// <summary>
        /// Copies the stage orders and descriptive fields of the test just finished and creates
        /// empty result containers sized by each stage's configured num_medidas.
        /// </summary>
        public Resultado(Form1 _form1, ConfigEnsaio ensaio)
        {
            testador = ensaio.testador;

            // Temperature and humidity are stored exactly as the operator typed them, as strings.
            temperaturaPreenchido = _form1.temperaturaPreenchida;
            umidadePreenchido = _form1.umidadePreenchida;
            // The current local time becomes the start time of the test.
            this.data = DateTime.Now;

            // Na EEPROM da placa de testador só tem o número de série do
            // testador. Nos dados de teste que são armazenados em 
            // memória de PC tem mais coisas, que tal então armazenar
            // estas infos em memória de PC ??
            dadosTestador = _form1.config.dadosTestador;
            dadosCliente = _form1.config.dadosCliente;
            dadosEmpresa = _form1.config.dadosEmpresa;

            // Typed data comes from config here, while the EEPROM constructor starts both as fresh
            // empty objects.
            this.dadosDigitados = _form1.config.dadosDigitados;
            this.dadosDigitadosFinal = _form1.config.dadosDigitadosFinal;

            referencia = ensaio.gravacaoResultados.referencia;
            tipoEquipamento = ensaio.tipo;
            arquivoEnsaio = ensaio.arquivo;

            equipSobTestePA = ensaio.equipSobTestePA;
            equipSobTesteClasseProt = ensaio.equipSobTesteClasseProt;
            equipSobTesteRede = ensaio.equipSobTesteRede;

            ordemHP = ensaio.ordemHP;
            ordemGB = ensaio.ordemGB;
            ordemLC = ensaio.ordemLC;
            ordemIR = ensaio.ordemIR;
            ordemTF = ensaio.ordemTF;

            // Nothing in this constructor fills the id, so it starts empty.
            this.id = "";

            // Only stages with a nonzero order get a result object; the others stay null, so
            // readers must check the order or null before use.
            if (ensaio.ordemHP != 0) resultadoHP = new ResultadoHP(ensaio.configHP.num_medidas);
            if (ensaio.ordemGB != 0) resultadoGB = new ResultadoGB(ensaio.configGB.num_medidas);
            if (ensaio.ordemIR != 0) resultadoIR = new ResultadoIR(ensaio.configIR.num_medidas);
            if (ensaio.ordemLC != 0) resultadoLC = new ResultadoLC(ensaio.configLC.num_medidas);
            if (ensaio.ordemTF != 0)
            {
                resultadoTF = new ResultadoTF(ensaio.configTF.num_medidas);
                // The TF control form is kept with the results because it decides how i_p is read,
                // as the EEPROM decoder shows by scaling i_p only in CORRENTE mode.
                resultadoTF.formaControle = ensaio.configTF.formaControle;
            }
        }

        // Construtor a partir de dados de EEPROM, chamado quando
        // ensaio está completo na EEPROM
        public Resultado(Form1 _form1, byte[] buffer)
        {
            // The model comes from the form, not from the record, so the decoder chosen depends on
            // the form's testadorModelo when this runs.
            testador = _form1.testadorModelo;
            dadosTestador = _form1.config.dadosTestador;
            dadosCliente = _form1.config.dadosCliente;
            dadosEmpresa = _form1.config.dadosEmpresa;

            // The EEPROM record has no room for typed data, so both start empty.
            dadosDigitados = new DadosDigitados();
            dadosDigitadosFinal = new DadosDigitadosFinal();

            // No CONTROLADOR não existe descrição do testador na EEPROM, também

            if (!dadosTestador.mostrarRelatorio)
            {
                // pega datos da placa
                dadosTestador = new DadosTestador();
                // When the configured tester data is not to be shown, a fresh one is built from
                // the board: name from the model code, serial as text or empty when the serial is
                // 0, then marked to be shown.
                dadosTestador.modelo = Testador.NomeTestador(_form1.testadorModelo);
                if (_form1.testadorNumSerie != 0) dadosTestador.numSerie = _form1.testadorNumSerie.ToString();
                else dadosTestador.numSerie = "";
                dadosTestador.mostrarRelatorio = true;
            }

            // The LGI2000 uses the LGI layout, and HG371, HG371+TF371 and HGF148 share the HG371
            // layout. Any other code is decoded as HGI7000, so a new model must be added here
            // before it is used.
            if (_form1.testadorModelo == Testador.LGI2000)
                resultadoEEPROMExtraiLGI2000LGI3000(_form1, buffer);
            else if ((_form1.testadorModelo == Testador.HG371) || (_form1.testadorModelo == Testador.HG371TF371) || (_form1.testadorModelo == Testador.HGF148))
                resultadoEEPROMExtraiHG371(_form1, buffer);

            else
                resultadoEEPROMExtraiHGI7000(_form1, buffer);
        }

        /// <summary>
        /// Decodes the LGI layout: slot, four stage counts, four orders, TF control form, verdict
        /// and six date bytes, then the id and a 10-byte reference, then the LC, GB, IR and TF
        /// blocks. A single skipped byte follows the strings and each of the LC, GB and IR blocks.
        /// Any model other than LGI2000 gets the larger LGI3000 id and slot counts.
        /// </summary>
        public void resultadoEEPROMExtraiLGI2000LGI3000(Form1 _form1, byte[] buffer)
        {
            int i, j, k, n;
            int x;

            char[] cc;

            x = 0;

            posMemoria = buffer[x++];                // Posição do ensaio na EEPROM

            // Count bytes go straight to each result constructor; the block loops below store
            // values only for slots below quantMedidas.
            resultadoLC = new ResultadoLC(buffer[x++]);
            resultadoGB = new ResultadoGB(buffer[x++]);
            resultadoIR = new ResultadoIR(buffer[x++]);
            resultadoTF = new ResultadoTF(buffer[x++]);

            ordemLC = buffer[x++];
            ordemGB = buffer[x++];
            ordemIR = buffer[x++];
            ordemTF = buffer[x++];

            // Read before the TF block because the i_p scaling below depends on it.
            resultadoTF.formaControle = buffer[x++];

            resultadoFinal = (buffer[x++] == 1);

            // Date bytes come in this order: day, month, year as an offset added to 2000, hour,
            // minute, second.
            j = buffer[x++];
            i = buffer[x++];
            n = buffer[x++] + 2000;
            k = buffer[x++];
            int m = buffer[x++];
            int s = buffer[x++];

            // Zero in month or day is raised to 1 so that the DateTime constructor does not
            // throw on an empty record. The year is stored as an offset from 2000, as in the other layouts.
            if (n == 0x00) n = 1;
            if (i == 0x00) i = 1;
            if (j == 0x00) j = 1;

            // An hour above 23, a minute or second above 59, or a day past the month's end still
            // makes this constructor throw ArgumentOutOfRangeException.
            data = new DateTime(n, i, j, k, m, s);

            int qtde;
            // The id is 8 bytes on the LGI2000 and 9 on the other LGI model, so the layout after it
            // shifts by one byte.
            if (_form1.testadorModelo == Testador.LGI2000) qtde = 8;
            else qtde = 9;

            // Each byte becomes one char with no text encoding, so the string is always exactly
            // qtde characters long.
            cc = new char[qtde];
            Array.Copy(buffer, x, cc, 0, qtde); // assume que data, hora e id estão na ordem 
            id = new string(cc);
            x += qtde;

            // The reference is 10 bytes in this layout, against 8 in the other two.
            cc = new char[10];
            Array.Copy(buffer, x, cc, 0, 10); // assume que data, hora e id estão na ordem 
            referencia = new string(cc);
            x += 10;

            // Skipped byte after the strings; every later block offset relies on it.
            x++;

            // Ensaio completo na EEPROM
            int LC = 0, GB = 0, IR = 0, TF = 0;
            if (_form1.testadorModelo == Testador.LGI2000)
            {
                LC = LGI2000_EEPROM_LC_MEDIDAS_POR_ENSAIO;
                GB = LGI2000_EEPROM_GB_MEDIDAS_POR_ENSAIO;
                IR = LGI2000_EEPROM_IR_MEDIDAS_POR_ENSAIO;
                TF = LGI2000_EEPROM_TF_MEDIDAS_POR_ENSAIO;
            }
            else
            {
                LC = LGI3000_EEPROM_LC_MEDIDAS_POR_ENSAIO;
                GB = LGI3000_EEPROM_GB_MEDIDAS_POR_ENSAIO;
                IR = LGI3000_EEPROM_IR_MEDIDAS_POR_ENSAIO;
                TF = LGI3000_EEPROM_TF_MEDIDAS_POR_ENSAIO;
            }

            // Two bytes per slot, low byte first: 0x34 then 0x12 give 0x1234 = 4660. All LC slots
            // are read even past quantMedidas, so the result bytes that follow stay aligned.
            for (i = 0; i < LC; i++)
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoLC.quantMedidas) resultadoLC.medidas[i].ifuga = j;
            }
            // Result bytes come as a separate run after all value words, one per slot, not
            // interleaved with them.
            for (i = 0; i < LC; i++)
            {
                j = buffer[x++];
                if (i < resultadoLC.quantMedidas) resultadoLC.medidas[i].resultado = j;
            }
            // Skipped byte between stage blocks; removing it would shift every later field by one.
            x++;

            // GB holds all current words, then all resistance words, then all result bytes, all
            // kept unscaled here.
            for (i = 0; i < GB; i++)
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoGB.quantMedidas) resultadoGB.medidas[i].i = j;
            }
            for (i = 0; i < GB; i++)
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoGB.quantMedidas) resultadoGB.medidas[i].r = j;
            }
            for (i = 0; i < GB; i++)
            {
                j = buffer[x++];
                if (i < resultadoGB.quantMedidas) resultadoGB.medidas[i].resultado = j;
            }
            x++;

            // Resistance is four bytes, low byte first, built as uint so a top byte of 0x80 or
            // more stays positive: 00 00 00 80 gives 2147483648.
            for (i = 0; i < IR; i++)
            {
                uint w;
                w = buffer[x++];
                w += ((uint)buffer[x++] << 8);
                w += ((uint)buffer[x++] << 16);
                w += ((uint)buffer[x++] << 24);
                if (i < resultadoIR.quantMedidas) resultadoIR.medidas[i].r = w;
            }
            for (i = 0; i < IR; i++)
            {
                j = buffer[x++];
                if (i < resultadoIR.quantMedidas) resultadoIR.medidas[i].resultado = j;
            }
            x++;

            for (i = 0; i < TF; i++) // 5 ensaios salvos
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoTF.quantMedidas) resultadoTF.medidas[i].v = j;
            }
            // In CORRENTE mode the stored i_p is in thousandths, so raw 2500 becomes 2.5; in
            // POTENCIA mode it stays raw.
            for (i = 0; i < TF; i++)
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoTF.quantMedidas)
                {
                    resultadoTF.medidas[i].i_p = j;
                    if (resultadoTF.formaControle == TFFormaControle.CORRENTE)
                        resultadoTF.medidas[i].i_p /= 1000.0;
                }
            }
            for (i = 0; i < TF; i++)
            {
                j = buffer[x++];
                if (i < resultadoTF.quantMedidas) resultadoTF.medidas[i].resultado = j;
            }

            // Ensaios no controlador não têm dados específicos de tipo, arquivo, operador
            tipoEquipamento = "";
            arquivoEnsaio = "";
            operador = "";
        }

        /// <summary>
        /// Decodes the layout used for HG371, HG371TF371 and HGF148: GB and HP counts and orders,
        /// verdict, six date bytes, a 20-byte id then the reference, the HP and GB blocks, then one
        /// flag byte and an optional single TF measurement.
        /// </summary>
        public void resultadoEEPROMExtraiHG371(Form1 _form1, byte[] buffer)
        {
            int i, j, k, n;
            int x;

            char[] cc = new char[20];

            x = 0;
            posMemoria = buffer[x++];    // Posição do ensaio na EEPROM

            // The GB count comes before the HP count here, the reverse of the block order that
            // follows.
            resultadoGB = new ResultadoGB(buffer[x++]);
            resultadoHP = new ResultadoHP(buffer[x++]);

            ordemGB = buffer[x++];
            ordemHP = buffer[x++];

            resultadoFinal = (buffer[x++] == 1);

            // Ensaio completo na EEPROM

            j = buffer[x++];
            i = buffer[x++];
            n = buffer[x++] + 2000;
            k = buffer[x++];
            int m = buffer[x++];
            int s = buffer[x++];

            // A zero month or day is raised to 1 as in the LGI decoder, so DateTime accepts an
            // empty date.
            if (i == 0x00) i = 1;
            if (j == 0x00) j = 1;

            data = new DateTime(n, i, j, k, m, s);

            // The id is 20 bytes and comes before the reference here, the reverse of the HGI7000
            // order.
            Array.Copy(buffer, x, cc, 0, 20); // assume que data, hora e id estão na ordem 
            id = new string(cc);
            x += 20;

            cc = new char[8];
            Array.Copy(buffer, x, cc, 0, 8); // assume que data, hora e id estão na ordem
            this.referencia = new string(cc);
            x += 9;

            x++;

            int k1;
            int k2, k3;

            // HP block: five voltage words, five current words, five result bytes. Current is
            // divided by 10, so raw 123 becomes 12.3.
            for (ushort iii = 0; iii < HG371_EEPROM_HP_MEDIDAS_POR_ENSAIO; iii++)
            {
                k1 = buffer[x++];
                k1 += buffer[x++] << 8;
                if (iii < resultadoHP.quantMedidas) resultadoHP.medidas[iii].v = k1;
            }
            for (ushort iii = 0; iii < HG371_EEPROM_HP_MEDIDAS_POR_ENSAIO; iii++)
            {
                k1 = buffer[x++];
                k1 += buffer[x++] << 8;
                if (iii < resultadoHP.quantMedidas) resultadoHP.medidas[iii].i = k1 / 10.0;   // décimos de mA na EEPROM
            }
            for (ushort iii = 0; iii < HG371_EEPROM_HP_MEDIDAS_POR_ENSAIO; iii++)
            {
                k1 = buffer[x++];
                if (iii < resultadoHP.quantMedidas) resultadoHP.medidas[iii].resultado = k1;
            }
            // Skipped byte between HP and GB; none follows GB, whose last result byte is followed
            // directly by the TF flag.
            x++;
            for (ushort iii = 0; iii < HG371_EEPROM_GB_MEDIDAS_POR_ENSAIO; iii++)
            {
                k1 = buffer[x++];
                k1 += buffer[x++] << 8;
                // GB current gets the same divide-by-10 scaling, so raw 250 becomes 25.0, while
                // the resistance words below are stored raw.
                if (iii < resultadoGB.quantMedidas) resultadoGB.medidas[iii].i = k1 / 10.0;   // décimos de mOhm na EEPROM
            }
            for (ushort iii = 0; iii < HG371_EEPROM_GB_MEDIDAS_POR_ENSAIO; iii++)
            {
                k1 = buffer[x++];
                k1 += buffer[x++] << 8;
                if (iii < resultadoGB.quantMedidas) resultadoGB.medidas[iii].r = k1; // décimos de Ohmn NEPROM
            }
            for (ushort iii = 0; iii < HG371_EEPROM_GB_MEDIDAS_POR_ENSAIO; iii++)
            {
                k1 = buffer[x++];
                if (iii < resultadoGB.quantMedidas) resultadoGB.medidas[iii].resultado = k1;
            }
            if (buffer[x++] != 0)  // Se tem TF
            {
                // TF is placed after HP and GB and capped at 3: HP 1 with GB 0 gives 2, while HP 1
                // with GB 2 gives 4, capped to 3.
                ordemTF = ordemHP + ordemGB + 1;
                if (ordemTF > 3) ordemTF = 3;
                // This layout holds one TF measurement, always stored in slot 0.
                resultadoTF = new ResultadoTF(1);
                k1 = buffer[x++];
                k1 += (ushort)(buffer[x++] << 8);
                // Voltage is in tenths and current in thousandths: raw 2305 gives 230.5, raw 1500
                // gives 1.5.
                resultadoTF.medidas[0].v = (double)k1 / 10F;
                k1 = buffer[x++];
                k1 += (ushort)(buffer[x++] << 8);
                resultadoTF.medidas[0].i = (double)k1 / 1000F;
                k2 = buffer[x++];
                // The high byte is cast to short, so the word is signed: low 0x00 with high 0xFF
                // gives -256. The same holds for pat.
                k2 += (short)(buffer[x++] << 8);
                resultadoTF.medidas[0].pap = k2;
                k3 = buffer[x++];
                k3 += (short)(buffer[x++] << 8);
                resultadoTF.medidas[0].pat = k3;
                // Power factor is a signed byte in hundredths: 0x55 gives 0.85, and 0xF6 reads as
                // -10, giving -0.10.
                k1 = (sbyte)buffer[x++];
                resultadoTF.medidas[0].fp = k1;
                resultadoTF.medidas[0].fp /= 100F;
                resultadoTF.medidas[0].resultado = buffer[x++];
            }

            // Ensaios no controlador não têm dados específicos de tipo, arquivo, operador
            tipoEquipamento = "";
            arquivoEnsaio = "";
            operador = "";
        }

        /// <summary>
        /// Decodes the HGI7000 layout, used for any model code not matched before: counts and
        /// orders for GB, HP, LC and IR, one skipped byte, LC supply voltages, verdict, six date
        /// bytes, an 8-byte reference and a 20-byte id, one skipped byte, then the HP, GB, LC and
        /// IR blocks back to back with no bytes between them.
        /// </summary>
        public void resultadoEEPROMExtraiHGI7000(Form1 _form1, byte[] buffer)
        {
            int i, j, k, n;
            int x;

            char[] cc = new char[20];

            x = 0;

            posMemoria = buffer[x++];    // Posição do ensaio na EEPROM

            resultadoGB = new ResultadoGB(buffer[x++]);
            resultadoHP = new ResultadoHP(buffer[x++]);

            resultadoLC = new ResultadoLC(buffer[x++]);
            resultadoIR = new ResultadoIR(buffer[x++]);

            ordemGB = buffer[x++];
            ordemHP = buffer[x++];
            ordemLC = buffer[x++];
            ordemIR = buffer[x++];

            x++;

            // The supply voltage area is 2 bytes, or 6 when firmware is above 116 (F1, F2, F3).
            // When LC is absent the same number of bytes is skipped, keeping the verdict byte at
            // the same offset.
            if (ordemLC != 0)
            {
                resultadoLC.vAlim = buffer[x++];
                resultadoLC.vAlim += (ushort)(buffer[x++] << 8);

                if (_form1.testadorFirmware > 116)
                {
                    resultadoLC.vAlimF2 = buffer[x++];
                    resultadoLC.vAlimF2 += (ushort)(buffer[x++] << 8);

                    resultadoLC.vAlimF3 = buffer[x++];
                    resultadoLC.vAlimF3 += (ushort)(buffer[x++] << 8);
                }
            }
            else
            {
                x++;
                x++;
                if (_form1.testadorFirmware > 116)
                {
                    x++;
                    x++;
                    x++;
                    x++;
                }
            }

            resultadoFinal = (buffer[x++] == 1);

            // Ensaio completo na EEPROM

            j = buffer[x++];
            i = buffer[x++];
            n = buffer[x++] + 2000;
            k = buffer[x++];
            int m = buffer[x++];
            int s = buffer[x++];

            if (i == 0x00) i = 1;
            if (j == 0x00) j = 1;
            // The same DateTime rules as the other decoders apply: zero day or month is raised to
            // 1, and other out-of-range bytes throw.
            data = new DateTime(n, i, j, k, m, s);

            cc = new char[8];
            Array.Copy(buffer, x, cc, 0, 8); // assume que data, hora e id estão na ordem
            referencia = new string(cc);
            x += 8;

            cc = new char[20];
            Array.Copy(buffer, x, cc, 0, 20); // assume que data, hora e id estão na ordem 
            id = new string(cc);
            x += 20;

            x++;

            for (i = 0; i < HGI7000_EEPROM_HP_MEDIDAS_POR_ENSAIO; i++)
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoHP.quantMedidas) resultadoHP.medidas[i].v = j;
            }
            for (i = 0; i < HGI7000_EEPROM_HP_MEDIDAS_POR_ENSAIO; i++)
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                // HP current is divided by 1000 here, not 10 as on the HG371: raw 1500 becomes
                // 1.5.
                if (i < resultadoHP.quantMedidas) resultadoHP.medidas[i].i = j / 1000.0;  // milésimos de mA na EEPROM
            }
            for (i = 0; i < HGI7000_EEPROM_HP_MEDIDAS_POR_ENSAIO; i++)
            {
                j = buffer[x++];
                if (i < resultadoHP.quantMedidas) resultadoHP.medidas[i].resultado = j;
            }
            for (i = 0; i < HGI7000_EEPROM_GB_MEDIDAS_POR_ENSAIO; i++)
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoGB.quantMedidas) resultadoGB.medidas[i].i = j / 10.0; // décimos de mA na EEPROM
            }
            for (i = 0; i < HGI7000_EEPROM_GB_MEDIDAS_POR_ENSAIO; i++)
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoGB.quantMedidas) resultadoGB.medidas[i].r = j;// décimos de mohm

            }
            for (i = 0; i < HGI7000_EEPROM_GB_MEDIDAS_POR_ENSAIO; i++)
            {
                j = buffer[x++];
                if (i < resultadoGB.quantMedidas) resultadoGB.medidas[i].resultado = j;
            }

            // LC keeps separate CA and CC words: 50 CA words, then 50 CC words, then 50 packed
            // result bytes.
            for (i = 0; i < HGI7000_EEPROM_LC_MEDIDAS_POR_ENSAIO; i++) // 50
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoLC.quantMedidas) resultadoLC.medidas[i].ifugaCA = j;
            }
            for (i = 0; i < HGI7000_EEPROM_LC_MEDIDAS_POR_ENSAIO; i++) // 50
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (i < resultadoLC.quantMedidas) resultadoLC.medidas[i].ifugaCC = j;
            }
            for (i = 0; i < HGI7000_EEPROM_LC_MEDIDAS_POR_ENSAIO; i++) // 50
            {
                j = buffer[x++];
                if (i < resultadoLC.quantMedidas)
                {
                    // Low four bits are the CA result and high four bits the CC result: 0x21 gives
                    // CA 1 and CC 2.
                    resultadoLC.medidas[i].resultadoCA = (byte)(j & 0x0F);
                    resultadoLC.medidas[i].resultadoCC = (byte)(j >> 4);
                }
            }
            // IR block: voltage words, then four-byte resistances read as in the LGI decoder, then
            // one result byte per slot.
            for (ushort iii = 0; iii < HGI7000_EEPROM_IR_MEDIDAS_POR_ENSAIO; iii++)
            {
                j = buffer[x++];
                j += buffer[x++] << 8;
                if (iii < resultadoIR.quantMedidas) resultadoIR.medidas[iii].v = j;
            }
            for (ushort iii = 0; iii < HGI7000_EEPROM_IR_MEDIDAS_POR_ENSAIO; iii++)
            {
                uint w;
                w = buffer[x++];
                w += ((uint)buffer[x++] << 8);
                w += ((uint)buffer[x++] << 16);
                w += ((uint)buffer[x++] << 24);
                if (iii < resultadoIR.quantMedidas) resultadoIR.medidas[iii].r = w;
            }
            for (ushort iii = 0; iii < HGI7000_EEPROM_IR_MEDIDAS_POR_ENSAIO; iii++)
            {
                j = buffer[x++];
                if (iii < resultadoIR.quantMedidas) resultadoIR.medidas[iii].resultado = j;
            }
            // The record holds no type, file or operator, so these are set empty rather than left
            // null.
            tipoEquipamento = "";
            arquivoEnsaio = "";
            operador = "";
        }
    }
}
