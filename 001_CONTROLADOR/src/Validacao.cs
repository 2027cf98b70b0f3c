/*
 * Keeps, as static state, the settings for recording user actions in a SQL Server table named
 * Validacao, and saves and loads them as the XML file cfg/valida. carrega fills servidor, bd, adm,
 * habilitada and configuradores from that file, and grava writes them back. InsereBD and
 * geraRelatorio both build their connection string from servidor and bd, and both do nothing while
 * habilitada is false. Database and file errors are caught, logged and shown to the user in a
 * message box, and never rethrown to the caller.
 */
using Serilog;
using System;
using System.Collections.Generic;
using System.Data.SqlClient;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;

namespace CONTROLADOR
{
    public static class Validacao
    {
        public static bool habilitada = false;
        public static string servidor = "";
        public static string bd = "";
        public static string adm = "";
        /// <summary>
        /// Saved as one comma-joined string. After carrega, an empty element gives a list holding
        /// one empty string, and a name containing a comma comes back as two entries.
        /// </summary>
        public static List<string> configuradores = new List<string>();

        static Serilog.ILogger log = Log.ForContext(typeof(Validacao));

        public static void InsereBD(String tipo, String obs)
        {
            if (habilitada)
            {
                try
                {
                    //obtém o nome de usuario
                    string usuario = System.Security.Principal.WindowsIdentity.GetCurrent().Name;

                    // Logs in with the current Windows account. The 2-second connection timeout
                    // makes an unreachable server fail fast into the catch.
                    string strParaConectar = "Data Source=" + servidor + ";Initial Catalog=" + bd + ";Integrated Security=sspi;Connection Timeout=2";

                    using SqlConnection Conexao = new SqlConnection(strParaConectar);
                    Conexao.Open();

                    string sqlInsert = "INSERT INTO Validacao (datahora, usuario, tipo, obs) VALUES (@datahora, @usuario, @tipo, @obs)";

                    SqlCommand Exe = new SqlCommand(sqlInsert, Conexao);
                    // The row stores local time as text in this fixed pattern, not as a typed
                    // date.
                    Exe.Parameters.AddWithValue("@datahora", DateTime.Now.ToString("yyyyMMdd HH:mm:ss"));
                    Exe.Parameters.AddWithValue("@usuario", usuario ?? "");
                    Exe.Parameters.AddWithValue("@tipo", tipo ?? "");
                    Exe.Parameters.AddWithValue("@obs", obs ?? "");
                    SqlDataReader DR = Exe.ExecuteReader();
                    DR.Close();
                }
                catch (Exception e)
                {
                    // The caller carries on either way; only this box and the log tell anyone that
                    // the row was not written.
                    MessageBox.Show("A inserção no banco de dados SQL falhou. Validação de software comprometida.", "Erro validação de software", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    log.Error("Erro na inserção de dados de validação no SQL. Servidor: " + servidor + " Banco de dados: " + bd);
                    log.Debug(e, "Exceção");
                }
            }
        }

        public static void grava()
        {
            try
            {
                // The path is relative to the working directory. If the cfg folder does not exist,
                // the write fails and goes to the catch below.
                using (var writer = XmlWriter.Create("cfg/valida"))
                {
                    writer.WriteStartDocument();
                    writer.WriteStartElement("Validacao");

                    // bool.ToString gives "True" or "False", which Convert.ToBoolean in carrega
                    // reads back.
                    writer.WriteElementString("habilitada", habilitada.ToString());

                    writer.WriteElementString("servidor", servidor);

                    writer.WriteElementString("bd", bd);

                    writer.WriteElementString("adm", adm);

                    string configs = String.Join(",", configuradores);

                    writer.WriteElementString("configuradores", configs);

                    writer.WriteEndElement();
                    writer.WriteEndDocument();
                }
                
            }
            catch (Exception e)
            {
                MessageBox.Show("O arquivo de configuração da validação não pode ser gravado.", "Erro", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                log.Error("Erro ao tentar gravar o arquivo cfg/valida");
                log.Debug(e, "Exceção");
            }
        }

        public static void carrega()
        {
            try
            {
                //abre arquivo 
                XmlDocument doc = new XmlDocument();
                // With no resolver, external DTDs and entities referenced by the file are not
                // fetched.
                doc.XmlResolver = null;
                doc.Load("cfg/valida");

                // An element that is absent takes the default shown. A missing file or an
                // unparseable value jumps to the catch, so fields already assigned keep their new
                // values and the rest keep their old ones.
                habilitada = Utils.XMLextraiBool(doc, "/Validacao/habilitada", 0, false);
                servidor = Utils.XMLextraiString(doc, "/Validacao/servidor", 0, "");
                bd = Utils.XMLextraiString(doc, "/Validacao/bd", 0, "");
                adm = Utils.XMLextraiString(doc, "/Validacao/adm", 0, "");

                string configs = Utils.XMLextraiString(doc, "/Validacao/configuradores", 0, "");

                configuradores = configs.Split(',').ToList();
            }
            catch (Exception)
            {
                // Any failure is logged with this message, not only a missing file.
                log.Information("Arquivo cfg/valida não existente.");
            }
        }

        public static void geraRelatorio()
        {
            if (habilitada)
            {
                try
                {
                    string sqlSelect = "SELECT datahora, usuario, tipo, obs FROM Validacao";

                    string strParaConectar = "Data Source=" + servidor + ";Initial Catalog=" + bd + ";Integrated Security=sspi;Connection Timeout=2";

                    // Overwrites relatorio_validacao.csv in the working directory on each run. The
                    // file and the connection are closed on leaving the block, on error too.
                    using StreamWriter stWriter = new StreamWriter("relatorio_validacao.csv");
                    using SqlConnection Conexao = new SqlConnection(strParaConectar);
                    SqlCommand Exe = new SqlCommand(sqlSelect, Conexao);
                    Conexao.Open();

                    SqlDataReader DR = Exe.ExecuteReader();

                    stWriter.WriteLine(String.Format("Data Hora;Usuario;Tipo;Observacao"));

                    while (DR.Read())
                    { 
                        // Fields are neither quoted nor escaped, so a ';' inside obs shifts the
                        // columns. Data rows put a space after each separator, and the header does
                        // not.
                        stWriter.WriteLine(String.Format("{0}; {1}; {2}; {3}", DR["datahora"], DR["usuario"], DR["tipo"], DR["obs"]));
                    }

                    DR.Close();
                    stWriter.Close();

                    MessageBox.Show("Relatório de validação gerado.", "", MessageBoxButtons.OK);

                    

                }
                catch (Exception e)
                {
                    MessageBox.Show("A geração do relatório de validação falhou.", "Erro validação de software", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                    log.Debug(e, "Exceção");
                }
            }
        }
    }
}
