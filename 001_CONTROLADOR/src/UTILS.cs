using System;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Serialization;

namespace CONTROLADOR
{
    /// <summary>
    /// Shared helpers for number formatting, UI-thread marshalling, XML settings and a write test.
    /// </summary>
    public static class Utils
    {
        /// <summary>
        /// When true, SynchronizedInvoke drops every action without running it.
        /// </summary>
        public static bool desativaDelegates = false;

        /// <summary>
        /// Picks a unit by size, e.g. 2500000 -&gt; "2.5GR", 1500 -&gt; "1.5MR", 250 -&gt; "250kR";
        /// above IR_RMAX_MAX (5000000) gives "SUP" and below 100 gives "INF". Decimal separator follows the
        /// current culture.
        /// </summary>
        public static string RIR2string(uint r)
        {
            if (r > Constantes.IR_RMAX_MAX)

            {
                return "SUP";
            }
            else if (r >= 1000000)
            {
                return (r/1e6).ToString("F1")+"GR";
            }
            else if (r >= 1000)
            {
                return (r / 1000.0).ToString("F1") + "MR";
            }
            else if (r >= 100)
            {
                return ((double)r).ToString("F0") + "kR";
            }
            else
            {
                return "INF";
            }
        }

        /// <summary>
        /// Runs action directly on the owning thread, otherwise blocks until the owning thread has
        /// run it.
        /// </summary>
        public static void SynchronizedInvoke(ISynchronizeInvoke sync, Action action)
        {
            if (desativaDelegates == true) return;

            // If the invoke is not required, then invoke here and get out.
            if (!sync.InvokeRequired)
            {
                // Execute action.
                action();

                // Get out.
                return;
            }

            // Marshal to the required context.
            sync.Invoke(action, new object[] { });
        }

        /// <summary> 
        /// Write the given object instance to an XML file. 
        /// <para>Object type must have a parameterless constructor.</para> 
        /// </summary> 
        /// <typeparam name="T">Type of object to serialize.</typeparam> 
        /// <param name="objectToWrite">Object to serialize.</param> 
        /// <param name="filePath"> File path to write object instance to.</param> 
        /// <param name="append">If false the file will be overwritten if it already exists. 
        /// If true the contents will be appended to the file.</param>
        public static void WriteToXmlFile<T>(string filePath, T objectToWrite, bool append = false) where T : new()
        {
            TextWriter writer = null;
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                // With append true a second XML document is added after the first, which
                // ReadFromXmlFile cannot read back.
                writer = new StreamWriter(filePath, append);
                serializer.Serialize(writer, objectToWrite);
            }
            finally
            {
                if (writer != null)
                    writer.Close();
            }
        }

        /// <summary> 
        /// Reads an object instance from an XML file. 
        /// <para>Object type must have a parameterless constructor.</para> 
        /// </summary> 
        /// <typeparam name="T">Type of object to read from the file.</typeparam> 
        /// <param name="filePath">File path to read the object instance from.</param> 
        /// <returns>Returns a new instance of the object read from the XML file.</returns> 
        public static T ReadFromXmlFile<T>(string filePath) where T : new()
        {
            TextReader reader = null;
            try
            {
                var serializer = new XmlSerializer(typeof(T));
                reader = new StreamReader(filePath);
                return (T)serializer.Deserialize(reader);
            }
            finally
            {
                if (reader != null)
                    reader.Close();
            }
        }       

        /// <summary>
        /// The existence check uses the first match but index picks among all matches, so an index
        /// past the last match throws. Text that does not fit a short throws an OverflowException.
        /// </summary>
        public static short XMLextraiInt(XmlDocument doc, string node, int index, short vdefault)
        {
            //efetua leitura
            if (doc.SelectSingleNode(node) != null)
            {
                return Convert.ToInt16(doc.SelectNodes(node)[index].InnerText);
            }
            //caso não exista retorna o padrão
            else
            {
                return vdefault;
            }
        }
        public static uint XMLextraiUInt(XmlDocument doc, string node, int index, uint vdefault)
        {
            //efetua leitura
            if (doc.SelectSingleNode(node) != null)
            {
                return Convert.ToUInt32(doc.SelectNodes(node)[index].InnerText);
            }
            //caso não exista retorna o padrão
            else
            {
                return vdefault;
            }
        }

        public static byte XMLextraiByte(XmlDocument doc, string node, int index, byte vdefault)
        {
            //efetua leitura
            if (doc.SelectSingleNode(node) != null)
            {
                return Convert.ToByte(doc.SelectNodes(node)[index].InnerText);
            }
            //caso não exista retorna o padrão
            else
            {
                return vdefault;
            }
        }

        public static double XMLextraiDouble(XmlDocument doc, string node, int index, double vdefault)
        {
            //efetua leitura
            if (doc.SelectSingleNode(node) != null)
            {
                // Written with a period (the editor); the comma of files saved before is read too
                return Convert.ToDouble(doc.SelectNodes(node)[index].InnerText.Replace(',', '.'), CultureInfo.InvariantCulture);
            }
            //caso não exista retorna o padrão
            else
            {
                return vdefault;
            }
        }

        /// <summary>
        /// Returns the text as-is; an empty element gives an empty string, not vdefault.
        /// </summary>
        public static String XMLextraiString(XmlDocument doc, string node, int index, string vdefault)
        {
            //efetua leitura
            if (doc.SelectSingleNode(node) != null)
            {
                return doc.SelectNodes(node)[index].InnerText;
            }
            //caso não exista retorna o padrão
            else
            {
                return vdefault;
            }
        }

        /// <summary>
        /// Convert.ToBoolean accepts only "True"/"False" in any case, the form bool.ToString
        /// writes.
        /// </summary>
        public static bool XMLextraiBool(XmlDocument doc, string node, int index, bool vdefault)
        {
            //efetua leitura
            if (doc.SelectSingleNode(node) != null)
            {
                return Convert.ToBoolean(doc.SelectNodes(node)[index].InnerText);
            }
            //caso não exista retorna o padrão
            else
            {
                return vdefault;
            }
        }

        /// <summary>
        /// The text with '_' for each character a file name cannot hold, e.g. an id typed as "a/b"
        /// names the file "a_b".
        /// </summary>
        public static string nomeArquivo(string texto)
        {
            return string.Join("_", texto.Split(Path.GetInvalidFileNameChars()));
        }

        /// <summary>
        /// Tests by creating a randomly named file that is deleted on close; any failure, including
        /// a missing directory, gives false.
        /// </summary>
        public static bool IsDirectoryWritable(string dirPath)
        {
            try
            {
                using (File.Create(Path.Combine(dirPath, Path.GetRandomFileName()), 1, FileOptions.DeleteOnClose))
                { }
                return true;
            }
            catch
            {
                return false;
            }
        }
    }
}
