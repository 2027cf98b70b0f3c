/*
 * Loads and saves the controller's settings and loads test definitions. Config.Carregar reads the
 * XML file rsc/config straight into the main form's controls, its comunicacao, ensaio and mascara
 * members and five Dados* sections, then reads the permission file rsc/p. Config.Gravar writes the
 * same values back in the same element layout. ConfigEnsaio.carregaXML reads a test file whose
 * path it is given into per-section arrays of measurement objects (HP, GB, IR, LC, TF), placing
 * each one by its numero element. The static classes at the end hold code constants and display
 * names for those values.
 */
using System;
using System.Windows.Forms;
using System.Xml;
using System.IO;
using Serilog;

namespace CONTROLADOR {
  /// <summary>
  /// Holds the settings and moves them between the files and the main form. Carregar and Gravar
  /// write directly into members of pai, so the form's ensaio, mascara, comunicacao and passe
  /// members must already exist before either one is called.
  /// </summary>
  public class Config {
    /// <summary>
    /// The main form whose controls and members receive the loaded values and supply the values
    /// that are saved.
    /// </summary>
    Form1 pai;

    /// <summary>
    /// All five sections are created in the constructor, so they are non-null before Carregar runs.
    /// Their carregaXML methods fill them in place.
    /// </summary>
    public DadosTestador dadosTestador;
    public DadosCliente dadosCliente;
    public DadosEmpresa dadosEmpresa;
    public DadosDigitados dadosDigitados;
    public DadosDigitadosFinal dadosDigitadosFinal;

    ILogger  log;

    public Config(Form1 _pai) {
      pai = _pai;
      dadosTestador = new DadosTestador();
      dadosCliente = new DadosCliente();
      dadosEmpresa = new DadosEmpresa();
      dadosDigitados = new DadosDigitados();
      dadosDigitadosFinal = new DadosDigitadosFinal();
      log = Log.ForContext<Comunicacao>();
      }

    /// <summary>
    /// Returns 1 when rsc/config was read and 0 when anything in that first try block threw. The
    /// permission file is read afterwards either way, and its outcome never changes the return
    /// value.
    /// </summary>
    public int Carregar() {

      int retorno = 1;
      // Clearing both names first means a missing or unreadable rsc/config leaves them empty
      // instead of holding values from an earlier load.
      pai.ensaio.arquivo = "";
      pai.mascara.arquivo = "";

      try {
        // Carrega as configurações do arquivo rsc/config
        XmlDocument doc = new XmlDocument();
        // If the file is missing or is not well-formed XML, Load throws and control jumps to the
        // catch. No control is changed, and the Dados sections keep their constructor defaults.
        doc.Load("rsc/config");

        // Both elements are checked, but Gravar writes only one of them. After a save, therefore,
        // only one of the two names comes back non-empty.
        if (doc.SelectNodes("/Configs/mascara").Count > 0)
          pai.mascara.arquivo = doc.SelectNodes("/Configs/mascara")[0].InnerText;

        if (doc.SelectNodes("/Configs/arquivo_ensaio").Count > 0)
          pai.ensaio.arquivo = doc.SelectNodes("/Configs/arquivo_ensaio")[0].InnerText;

        pai.inicioRemotoAtivo = Utils.XMLextraiBool(doc, "/Configs/inicio_remoto", 0, false);

        // The four radio flags are read independently with false as the fallback, so a file that
        // lacks all of them leaves every radio button unchecked.
        pai.radioButtonEEPROMPDF.Checked = Utils.XMLextraiBool(doc, "/Configs/EEPROM/PDF", 0, false);
        pai.radioButtonEEPROMTXT.Checked = Utils.XMLextraiBool(doc, "/Configs/EEPROM/TXT", 0, false);
        pai.radioButtonEEPROMTXTUnico.Checked = Utils.XMLextraiBool(doc, "/Configs/EEPROM/TXTUnico", 0, false);
        pai.radioButtonEEPROMExcel.Checked = Utils.XMLextraiBool(doc, "/Configs/EEPROM/Excel", 0, false);


        pai.textBoxEEPROMModeloExcel.Text = Utils.XMLextraiString(doc, "/Configs/EEPROM/ExcelModelo", 0, "");
       
        pai.checkBoxEEPROMExcelAbre.Checked = Utils.XMLextraiBool(doc, "/Configs/EEPROM/ExcelAbre", 0, false);
        
        pai.checkBoxEEPROMExcelPDF.Checked = Utils.XMLextraiBool(doc, "/Configs/EEPROM/ExcelPDF", 0, false);
     
        pai.comunicacao.tcpHabilitada = Utils.XMLextraiBool(doc, "/Configs/TCP/habilitada", 0, false);
        pai.comunicacao.tcpServer = Utils.XMLextraiString(doc, "/Configs/TCP/server", 0, "");
  
        // The sections are read in the same order that Gravar writes them. Each one catches its
        // own exceptions, so a malformed section does not stop the ones after it.
        dadosTestador.carregaXML(doc);
        dadosCliente.carregaXML(doc);
        dadosEmpresa.carregaXML(doc);
        dadosDigitados.carregaXML(doc);
        dadosDigitadosFinal.carregaXML(doc);
        } // try

      catch (Exception) {
        // Despite the wording, any exception raised in the try block lands here, not only a
        // missing file.
        log.Information("Arquivo rsc/config não existente.");
        retorno = 0;
        }


      // Lê o arquivo rsc/p que controla as permissões.
      try {
        // rsc/p has two lines: the permission option as decimal text, then four stored characters
        // for pai.passe.
        using (StreamReader sr = new StreamReader("rsc/p")) {
          // Convert.ToByte returns 0 for a null line. Text that is not a number, or is above 255,
          // throws and is handled by the catch below.
          pai.opcaoPermissoes = Convert.ToByte(sr.ReadLine());

          char[] c = new char[4];
          // The new array is replaced at once by ReadLine's result. If the second line is missing,
          // ToCharArray throws. If it has fewer than four characters, the indexing below throws
          // after some entries of passe were already overwritten.
          c = sr.ReadLine().ToCharArray();

          // Each stored character is shifted down by 23, 24, 25 and 26 for positions 0 to 3.
          // Gravar adds the same offsets, so a save followed by a load gives back the same four
          // characters.
          pai.passe[0] = (char)(c[0] - 23);
          pai.passe[1] = (char)(c[1] - 24);
          pai.passe[2] = (char)(c[2] - 25);
          pai.passe[3] = (char)(c[3] - 26);
          }
        }

      catch (Exception) {
        // Any failure reading rsc/p sets the option to 0, which also keeps Gravar from rewriting
        // that file later.
        pai.opcaoPermissoes = 0;
        }

      return retorno;
      }



