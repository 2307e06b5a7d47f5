/*
 * Event header values; Evento joins the trimmed Pilota and Veicolo to name the math-channel file.
 */
namespace IxreTra
{
    public class SetupEvento
    {
        public string Pilota { get; set; }
        public string Veicolo { get; set; }
        public string Pista { get; set; }
        public string Data { get; set; }
        public int Fusorario { get; set; }
        public string Rev { get; set; }
    }
}
