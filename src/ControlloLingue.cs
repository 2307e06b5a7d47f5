/*
 * Gives each window's texts in the language chosen when the object is built. A static table maps
 * each key to a two-element array, with English at index 0 and Italian at index 1. Every instance
 * shares that table and holds only its language number. Find looks the key up and picks one of the
 * two texts. An unknown key gives null, which is why callers such as SetupApplication write
 * Find(...) ?? "".
 */
using System.Collections.Generic;

namespace IxreTra
{
    /// <summary>
    /// The texts of the windows in each language (LINGUA): Find gives the text of a key in the
    /// language chosen, or null for an unknown key.
    /// </summary>
    public class ControlloLingue
    {
        /// <summary>
        /// Each key holds its text in English (LINGUA.INGLESE) and in Italian (LINGUA.ITALIANO).
        /// </summary>
        private static readonly Dictionary<string, string[]> testi = new Dictionary<string, string[]>()
        {
            // Setup window
            { "confermaChiusuraSetup", new[] { "Close the setup?", "Chiudere il setup?" } },
            { "warning", new[] { "Warning", "Attenzione" } },
            { "errXA", new[] { "XMIN must not be greater than XMAX.", "XMIN non deve superare XMAX." } },
            { "errData", new[] { "Some values are not valid.", "Alcuni valori non sono validi." } },
            { "errore", new[] { "Error", "Errore" } },
            { "exportConfigERR", new[] { "The file could not be written.", "Impossibile scrivere il file." } },
            { "exportConfigOK", new[] { "Configuration exported.", "Configurazione esportata." } },
            { "salvataggioOK", new[] { "Setup saved.", "Setup salvato." } },
            { "info", new[] { "Information", "Informazioni" } },
            // Lap grid
            { "lblVeicolo", new[] { "Vehicle Name", "Nome Veicolo" } },
            { "lblPilota", new[] { "Driver Name", "Nome Pilota" } },
            // Map tooltips
            { "tipBtnD", new[] { "Move track right", "Sposta tracciato a destra" } },
            { "tipBtnS", new[] { "Move track left", "Sposta tracciato a sinistra" } },
            { "tipBtnGiu", new[] { "Move track down", "Sposta tracciato in basso" } },
            { "tipBtnSu", new[] { "Move track up", "Sposta tracciato in alto" } },
            { "tipBtnPause", new[] { "Pause", "Pausa" } },
            { "tipBtnPlay", new[] { "Play", "Avvia" } },
            { "tipBtnStop", new[] { "Stop", "Ferma" } },
            { "tipBtnFr", new[] { "Step back", "Indietro" } },
            { "tipBtnFf", new[] { "Step forward", "Avanti" } },
            // Main window
            { "mnuSessione", new[] { "Session", "Sessione" } },
            { "mnuApri", new[] { "Open session", "Apri sessione" } },
            { "mnuAggiungi", new[] { "Add session", "Aggiungi sessione" } },
            { "mnuNuovaPista", new[] { "New track", "Nuova pista" } },
            { "mnuNota", new[] { "Session note", "Nota sessione" } },
            { "mnuSetup", new[] { "Setup", "Setup" } },
            { "mnuSetupSessione", new[] { "Setup of this session", "Setup di questa sessione" } },
            { "mnuSetupNuovo", new[] { "New setup", "Nuovo setup" } },
            { "btnModify", new[] { "Modify", "Modifica" } },
            { "btnFl", new[] { "Finish", "Traguardo" } },
            { "btnI1", new[] { "I1", "I1" } },
            { "btnI2", new[] { "I2", "I2" } },
            { "btnI3", new[] { "I3", "I3" } },
            { "btnApplica", new[] { "Apply", "Applica" } },
            { "btnGriglia", new[] { "Grid", "Griglia" } },
            { "btnMappa", new[] { "Map", "Mappa" } },
            { "checkStreet", new[] { "Street", "Stradale" } },
            { "btnLayout", new[] { "Layout", "Layout" } },
            { "btnOk", new[] { "OK", "OK" } },
            { "errSessione", new[] { "The file is not a valid session.", "Il file non è una sessione valida." } },
        };

        /// <summary>
        /// The language number given to the constructor, fixed for the life of the object and
        /// compared only with LINGUA.ITALIANO.
        /// </summary>
        private readonly int _lingua;

        /// <summary>
        /// No range check is made. A value of 1 selects Italian, and any other value, including 0,
        /// a negative number or an out-of-range number, selects English.
        /// </summary>
        public ControlloLingue(int lingua)
        {
            _lingua = lingua;
        }

        public string Find(string key)
        {
            string[] testo;
            // TryGetValue turns an unknown key into null rather than a KeyNotFoundException. A
            // null key still makes the dictionary throw ArgumentNullException.
            if (!testi.TryGetValue(key, out testo)) return null;
            // English is the fallback for every value except ITALIANO. For example, Find("btnFl")
            // gives "Traguardo" when _lingua is 1 and "Finish" when it is 0 or 5.
            return _lingua == (int)LINGUA.ITALIANO ? testo[1] : testo[0];
        }
    }
}
