namespace IxreTra
{
    /// <summary>
    /// One math channel read from Math\&lt;driver&gt;-&lt;vehicle&gt;.mth by
    /// Evento.ricercaCanaliMath: a line "sensor/NAME/filter/CMIN/CMAX/D/U".
    /// </summary>
    public class ChannelMath
    {
        public short Canale { get; set; }
        public string Nome { get; set; }
        public short Filtro { get; set; }
        public double ChartMin { get; set; }
        public double ChartMax { get; set; }
        /// <summary>
        /// The D flag: the chart's minimum follows the data.
        /// </summary>
        public bool AutoMin { get; set; }
        /// <summary>
        /// The U flag: the chart's maximum follows the data.
        /// </summary>
        public bool AutoMax { get; set; }
    }
}
