using System.Collections.Generic;

namespace editor
{
    /// <summary>
    /// Lista de medidas de uma etapa do ensaio.
    /// </summary>
    public class ConfigMedidas<T> where T : ConfigMedida
    {
        public List<T> medidas = new List<T>();
    }

    /// <summary>
    /// Etapa TF do LGI2000: formaControle 0 = potência, 1 = corrente.
    /// </summary>
    public class ConfigMedidasTF : ConfigMedidas<ConfigMedidaTF>
    {
        public int formaControle;
    }

    /// <summary>
    /// O ensaio editado: as medidas de cada etapa de cada modelo de testador.
    /// </summary>
    public class Ensaio
    {
        public ConfigMedidas<ConfigMedidaHGI7000HP> configHGI7000HP = new ConfigMedidas<ConfigMedidaHGI7000HP>();
        public ConfigMedidas<ConfigMedidaHGI7000GB> configHGI7000GB = new ConfigMedidas<ConfigMedidaHGI7000GB>();
        public ConfigMedidas<ConfigMedidaHGI7000LC> configHGI7000LC = new ConfigMedidas<ConfigMedidaHGI7000LC>();
        public ConfigMedidas<ConfigMedidaHGI7000IR> configHGI7000IR = new ConfigMedidas<ConfigMedidaHGI7000IR>();
        public ConfigMedidas<ConfigMedidaHG371HP> configHG371HP = new ConfigMedidas<ConfigMedidaHG371HP>();
        public ConfigMedidas<ConfigMedidaHG371GB> configHG371GB = new ConfigMedidas<ConfigMedidaHG371GB>();
        public ConfigMedidas<ConfigMedidaHG371TF> configHG371TF = new ConfigMedidas<ConfigMedidaHG371TF>();
        public ConfigMedidas<ConfigMedidaGB> configLGI2000GB = new ConfigMedidas<ConfigMedidaGB>();
        public ConfigMedidas<ConfigMedidaLC> configLGI2000LC = new ConfigMedidas<ConfigMedidaLC>();
        public ConfigMedidas<ConfigMedidaIR> configLGI2000IR = new ConfigMedidas<ConfigMedidaIR>();
        public ConfigMedidasTF configLGI2000TF = new ConfigMedidasTF();
    }
}
