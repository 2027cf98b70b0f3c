using System;
using System.IO;

// Substituto do aparelho testador (não há testador nestas máquinas): responde aos pacotes de 64
// bytes como o CONTROLADOR os usa (Comunicacao.cs).
// Variáveis de ambiente: TESTADOR_MODELO (código do modelo, padrão 104 = HGI7000),
// TESTADOR_FIRMWARE (três dígitos, padrão 137), TESTADOR_REGISTROS (pasta dos resultados gravados:
// um arquivo por resultado, com os bytes crus no layout do modelo que Resultado.cs decodifica;
// sem pasta não há resultados). O pedido 0x70 com pos n (1 a N, como "n/N" na lista) lê o n-ésimo
// arquivo em ordem de nome; a parte k são os bytes k*59 em diante (k*60 no 0x69 com firmware <= 3).
// Valores fixos onde o pacote não traz limite: número de série 1234; GB 50 mR (corrente do LGI
// 25000 mA); LC 100 uA CA (fuga do LGI) e 10 uA CC; TF fator de potência 0,90 e, no LGI em
// potência, 500 mA. Leituras: duas 'm' e depois 'r'; a tensão do HP sobe em rampa até a final.
namespace Simulador
{
    public class TestadorSimulado
    {
        const int NUM_SERIE = 1234, GB_R = 50, GB_I_LGI = 25000, LC_CA = 100, LC_CC = 10, TF_FP = 90, TF_IP_LGI = 500;

        public byte modelo = 104;
        public string firmware = "137";
        public string pastaRegistros;
        // Cabo ligado: desligado, o substituto USB não encontra o testador.
        public bool ligado = true;

        byte[] configuracao;    // último pacote de configuração de medida
        int leituras;           // leituras já respondidas desde a configuração
        int erro = -1;          // código da resposta 'e' pedida para a próxima leitura

        public TestadorSimulado()
        {
            string s = Environment.GetEnvironmentVariable("TESTADOR_MODELO");
            if (!string.IsNullOrEmpty(s)) modelo = byte.Parse(s);
            s = Environment.GetEnvironmentVariable("TESTADOR_FIRMWARE");
            if (!string.IsNullOrEmpty(s)) firmware = s;
            pastaRegistros = Environment.GetEnvironmentVariable("TESTADOR_REGISTROS");
        }

        // Só os testes chamam: a próxima leitura (0x61) responde 'e' com este código.
        public void erroNaProximaLeitura(byte codigo)
        {
            erro = codigo;
        }

        public byte[] responde(byte[] pacote)
        {
            byte[] r = new byte[64];

            // pacote de depuração: eco
            if (pacote[0] == 0x64)
            {
                Array.Copy(pacote, r, 64);
                return r;
            }

            r[0] = pacote[0];
            r[1] = (byte)'a';

            switch (pacote[1])
            {
                case 0x68: case 0x67: case 0x72: case 0x6C: case 0x6d: case 0x74:
                    configuracao = (byte[])pacote.Clone();
                    leituras = 0;
                    break;
                case 0x61:
                    if (erro >= 0)
                    {
                        r[1] = (byte)'e';
                        r[2] = (byte)erro;
                        erro = -1;
                        configuracao = null;
                    }
                    else if (configuracao != null)
                    {
                        leituras++;
                        r[1] = (byte)(leituras < 3 ? 'm' : 'r');
                        leitura(r);
                    }
                    break;
                case 0x6b: r[1] = (byte)'k'; break;
                case 0x77: r[1] = (byte)'w'; break;
                case 0x69:
                    r[1] = (byte)'i';
                    configuracao = null;
                    break;
                case 0x76:
                    r[0] = modelo;
                    r[1] = (byte)'v';
                    for (int i = 0; i < 3; i++) r[2 + i] = (byte)firmware[i];
                    escreve(r, 5, NUM_SERIE, 2);
                    break;
                case 0x6a:
                    r[1] = (byte)'j';
                    escreve(r, 2, registros().Length, 2);
                    break;
                case 0x70:
                    string[] arquivos = registros();
                    int pos = (int)le(pacote, 2, 2), parte = pacote[4];
                    if (pos < 1 || pos > arquivos.Length) break;
                    int tam = (modelo == 0x69 && int.Parse(firmware) <= 3) ? 60 : 59;
                    byte[] registro = File.ReadAllBytes(arquivos[pos - 1]);
                    r[1] = (byte)'p';
                    escreve(r, 2, pos, 2);
                    r[4] = (byte)parte;
                    if (registro.Length > parte * tam)
                        Array.Copy(registro, parte * tam, r, 64 - tam, Math.Min(tam, registro.Length - parte * tam));
                    break;
            }
            return r;
        }