    /// <summary>
    /// Returns 1 when rsc/config was written and 0 when writing it threw. A failure writing rsc/p
    /// only shows a message and does not change the result.
    /// </summary>
    public int Gravar() {

      int retorno = 1;

      // GRAVA as configurações no arquivo rsc/config
      try {
        // XmlWriter.Create replaces any existing rsc/config, so every value must be written here
        // again, or it is gone at the next Carregar.
        using (XmlWriter writer = XmlWriter.Create("rsc/config")) {
          writer.WriteStartDocument();

          writer.WriteStartElement("Configs");
          // Only one file name is kept: the mask file when a mask is loaded, otherwise the test
          // file.
          if (pai.mascara.carregada)
            writer.WriteElementString("mascara", pai.mascara.arquivo);
          else
            writer.WriteElementString("arquivo_ensaio", pai.ensaio.arquivo);
          // bool.ToString writes "True" or "False". Convert.ToBoolean, used by the Dados sections,
          // parses those words back.
          writer.WriteElementString("inicio_remoto", pai.inicioRemotoAtivo.ToString());

          writer.WriteStartElement("EEPROM");
            writer.WriteElementString("PDF", pai.radioButtonEEPROMPDF.Checked.ToString());
            writer.WriteElementString("TXT", pai.radioButtonEEPROMTXT.Checked.ToString());
            writer.WriteElementString("TXTUnico", pai.radioButtonEEPROMTXTUnico.Checked.ToString());
            writer.WriteElementString("Excel", pai.radioButtonEEPROMExcel.Checked.ToString());

            writer.WriteElementString("ExcelModelo", pai.textBoxEEPROMModeloExcel.Text);
            writer.WriteElementString("ExcelAbre", pai.checkBoxEEPROMExcelAbre.Checked.ToString());
            writer.WriteElementString("ExcelPDF", pai.checkBoxEEPROMExcelPDF.Checked.ToString());
          writer.WriteEndElement();

          writer.WriteStartElement("TCP");
            writer.WriteElementString("habilitada", pai.comunicacao.tcpHabilitada.ToString());
            writer.WriteElementString("server", pai.comunicacao.tcpServer);
          writer.WriteEndElement();

          // The sections are written as child elements of Configs, in the order Carregar reads
          // them. Each section writes its own wrapper element.
          dadosTestador.gravaXML(writer);
          dadosCliente.gravaXML(writer);
          dadosEmpresa.gravaXML(writer);
          dadosDigitados.gravaXML(writer);
          dadosDigitadosFinal.gravaXML(writer);

          writer.WriteEndElement();
          writer.WriteEndDocument();
          }
        }

      catch (Exception e) {
        // The user is told, and the exception detail goes only to the debug log.
        MessageBox.Show("O arquivo de configuração não pode ser gravado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
        log.Error("Erro ao tentar gravar o arquivo rsc/config");
        log.Debug(e, "Exceção");
        retorno = 0;
        }


      // adiciona as permissões no arquivo rsc/p
      if (pai.opcaoPermissoes != 0) {
        try {
          // A StreamWriter that creates over a hidden file throws UnauthorizedAccessException, so
          // the Hidden attribute is cleared before the file is reopened.
          if (File.Exists("rsc/p"))
            File.SetAttributes("rsc/p", FileAttributes.Normal);

          using (StreamWriter file = new StreamWriter("rsc/p")) {
            file.WriteLine(pai.opcaoPermissoes.ToString());
            char[] c = new char[4];

            // The shift is the reverse of the one in Carregar, so the file holds the shifted
            // characters, not the values kept in pai.passe.
            c[0] = (char)(pai.passe[0] + 23);
            c[1] = (char)(pai.passe[1] + 24);
            c[2] = (char)(pai.passe[2] + 25);
            c[3] = (char)(pai.passe[3] + 26);

            file.WriteLine(new string(c));
            file.Close();
            }

          // The file is hidden again after every write. If the write above threw, this line is
          // skipped and the attribute stays Normal.
          File.SetAttributes("rsc/p", FileAttributes.Hidden);
          }

        catch (Exception) {
          // Only a message is shown here. The method's return value reflects rsc/config alone.
          MessageBox.Show("As pemisssões não puderam ser gravadas.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Error);
          }
        } // If (pai.opcaoPermissoes != 0)


        return retorno;
      } // Gravar()
    } // class Config


  //-------------------------------------------------
  public class DadosTestador {
    public bool mostrarRelatorio;
    public string modelo, numSerie;
    public string certCalibracao;
    public string dataCalibracao;
    public string validadeCalibracao;
    public string orgaoCalibrador;

    public DadosTestador() {
      }


    /// <summary>
    /// Reads the fields in order from the dadosTestador section. A missing element gives a null
    /// node, and reading its InnerText throws. The catch then stops the rest of the reads: fields
    /// already read keep their new values, and later ones keep what they had. If mostraRelatorio is
    /// missing or is not "True" or "False", nothing is loaded.
    /// </summary>
    public void carregaXML(XmlDocument doc) {
      try {
        mostrarRelatorio = Convert.ToBoolean(doc.SelectNodes("/Configs/dadosTestador/mostraRelatorio")[0].InnerText);
        modelo = doc.SelectNodes("/Configs/dadosTestador/modelo")[0].InnerText;
        numSerie = doc.SelectNodes("/Configs/dadosTestador/numSerie")[0].InnerText;
        certCalibracao = doc.SelectNodes("/Configs/dadosTestador/certCalibracao")[0].InnerText;
        dataCalibracao = doc.SelectNodes("/Configs/dadosTestador/dataCalibracao")[0].InnerText;
        validadeCalibracao = doc.SelectNodes("/Configs/dadosTestador/validadeCalibracao")[0].InnerText;
        orgaoCalibrador = doc.SelectNodes("/Configs/dadosTestador/orgaoCalibrador")[0].InnerText;
        }

      catch (Exception) {
        }
      } // carregaXML()


    /// <summary>
    /// Writes the section in the layout carregaXML expects. A field that was never loaded is null,
    /// and WriteElementString writes it as an empty element, which reads back as an empty string.
    /// </summary>
    public void gravaXML(XmlWriter writer) {
      writer.WriteStartElement("dadosTestador");
      writer.WriteElementString("mostraRelatorio", mostrarRelatorio.ToString());
      writer.WriteElementString("modelo", modelo);
      writer.WriteElementString("numSerie", numSerie);
      writer.WriteElementString("certCalibracao", certCalibracao);
      writer.WriteElementString("dataCalibracao", dataCalibracao);
      writer.WriteElementString("validadeCalibracao", validadeCalibracao);
      writer.WriteElementString("orgaoCalibrador", orgaoCalibrador);
      writer.WriteEndElement();
      }
    } // class DadosTestador


    //-------------------------------------------------
  public class DadosCliente {
    public bool mostrarRelatorio;
    public string nome, endereco;

    public DadosCliente() {
      }


    /// <summary>
    /// Same pattern as DadosTestador: the first missing element or unparsable flag stops the rest
    /// of the loading without reporting an error.
    /// </summary>
    public void carregaXML(XmlDocument doc) {
      try {
        mostrarRelatorio = Convert.ToBoolean(doc.SelectNodes("/Configs/dadosCliente/mostraRelatorio")[0].InnerText);
        nome = doc.SelectNodes("/Configs/dadosCliente/nome")[0].InnerText;
        endereco = doc.SelectNodes("/Configs/dadosCliente/endereco")[0].InnerText;
        }

      catch (Exception) {
        }
    }



  /// <summary>
  /// The element names must match the XPaths in carregaXML, or the values will not load on the next
  /// start.
  /// </summary>
  public void gravaXML(XmlWriter writer)
      {
      writer.WriteStartElement("dadosCliente");
      writer.WriteElementString("mostraRelatorio", mostrarRelatorio.ToString());
      writer.WriteElementString("nome", nome);
      writer.WriteElementString("endereco", endereco);
      writer.WriteEndElement();
      }
    } // class DadosCliente


  //-------------------------------------------------
  public class DadosEmpresa {
    public bool mostrarRelatorio;
    public string linha1, linha2, linha3, linha4, linha5;

    public DadosEmpresa() { }


    /// <summary>
    /// Reads the flag and five text lines from the dadosEmpresa section, stopping silently at the
    /// first element that is missing.
    /// </summary>
    public void carregaXML(XmlDocument doc) {
      try {
        mostrarRelatorio = Convert.ToBoolean(doc.SelectNodes("/Configs/dadosEmpresa/mostraRelatorio")[0].InnerText);
        linha1 = doc.SelectNodes("/Configs/dadosEmpresa/linha1")[0].InnerText;
        linha2 = doc.SelectNodes("/Configs/dadosEmpresa/linha2")[0].InnerText;
        linha3 = doc.SelectNodes("/Configs/dadosEmpresa/linha3")[0].InnerText;
        linha4 = doc.SelectNodes("/Configs/dadosEmpresa/linha4")[0].InnerText;
        linha5 = doc.SelectNodes("/Configs/dadosEmpresa/linha5")[0].InnerText;
        }

      catch (Exception) {
        }
    }



    /// <summary>
    /// The five lines are written in order as linha1 to linha5.
    /// </summary>
    public void gravaXML(XmlWriter writer)
      {
      writer.WriteStartElement("dadosEmpresa");
      writer.WriteElementString("mostraRelatorio", mostrarRelatorio.ToString());
      writer.WriteElementString("linha1", linha1);
      writer.WriteElementString("linha2", linha2);
      writer.WriteElementString("linha3", linha3);
      writer.WriteElementString("linha4", linha4);
      writer.WriteElementString("linha5", linha5);
      writer.WriteEndElement();
      }
    } // class DadosEmpresa


  //-------------------------------------------------
  public class DadosDigitados {
    /// <summary>
    /// Flags for which entries are requested. The constructor sets all four to true, and carregaXML
    /// uses true as the fallback when an element is absent.
    /// </summary>
    public bool pedeIdentificacao, carregaUltimaID, pedeOperador, pedeTempUmid;

    /// <summary>
    /// Six configurable extra entries that share an index: mostrar[i] enables slot i, nome[i] is
    /// its label and valor[i] its value. valor is neither loaded nor saved here.
    /// </summary>
    public bool[] mostrar;
    public string[] nome;
    public string[] valor;

    /// <summary>
    /// With no rsc/config, these defaults remain in place. nome stays all null, and Gravar later
    /// writes those names as empty elements.
    /// </summary>
    public DadosDigitados() {
      mostrar = new bool[6];
      nome = new string[6];
      valor = new string[6];

      pedeIdentificacao = true;
      carregaUltimaID = true;
      pedeOperador = true;
      pedeTempUmid = true;
      mostrar[0] = false;
      mostrar[1] = false;
      mostrar[2] = false;
      mostrar[3] = false;
      mostrar[4] = false;
      mostrar[5] = false;
    }


    /// <summary>
    /// Reads the four flags, then slots 0 to 5 from the elements mostra0..mostra5 and nome0..nome5,
    /// with false and an empty string as the fallbacks given to Utils.
    /// </summary>
    public void carregaXML(XmlDocument doc) {
      try {
        pedeIdentificacao = Utils.XMLextraiBool(doc, "/Configs/dadosDigitados/identificacao", 0, true);
        carregaUltimaID = Utils.XMLextraiBool(doc, "/Configs/dadosDigitados/carregaUltimaID", 0, true);
        pedeOperador = Utils.XMLextraiBool(doc, "/Configs/dadosDigitados/operador", 0, true);
        pedeTempUmid = Utils.XMLextraiBool(doc, "/Configs/dadosDigitados/tempumid", 0, true);

        for (int i = 0; i < 6; i++) {
          mostrar[i] = Utils.XMLextraiBool(doc, "/Configs/dadosDigitados/mostra" + i.ToString(), 0, false);
          nome[i] = Utils.XMLextraiString(doc, "/Configs/dadosDigitados/nome" + i.ToString(), 0, "");
          }
      }

      catch (Exception) {
      }
    }



    /// <summary>
    /// Writes the four flags, then each slot's mostraN and nomeN pair, matching the names
    /// carregaXML reads.
    /// </summary>
    public void gravaXML(XmlWriter writer)
      {
      writer.WriteStartElement("dadosDigitados");
      writer.WriteElementString("identificacao", pedeIdentificacao.ToString());
      writer.WriteElementString("carregaUltimaID", carregaUltimaID.ToString());
      writer.WriteElementString("operador", pedeOperador.ToString());
      writer.WriteElementString("tempumid", pedeTempUmid.ToString());

      for (int i = 0; i < 6; i++) {
        writer.WriteElementString("mostra" + i.ToString(), mostrar[i].ToString());
        writer.WriteElementString("nome" + i.ToString(), nome[i]);
        }
      writer.WriteEndElement();
      }


    /// <summary>
    /// True if any entry would be requested: one of the three prompts, or any of the six slots.
    /// carregaUltimaID does not count. For example, with all three prompts false and only
    /// mostrar[3] true, the loop returns true at i = 3.
    /// </summary>
    public bool habilitadoAlgum() {
      if (pedeIdentificacao) return true;
      else if (pedeOperador) return true;
      else if (pedeTempUmid) return true;
      else {
        for (int i = 0; i < 6; i++)
          if (mostrar[i])
            return true;
        return false;
        } // else
      }
    } // Class DadosDigitados



  //-------------------------------------------------
  public class DadosDigitadosFinal {
    /// <summary>
    /// Same six-slot layout as DadosDigitados, stored under dadosDigitadosFinal. Again valor is not
    /// persisted here.
    /// </summary>
    public bool[] mostrar;
    public string[] nome;
    public string[] valor;

    public DadosDigitadosFinal() {
      mostrar = new bool[6];
      nome = new string[6];
      valor = new string[6];

      mostrar[0] = false;
      mostrar[1] = false;
      mostrar[2] = false;
      mostrar[3] = false;
      mostrar[4] = false;
      mostrar[5] = false;
    }

    /// <summary>
    /// Reads slots 0 to 5 only. This section has no prompt flags.
    /// </summary>
    public void carregaXML(XmlDocument doc) {
      try {
        for (int i = 0; i < 6; i++) {
          mostrar[i] = Utils.XMLextraiBool(doc, "/Configs/dadosDigitadosFinal/mostra" + i.ToString(), 0, false);
          nome[i] = Utils.XMLextraiString(doc, "/Configs/dadosDigitadosFinal/nome" + i.ToString(), 0, "");
          }
        }

      catch (Exception) {
        }
      }


    /// <summary>
    /// Writes mostraN and nomeN for N from 0 to 5.
    /// </summary>
    public void gravaXML(XmlWriter writer) {
      writer.WriteStartElement("dadosDigitadosFinal");
      for (int i = 0; i < 6; i++) {
        writer.WriteElementString("mostra" + i.ToString(), mostrar[i].ToString());
        writer.WriteElementString("nome" + i.ToString(), nome[i]);
        }
      writer.WriteEndElement();
      }


    /// <summary>
    /// True as soon as any slot is enabled, and false when all six are off.
    /// </summary>
    public bool habilitadoAlgum() {
      for (int i = 0; i < 6; i++)
        if (mostrar[i])
          return true;
      return false;
      }
    } // Class DadosDigitadosFinal
























  //*************************************************
  public class ConfigEnsaio {
    /// <summary>
    /// Compared with the Testador constants. For LGI2000 and LGI3000 it changes which element names
    /// carregaXML reads.
    /// </summary>
    public byte testador;               // tipo do testador pro qual o ensaio foi criado

    /// <summary>
    /// These stay null until carregaXML runs, because the constructor creates only
    /// gravacaoResultados.
    /// </summary>
    public ConfigHP configHP;
    public ConfigGB configGB;
    public ConfigLC configLC;
    public ConfigIR configIR;
    public ConfigTF configTF;

    // Ordem em que as medidas deverão ser feitas
    public byte ordemHP = 0;
    public byte ordemGB = 0;
    public byte ordemLC = 0;
    public byte ordemIR = 0;
    public byte ordemTF = 0;

    public GravacaoResultados gravacaoResultados;


    /// <summary>
    /// Set to the path that carregaXML was given.
    /// </summary>
    public string arquivo;
    public string tipo;                  // Tipo - descrição geral do ensaio

    public Impressora impressora;

    public int tipoEquipamentos;   
    public bool opcaoRefazerReprovadas;
    public bool opcaoAbrirIDAuto;
    public bool scanner;

    /// <summary>
    /// Each of these three defaults to the string "0" when its element is absent.
    /// </summary>
    public string equipSobTestePA;
    public string equipSobTesteClasseProt;
    public string equipSobTesteRede;

    //---------------------------------------------
    public ConfigEnsaio() {
      gravacaoResultados = new GravacaoResultados();
      }


    //---------------------------------------------
    // Carrega o arquivo de ensaio (.ens) como o editor o grava (salvaEnsaioXML). Os nomes dos
    // elementos de cada medida mudam com a família do testador; os que ela não grava ficam em 0.
    public void carregaXML(string nomeArquivo) {
      // Load throws if the file is missing or malformed, and this method does not catch it. The
      // same goes for a missing geral/testador element, so the caller must handle failures.
      XmlDocument doc = new XmlDocument();
      doc.Load(nomeArquivo);
      // Shared by medidasXML and the inteiro and real helpers. medidasXML sets it to the current
      // section's measurement path before running the field-filling callback, so the helpers read
      // from the right section only when called inside that callback.
      string no = "";

      // Lê a ordem e as medidas da seção ensaioXX, cada medida na posição do seu numero
      T[] medidasXML<T>(string xx, out byte ordem, Action<T, int> campos) where T : ConfigMedida, new() {
        // Reads the section's order first. A 0 skips the quant lookup and yields an empty array.
        ordem = Utils.XMLextraiByte(doc, "/configEnsaio/ensaio" + xx + "/ordem", 0, 0);
        T[] medidas = new T[ordem == 0 ? 0 : Utils.XMLextraiInt(doc, "/configEnsaio/ensaio" + xx + "/quant", 0, 0)];
        no = "/configEnsaio/ensaio" + xx + "/medida" + xx;
        for (int j = 0; j < medidas.Length; j++) {
          T medida = new T();
          // The base fields (start flag, texts, scanner bytes) come from the j-th measurement
          // element. The callback then fills in the fields of the subtype.
          medida.extraiXML(doc, no, j);
          campos(medida, j);
          // Each measurement is stored at the index taken from its numero element, not at j. For
          // example, with quant 2, where measurement element 0 has numero 1 and element 1 has
          // numero 0, the array ends up reversed. If two share a numero, the later one overwrites
          // and a slot stays null. A numero at or beyond quant throws IndexOutOfRangeException.
          medidas[Utils.XMLextraiInt(doc, no + "/numero", j, 0)] = medida;
          }
        return medidas;
        }
      // Both helpers read the j-th occurrence of an element under the current path, with 0 as the
      // fallback.
      short inteiro(string campo, int j) { return Utils.XMLextraiInt(doc, no + "/" + campo, j, 0); }
      double real(string campo, int j) { return Utils.XMLextraiDouble(doc, no + "/" + campo, j, 0); }

      arquivo = nomeArquivo;
      testador = Convert.ToByte(doc.SelectNodes("/configEnsaio/geral/testador")[0].InnerText);
      // Selects between the underscore names (r_max, v_max, limite_v) and the other families'
      // names (rMax, vmax, vlim) in the GB and TF sections below.
      bool lgi = (testador == Testador.LGI2000 || testador == Testador.LGI3000);
      tipo = Utils.XMLextraiString(doc, "/configEnsaio/geral/modelo", 0, "");
      opcaoRefazerReprovadas = Utils.XMLextraiBool(doc, "/configEnsaio/geral/refazReprovadas", 0, false);
      opcaoAbrirIDAuto = Utils.XMLextraiBool(doc, "/configEnsaio/geral/abrirIDAuto", 0, false);
      scanner = Utils.XMLextraiBool(doc, "/configEnsaio/geral/scanner", 0, false);
      equipSobTestePA = Utils.XMLextraiString(doc, "/configEnsaio/geral/tipoPA", 0, "0");
      equipSobTesteClasseProt = Utils.XMLextraiString(doc, "/configEnsaio/geral/ClasseProt", 0, "0");
      equipSobTesteRede = Utils.XMLextraiString(doc, "/configEnsaio/geral/Rede", 0, "0");
      gravacaoResultados.carregaXML(doc);

      // HGI7000/HP7100 gravam tensao, tensaoInicial, tensaoFinal; HG371/HGF148, tensaoMinima e tensaoMaxima
      configHP = new ConfigHP();
      // Every known element is read whatever the tester. Those the file's family does not write
      // keep the fallback of 0.
      configHP.medidas = medidasXML<ConfigMedidaHP>("HP", out ordemHP, (m, j) => {
        m.tempo = inteiro("tempo", j);
        m.tempoS = inteiro("tempoS", j);
        m.tempoD = inteiro("tempoD", j);
        m.freq = inteiro("freq", j);
        m.v = inteiro("tensao", j);
        m.vI = inteiro("tensaoInicial", j);
        m.vF = inteiro("tensaoFinal", j);
        m.vMin = inteiro("tensaoMinima", j);
        m.vMax = inteiro("tensaoMaxima", j);
        m.iMax = real("corrente", j);
        m.iMin = real("correnteMin", j);
        });
      // Kept equal to the array length, which is 0 when ordemHP is 0.
      configHP.num_medidas = configHP.medidas.Length;

      configGB = new ConfigGB();
      configGB.medidas = medidasXML<ConfigMedidaGB>("GB", out ordemGB, (m, j) => {
        m.i = real("corrente", j);
        // For example, with testador 105 (LGI2000) this reads r_max, and with 104 (HGI7000) it
        // reads rMax.
        m.r_max = inteiro(lgi ? "r_max" : "rMax", j);
        m.r_min = inteiro(lgi ? "r_min" : "rMin", j);
        m.tempo = inteiro("tempo", j);
        m.freq = inteiro("freq", j);
        });
      configGB.num_medidas = configGB.medidas.Length;

      // HGI7000 grava tensao e as chaves scanner0..3 (lidas em extraiXML); LGI2000/LGI3000, tipo
      configIR = new ConfigIR();
      configIR.medidas = medidasXML<ConfigMedidaIR>("IR", out ordemIR, (m, j) => {
        m.tipo = inteiro("tipo", j);
        m.tempo = inteiro("tempo", j);
        // Read as unsigned, to match the uint fields of ConfigMedidaIR.
        m.r_max = Utils.XMLextraiUInt(doc, no + "/r_max", j, 0);
        m.r_min = Utils.XMLextraiUInt(doc, no + "/r_min", j, 0);
        m.tensao = inteiro("tensao", j);
        });
      configIR.num_medidas = configIR.medidas.Length;

      // HGI7000/LCT7300 gravam as chaves, os limites CA/CC e a alimentação; LGI2000/LGI3000, método e local
      configLC = new ConfigLC();
      configLC.medidas = medidasXML<ConfigMedidaLC>("LC", out ordemLC, (m, j) => {
        // The switch flags default to false, but sf1 to sf3 below default to true when absent.
        m.S1 = Utils.XMLextraiBool(doc, no + "/s1", j, false);
        m.S5 = Utils.XMLextraiBool(doc, no + "/s5", j, false);
        m.S7 = Utils.XMLextraiBool(doc, no + "/s7", j, false);
        m.S9 = Utils.XMLextraiBool(doc, no + "/s9", j, false);
        m.S10 = Utils.XMLextraiBool(doc, no + "/s10", j, false);
        m.S12 = Utils.XMLextraiBool(doc, no + "/s12", j, false);
        m.S13 = Utils.XMLextraiBool(doc, no + "/s13", j, false);
        m.SF1 = Utils.XMLextraiBool(doc, no + "/sf1", j, true);
        m.SF2 = Utils.XMLextraiBool(doc, no + "/sf2", j, true);
        m.SF3 = Utils.XMLextraiBool(doc, no + "/sf3", j, true);
        m.DMT1 = inteiro("dmt1", j);
        m.DMT2 = inteiro("dmt2", j);
        // The limits are read as double and converted to decimal for the decimal fields.
        m.CAmax = (decimal)real("caMax", j);
        m.CCmax = (decimal)real("ccMax", j);
        m.CAmin = (decimal)real("caMin", j);
        m.CCmin = (decimal)real("ccMin", j);
        m.metodo = inteiro("metodo", j);
        m.local = inteiro("local", j);
        m.i_max = inteiro("i_max", j);
        m.i_min = inteiro("i_min", j);
        m.tempo1 = inteiro("tempo1", j);
        m.tempo2 = inteiro("tempo2", j);
        });
      configLC.num_medidas = configLC.medidas.Length;
      // The supply limits belong to the section, not to any one measurement. The cast to int drops
      // the fraction, so 127.9 is stored as 127.
      configLC.valimMax = (int)Utils.XMLextraiDouble(doc, "/configEnsaio/ensaioLC/alimMax", 0, 0);
      configLC.valimMin = (int)Utils.XMLextraiDouble(doc, "/configEnsaio/ensaioLC/alimMin", 0, 0);
      configLC.temModTrif = Utils.XMLextraiBool(doc, "/configEnsaio/ensaioLC/modTrif", 0, false);

      // HG371+TF371/HGF148 gravam tomada, vlim, ilim, potências e fator de potência; LGI2000/LGI3000, formaControle e p_max/p_min
      configTF = new ConfigTF();
      configTF.medidas = medidasXML<ConfigMedidaTF>("TF", out ordemTF, (m, j) => {
        m.tempo = inteiro("tempo", j);
        // Five of the names below depend on lgi. The remaining fields use one name for every
        // family.
        m.v_max = real(lgi ? "v_max" : "vmax", j);
        m.v_min = real(lgi ? "v_min" : "vmin", j);
        m.i_max = real(lgi ? "i_max" : "imax", j);
        m.i_min = real(lgi ? "i_min" : "imin", j);
        m.limite_v = inteiro(lgi ? "limite_v" : "vlim", j);
        m.limite_pi = real(lgi ? "limite_pi" : "ilim", j);
        m.p_max = inteiro("p_max", j);
        m.p_min = inteiro("p_min", j);
        m.tomada = inteiro("tomada", j);
        m.pap_min = inteiro("papmin", j);
        m.pap_max = inteiro("papmax", j);
        m.pat_min = inteiro("patmin", j);
        m.pat_max = inteiro("patmax", j);
        m.fp_min = real("fpmin", j);
        m.fp_max = real("fpmax", j);
        });
      configTF.num_medidas = configTF.medidas.Length;
      // Read from the section itself. It stays 0 when the element is absent.
      configTF.formaControle = Utils.XMLextraiInt(doc, "/configEnsaio/ensaioTF/formaControle", 0, 0);
      }

    }  // class ConfigEnsaio








  //---------------------------------------------
  public class ConfigHP {
    /// <summary>
    /// Set by ConfigEnsaio.carregaXML to the length of medidas.
    /// </summary>
    public int num_medidas;
    public ConfigMedidaHP[] medidas;
    public ConfigHP() {}
    }


  //---------------------------------------------
  public class ConfigGB {
    public int num_medidas;
    public ConfigMedidaGB[] medidas;
    public ConfigGB() {}
    }



  //---------------------------------------------
  public class ConfigIR {
    public int num_medidas;
    public ConfigMedidaIR[] medidas;
    public ConfigIR() {}
    }



  //---------------------------------------------
  public class ConfigLC {
    public int num_medidas;
    /// <summary>
    /// Filled from the alimMax and alimMin elements of the LC section, truncated to whole numbers.
    /// </summary>
    public int valimMax;
    public int valimMin;
    public bool temModTrif;

    public ConfigMedidaLC[] medidas;

    public ConfigLC() {}
    }



  //---------------------------------------------
  public  class ConfigTF {
    public int num_medidas;
    /// <summary>
    /// Read from the formaControle element of the TF section. It keeps 0 when that element is
    /// absent.
    /// </summary>
    public int formaControle = 0;
    public ConfigMedidaTF[] medidas;
    public ConfigTF() { }
    }





  //*************************************************************
  public class ConfigMedida {   // Parâmetros de todas as medidas do ensaio
    public bool inicio;               // Inicia medida automaticamente parou tocar em INICIO?
    public string instrucao;
    public string imagem;
    public string observacao;
    /// <summary>
    /// Always 8 entries, filled from the elements scanner0 to scanner7 of the same measurement,
    /// with 0 for each one missing.
    /// </summary>
    public byte[] scanner;

    public ConfigMedida() {
      scanner = new byte[8];
      }

    /// <summary>
    /// Reads the base fields from the index-th element matching node. The subclass fields are
    /// filled afterwards by the caller's callback in ConfigEnsaio.carregaXML.
    /// </summary>
    public void extraiXML(XmlDocument doc, string node, int index) {
      inicio = Utils.XMLextraiBool(doc, node + "/inicioAuto", index, false);
      instrucao = Utils.XMLextraiString(doc, node + "/instrucao", index, "");
      imagem = Utils.XMLextraiString(doc, node + "/imagem", index, "");
      observacao = Utils.XMLextraiString(doc, node + "/observacao", index, "");
      for (int i = 0; i < 8; i++)
        scanner[i] = Utils.XMLextraiByte(doc, node + "/scanner" + i.ToString(), index, 0);
      }
    }




  //-----------------------------------------------------
  public class ConfigMedidaIR : ConfigMedida {
    public int tipo;
    public int tempo;
    /// <summary>
    /// Unsigned, and read with Utils.XMLextraiUInt.
    /// </summary>
    public uint r_max;
    public uint r_min;
    public int tensao;
    public ConfigMedidaIR() {}
    }



  //-----------------------------------------------------
  public class ConfigMedidaHP : ConfigMedida {
    public int v;        // The voltages of the Voltage Through Combinations
    public int vI;        // The voltages of the Voltage Through Combinations
    public int vF;        // The voltages of the Voltage Through Combinations
    public int vMin;
    public int vMax;
    public double iMin;
    public double iMax;
    public int freq;
    public int tempo;     // The test duration in seconds (-1 for infinite) and "30s/60s" for voltage interruptions
    public int tempoS;    // The test duration in seconds (-1 for infinite) of the VAT sequence time
    public int tempoD;    // The test duration in seconds (-1 for infinite) of the VAT dip  time
   
    public ConfigMedidaHP () {}
    }



  //-----------------------------------------------------
  public class ConfigMedidaGB : ConfigMedida {
    public double i;
    public int r_max;
    public int r_min;
    public int freq;
    public int tempo;
    public ConfigMedidaGB () {}
    }



  //-----------------------------------------------------
  public class ConfigMedidaLC : ConfigMedida {
    public bool S1;
    public bool S5;
    public bool S7;
    public bool S9;
    public bool S10;
    public bool S12;
    public bool S13;

    public int DMT1;
    public int DMT2;

    /// <summary>
    /// Converted from the double values read by ConfigEnsaio.carregaXML.
    /// </summary>
    public decimal CAmax;
    public decimal CCmax;
    public decimal CAmin;
    public decimal CCmin;

    public bool SF1;
    public bool SF2;
    public bool SF3;

    public int metodo;
    public int local;
    public int i_max;
    public int i_min;
    public int tempo1;
    public int tempo2;

    public ConfigMedidaLC() {}
    }

  //-----------------------------------------
  static internal class DMTnomes {
    /// <summary>
    /// Labels of four characters each. strDMT1 has three entries (indexes 0 to 2) and strDMT2 has
    /// two (indexes 0 and 1).
    /// </summary>
    public static readonly string[] strDMT1 = { "T1  ", "Bdm1", "V110" };
    public static readonly string[] strDMT2 = { "T2  ", "Bdm2" };
    }



  //-----------------------------------------
  static internal class LCMetodo {
    /// <summary>
    /// Each constant equals the index of its name in toString, so DIRETO (0) gives "Direto" and
    /// NLTL (5) gives "NLTL".
    /// </summary>
    public const int DIRETO = 0;
    public const int ALTERNATIVO = 1;
    public const int NDTD = 2;
    public const int NDTL = 3;
    public const int NLTD = 4;
    public const int NLTL = 5;
    public static string[] toString = { "Direto", "Alternativo", "NDTD", "NDTL", "NLTD", "NLTL" };
    }


  //*****************************************
  static internal class LCLocal {
    /// <summary>
    /// The values 0 to 6 index toString directly. For example, PACIENTEV110 (6) gives "Pac. V
    /// externa".
    /// </summary>
    public const int EQUIPAMENTO = 0;
    public const int PARTE_APLICADA = 1;
    public const int TERRA = 2;
    public const int TOQUE = 3;
    public const int PACIENTE = 4;
    public const int AUXILIAR = 5;
    public const int PACIENTEV110 = 6;

    public static string[] toString = { "Equipamento", "Parte aplicada", "Terra", "Toque", "Paciente", "Auxiliar", "Pac. V externa" };
    }




  //-----------------------------------------------------
  public class ConfigMedidaTF : ConfigMedida {
    public int tempo;
    public double v_max;
    public double v_min;
    public double i_max;
    public double i_min;
    public int p_max;
    public int p_min;

    public int limite_v;
    public double limite_pi;

    public int tomada;          // tomada do TF371 em que será feito o teste

    public int pap_min;
    public int pap_max;
    public int pat_min;
    public int pat_max;
    public double fp_min;
    public double fp_max;
 
    public ConfigMedidaTF() {}
    }



  //***********************************************
  public class GravacaoResultados {
    public string arquivoResultados;
    public string diretorioResultados;
    public string modeloExcel;

    public int opcaoGravacao;

    public string referencia;
    public bool PDFmostraConfig;
    public bool PDFmostraInstru;
    public bool PDFmostraResponsavel;
    public bool PDFImprime;
    public bool excelAbre;
    public bool excelPDF;
    public string excelImpressora;
    public bool tipoNome;
    public bool dataHoraNome;

    public GravacaoResultados():base() { }


    // Lê a seção resultados do arquivo de ensaio (editor: salvaResultadosXML); a referência fica em geral
    public void carregaXML(XmlDocument doc) {
      // When the element is absent, the fallback is TipoOpcaoGravacao.TXT_ID, not 0.
      opcaoGravacao = Utils.XMLextraiInt(doc, "/configEnsaio/resultados/opcaoGravacao", 0, TipoOpcaoGravacao.TXT_ID);
      arquivoResultados = Utils.XMLextraiString(doc, "/configEnsaio/resultados/arquivoResultados", 0, "");
      diretorioResultados = Utils.XMLextraiString(doc, "/configEnsaio/resultados/diretorioResultados", 0, "");
      modeloExcel = Utils.XMLextraiString(doc, "/configEnsaio/resultados/arquivoModeloExcel", 0, "");
      PDFmostraConfig = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/pdfMostraConfig", 0, false);
      PDFmostraInstru = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/pdfMostraInstru", 0, false);
      PDFmostraResponsavel = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/pdfMostraResponsavel", 0, false);
      PDFImprime = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/pdfImprime", 0, false);
      excelAbre = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/excelAbre", 0, false);
      excelPDF = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/excelPDF", 0, false);
      excelImpressora = Utils.XMLextraiString(doc, "/configEnsaio/resultados/excelImpressora", 0, "");
      tipoNome = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/tipoNome", 0, false);
      dataHoraNome = Utils.XMLextraiBool(doc, "/configEnsaio/resultados/dataHoraNome", 0, false);
      referencia = Utils.XMLextraiString(doc, "/configEnsaio/geral/referencia", 0, "");
      }
    }



  //*******************************************
  static public class Testador {
    public const byte LGI2000 = 105;
    public const byte HGI7000 = 104;
    public const byte HP7100 = 112;
    public const byte GBT7200 = 103;
    public const byte LCT7300 = 108;
    public const byte HG371 = 51;
    public const byte HG371TF371 = 116;
    public const byte QUALQUER = 113;
    public const byte HGF148 = 56;
    public const byte LGI3000 = 54;

    /// <summary>
    /// Maps a tester code to its display name. QUALQUER and any unlisted code give an empty string.
    /// HG371TF371 (116) gives "HG371+TF371".
    /// </summary>
    static public string NomeTestador (byte testador) {
      if (testador == LGI2000) return "LGI2000";
      else if (testador == LGI3000) return "LGI3000";
      else if (testador == HGI7000) return "HGI7000";
      else if (testador == HP7100) return "HP7100";
      else if (testador == GBT7200) return "GBT7200";
      else if (testador == LCT7300) return "LCT7300";
      else if (testador == HG371) return "HG371";
      else if (testador == HG371TF371) return "HG371+TF371";
      else if (testador == HGF148) return "HGF148";
      
      else return "";
      }
    }



  }