        // Leitura da medida configurada, tirada do próprio pacote de configuração.
        void leitura(byte[] r)
        {
            byte[] c = configuracao;
            bool lgi = c[0] == 0x69 || c[0] == 0x36;

            switch (c[1])
            {
                case 0x68:  // HP: tensão do ensaio (ou meio de vMin..vMax), corrente no meio dos limites
                    long v = (c[0] == 0x68 || c[0] == 0x70) ? le(c, 2, 2) : (le(c, 4, 2) + le(c, 6, 2)) / 2;
                    escreve(r, 2, v * Math.Min(leituras, 3) / 3, 2);
                    escreve(r, 4, (le(c, 14, 2) + le(c, 16, 2)) / 2, 2);
                    break;
                case 0x67:  // GB: a corrente programada (décimos de A)
                    escreve(r, 2, lgi ? GB_I_LGI : le(c, 2, 2), 2);
                    escreve(r, 4, GB_R, 2);
                    break;
                case 0x72:  // IR: tensão programada, resistência no meio de r_min..r_max (r_max até 5 GR)
                    long rMax = Math.Min(le(c, 4, 4), 5000000), rMin = le(c, 8, 4);
                    if (!lgi) escreve(r, 2, le(c, 12, 2), 2);
                    escreve(r, 4, rMax > rMin ? (rMin + rMax) / 2 : rMin, 4);
                    break;
                case 0x6C:
                    escreve(r, 2, LC_CA, 2);
                    if (!lgi) escreve(r, 4, LC_CC, 2);
                    break;
                case 0x6d:  // alimentação das três fases no meio de valimMin..valimMax
                    for (int f = 0; f < 3; f++) escreve(r, 2 + 2 * f, (le(c, 2, 2) + le(c, 4, 2)) / 2, 2);
                    break;
                case 0x74:  // TF: tensão a 95% do alarme, corrente na metade do limite
                    if (lgi)
                    {
                        escreve(r, 2, le(c, 4, 2) * 95 / 100 & 0xFFF, 2);
                        escreve(r, 4, c[8] == 1 ? le(c, 6, 2) / 2 : TF_IP_LGI, 2);
                    }
                    else
                    {
                        // tensão em décimos, corrente em milésimos; os bits do fator de potência vão nas sobras dos bytes 3, 7 e 9
                        long vd = le(c, 5, 2) * 95 / 100, im = le(c, 7, 2) / 2, pap = vd * im / 10000, pat = pap * TF_FP / 100;
                        escreve(r, 2, vd & 0xFFF | (TF_FP & 0x0F) << 12, 2);
                        escreve(r, 4, im, 2);
                        escreve(r, 6, pap & 0x3FFF | (TF_FP & 0x30) << 10, 2);
                        escreve(r, 8, pat & 0x3FFF | (TF_FP & 0xC0) << 8, 2);
                    }
                    break;
            }
        }

        string[] registros()
        {
            if (string.IsNullOrEmpty(pastaRegistros) || !Directory.Exists(pastaRegistros))
                return new string[0];

            string[] arquivos = Directory.GetFiles(pastaRegistros);
            Array.Sort(arquivos, StringComparer.Ordinal);
            return arquivos;
        }

        // Inteiros little-endian de n bytes
        static long le(byte[] b, int x, int n)
        {
            long v = 0;
            for (int i = n - 1; i >= 0; i--) v = (v << 8) + b[x + i];
            return v;
        }

        static void escreve(byte[] b, int x, long v, int n)
        {
            for (int i = 0; i < n; i++) b[x + i] = (byte)(v >> (8 * i));
        }
    }
}
