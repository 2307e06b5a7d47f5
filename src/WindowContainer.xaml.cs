using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;

namespace IxreTra
{
    /// <summary>
    /// Main window. It holds the open sessions (ListaEventi, where index 0 is the main session),
    /// the three lap channels (Canali) and the controls that show them: lap grids, map,
    /// statistics and chart.
    /// </summary>
    public partial class WindowContainer : Window
    {
        #region dati

        /// <summary>
        /// The main session and the five extra slots of UserControlEvent.
        /// </summary>
        private const int maxEventi = 6;

        private List<Evento> _ListaEventi = new List<Evento>();
        private List<Canale> _Canali = new List<Canale>();

        #endregion dati

        #region props

        public List<Evento> ListaEventi
        {
            get { return _ListaEventi; }
        }

        /// <summary>
        /// Channels 1, 2 and 3 (red, green, yellow), each holding one lap of one session while
        /// it is active.
        /// </summary>
        public List<Canale> Canali
        {
            get { return _Canali; }
        }

        public int Lingua { get; private set; }
        public ControlloLingue ControlLanguage { get; private set; }

        public int GiriAttivi
        {
            get { return _Canali.Count(c => c.attivo); }
        }

        /// <summary>
        /// Timing-line edit mode; the ModifyXx flags say which line the next right-click on the
        /// map places.
        /// </summary>
        public bool Modify { get; set; }
        public bool ModifyFl { get; set; }
        public bool ModifyI1 { get; set; }
        public bool ModifyI2 { get; set; }
        public bool ModifyI3 { get; set; }

        /// <summary>
        /// Set once timing lines have been applied: every session opened afterwards takes fl and
        /// i1..i3 instead of the points in its file.
        /// </summary>
        public bool nuovoTRK { get; set; }
        public Point fl { get; set; }
        public Point i1 { get; set; }
        public Point i2 { get; set; }
        public Point i3 { get; set; }

        public bool Street { get; set; }

        /// <summary>
        /// 1 = map in panelMain and chart in panelBottom, 2 = the other way round.
        /// </summary>
        public int StatoVisualizzazione { get; set; } = 1;

        /// <summary>
        /// Set by the setup window's Save; refreshEvento then reloads the main session.
        /// </summary>
        public bool RefreshData { get; set; }

        public UserControlEvent EventControl { get; private set; }
        public UserControlTrack TrackControl { get; private set; }
        public UserControlStatistics StatisticsControl { get; private set; }
        public UserControlChart ChartControl { get; private set; }

        #endregion props

        /// <summary>
        /// The language is read from the registry before any text is shown.
        /// </summary>
        public WindowContainer()
        {
            InitializeComponent();
            Lingua = new ClassRegistry().Read("LINGUA");
            ControlLanguage = new ControlloLingue(Lingua);
            for (int c = 1; c <= 3; c++)
            {
                _Canali.Add(new Canale() { canale = c });
            }
            impostaTesti();
        }

        #region sessioni

        /// <summary>
        /// Each menu item and button takes the text found under its own name.
        /// </summary>
        private void impostaTesti()
        {
            foreach (MenuItem m in new MenuItem[] { mnuSessione, mnuApri, mnuAggiungi, mnuNuovaPista, mnuNota, mnuSetup, mnuSetupSessione, mnuSetupNuovo })
            {
                m.Header = ControlLanguage.Find(m.Name);
            }
            foreach (ContentControl c in new ContentControl[] { btnModify, btnFl, btnI1, btnI2, btnI3, btnApplica, btnGriglia, btnMappa, checkStreet, btnLayout })
            {
                c.Content = ControlLanguage.Find(c.Name);
            }
        }

        /// <summary>
        /// Loads a session file. A file that elaboraData refuses, or that throws, gives a message
        /// and null, so nothing already open changes.
        /// </summary>
        private Evento caricaEvento(string file)
        {
            Evento ev = new Evento();
            try
            {
                if (ev.elaboraData(file, this) == 1) return ev;
            }
            catch (Exception) { }
            MessageBox.Show(ControlLanguage.Find("errSessione") + "\n" + file, ControlLanguage.Find("warning"), MessageBoxButton.OK, MessageBoxImage.Exclamation);
            return null;
        }

        /// <summary>
        /// Makes principale the main session and builds new controls for it. Each control gets
        /// its session before it is placed, because UserControlTrack's Loaded handlers read it.
        /// The extra sessions passed are opened again, in order, in the first slots.
        /// </summary>
        private void mostraSessione(Evento principale, List<Evento> altri)
        {
            // Stops the old map's playback and clears every channel.
            if (TrackControl != null) chiamataEventoRimuovi(-1, -1);

            _ListaEventi = new List<Evento>() { principale };
            EventControl = new UserControlEvent(this);
            TrackControl = new UserControlTrack(this);
            StatisticsControl = new UserControlStatistics(this);
            ChartControl = new UserControlChart(this);

            TrackControl.setMainEvent(principale);
            ChartControl.setMainEvent(principale);
            EventControl.setMainEvent(principale);
            foreach (Evento ev in altri)
            {
                ev.ModalitaSessione = false;
                foreach (Giro g in ev.Giri) g.Select = false;
                _ListaEventi.Add(ev);
                EventControl.nuovoEvento();
            }

            panelEventi.Child = EventControl;
            panelStatistiche.Child = StatisticsControl;
            posizionaControlli();

            btnModify.IsChecked = false;
            modificaLinee(null, null);
            barraComandi.IsEnabled = true;
            mnuNota.IsEnabled = true;
            mnuSetupSessione.IsEnabled = true;
            controlloNumeroEventi();
        }

        private void apriSessione(object sender, RoutedEventArgs e)
        {
            string file = new Utility().loadSession();
            if (file == "err") return;
            Evento ev = caricaEvento(file);
            if (ev != null) mostraSessione(ev, new List<Evento>());
        }

        /// <summary>
        /// A new session takes the index of the first closed one, else goes last, so that slot i
        /// of UserControlEvent stays ListaEventi[i + 1].
        /// </summary>
        private void aggiungiSessione(object sender, RoutedEventArgs e)
        {
            string file = new Utility().loadSession();
            if (file == "err") return;
            Evento ev = caricaEvento(file);
            if (ev == null) return;

            int indice = _ListaEventi.FindIndex(1, x => x.ModalitaReset);
            if (indice > 0)
                _ListaEventi[indice] = ev;
            else
                _ListaEventi.Add(ev);
            EventControl.nuovoEvento();
            controlloNumeroEventi();
        }

        /// <summary>
        /// Counts the open sessions; a session can be added only while a slot is free.
        /// </summary>
        public void controlloNumeroEventi()
        {
            int aperti = _ListaEventi.Count(x => !x.ModalitaReset);
            mnuAggiungi.IsEnabled = aperti > 0 && aperti < maxEventi;
        }

        /// <summary>
        /// Opens initFile.SES from the program folder as the main session, so that the timing
        /// lines of a new track can be placed on the map.
        /// </summary>
        private void nuovaPista(object sender, RoutedEventArgs e)
        {
            nuovoTRK = false;
            Evento ev = caricaEvento(AppDomain.CurrentDomain.BaseDirectory + "initFile.SES");
            if (ev != null) mostraSessione(ev, new List<Evento>());
        }

        /// <summary>
        /// Reloads the main session when the setup was saved, keeping the extra sessions open.
        /// </summary>
        public void refreshEvento()
        {
            if (!RefreshData) return;
            RefreshData = false;
            if (_ListaEventi.Count == 0) return;
            Evento ev = caricaEvento(_ListaEventi[0].File);
            if (ev != null) mostraSessione(ev, _ListaEventi.Skip(1).Where(x => !x.ModalitaReset).ToList());
        }

        /// <summary>
        /// Writes the main session's note into its file, then reloads it so the lap grid shows it.
        /// </summary>
        private void modificaNota(object sender, RoutedEventArgs e)
        {
            TextBox testo = new TextBox() { Text = _ListaEventi[0].Note, Margin = new Thickness(8) };
            Button ok = new Button() { Content = ControlLanguage.Find("btnOk"), IsDefault = true, Width = 80, Margin = new Thickness(8) };
            StackPanel pannello = new StackPanel();
            pannello.Children.Add(testo);
            pannello.Children.Add(ok);
            Window finestra = new Window() { Title = ControlLanguage.Find("mnuNota"), Owner = this, Width = 400, SizeToContent = SizeToContent.Height, WindowStartupLocation = WindowStartupLocation.CenterOwner, Content = pannello };
            ok.Click += (s, a) => finestra.DialogResult = true;
            if (finestra.ShowDialog() != true) return;

            _ListaEventi[0].setNote(testo.Text);
            RefreshData = true;
            refreshEvento();
        }

        /// <summary>
        /// Opens the setup of the main session; however the setup window is closed, the session is
        /// reloaded when its setup was saved.
        /// </summary>
        private void setupSessione(object sender, RoutedEventArgs e)
        {
            new SetupApplication(_ListaEventi[0].File, this) { Owner = this }.ShowDialog();
            refreshEvento();
        }

        private void setupNuovo(object sender, RoutedEventArgs e)
        {
            new SetupApplication(null, this) { Owner = this }.ShowDialog();
            refreshEvento();
        }

        #endregion sessioni

        #region canali

        /// <summary>
        /// Puts the lap (0 = the whole session) of the session on the lowest free channel and
        /// draws it on the map and in the chart. A lap that is already on a channel, or a fourth
        /// lap, is ignored.
        /// </summary>
        public void chiamataEventoAggiungi(int lap, int evento)
        {
            if (_Canali.Any(c => c.attivo && c.lap == lap && c.evento == evento)) return;
            Canale libero = _Canali.FirstOrDefault(c => !c.attivo);
            if (libero == null) return;

            libero.lap = lap;
            libero.evento = evento;
            libero.attivo = true;
            TrackControl.aggiungiGiri(lap, evento, libero.canale);
            ChartControl.aggiungiGiri(lap, evento, libero.canale);
        }

        /// <summary>
        /// Frees the channel of that lap of that session; lap -1 frees every channel of the
        /// session, and session -1 those of every session.
        /// </summary>
        public void chiamataEventoRimuovi(int lap, int evento)
        {
            foreach (Canale c in _Canali.Where(c => c.attivo && (evento == -1 || c.evento == evento) && (lap == -1 || c.lap == lap)).ToList())
            {
                c.attivo = false;
                TrackControl.eliminaGiri(c.lap, c.evento, c.canale);
                ChartControl.eliminaGiri(c.lap, c.evento, c.canale);
            }
        }

        /// <summary>
        /// True while a session is shown whole (its Session toggle is on).
        /// </summary>
        public bool ModalitàSession()
        {
            return _ListaEventi.Any(x => x.ModalitaSessione);
        }

        public void aperturaZoomer(int evento)
        {
            ChartControl.aperturaZoomer();
        }

        /// <summary>
        /// Makes the session the reference one and pins its timing points on the map.
        /// </summary>
        public void modificaReferences(int evento)
        {
            for (int i = 0; i < _ListaEventi.Count; i++)
            {
                _ListaEventi[i].References = i == evento;
            }
            TrackControl.modificaReferences(evento);
        }

        public void aggiornaStatistiche(int canale, Record r, int evento, int giro)
        {
            StatisticsControl.aggiornaStatistics(canale, r, evento, giro);
        }

        public void addMarkerFromTrack(double x, int canale)
        {
            ChartControl.addMarker(x, canale);
        }

        #endregion canali

        #region linee e mappa

        /// <summary>
        /// Turns the timing-line edit mode on or off; the line buttons work only while it is on.
        /// </summary>
        private void modificaLinee(object sender, RoutedEventArgs e)
        {
            Modify = btnModify.IsChecked == true;
            ModifyFl = ModifyI1 = ModifyI2 = ModifyI3 = false;
            foreach (Button b in new Button[] { btnFl, btnI1, btnI2, btnI3, btnApplica })
            {
                b.IsEnabled = Modify;
            }
        }

        /// <summary>
        /// The next right-click on the map places the line of the button pressed.
        /// </summary>
        private void selezionaLinea(object sender, RoutedEventArgs e)
        {
            ModifyFl = sender == btnFl;
            ModifyI1 = sender == btnI1;
            ModifyI2 = sender == btnI2;
            ModifyI3 = sender == btnI3;
        }

        /// <summary>
        /// Copies the lines placed on the map into the reference session and rebuilds its laps.
        /// The lines are kept for every session opened afterwards.
        /// </summary>
        private void applicaLinee(object sender, RoutedEventArgs e)
        {
            int indice = Math.Max(_ListaEventi.FindIndex(x => x.References), 0);
            Evento rif = _ListaEventi[indice];
            SetupPoint nuovi = TrackControl.nuoviPoint;
            if (nuovi.Traguardo.X != 0.0) rif.SetupPoint.Traguardo = nuovi.Traguardo;
            if (nuovi.Intermedio1.X != 0.0) rif.SetupPoint.Intermedio1 = nuovi.Intermedio1;
            if (nuovi.Intermedio2.X != 0.0) rif.SetupPoint.Intermedio2 = nuovi.Intermedio2;
            if (nuovi.Intermedio3.X != 0.0) rif.SetupPoint.Intermedio3 = nuovi.Intermedio3;

            chiamataEventoRimuovi(-1, indice);
            rif.validateRecord(true);
            fl = rif.SetupPoint.Traguardo;
            i1 = rif.SetupPoint.Intermedio1;
            i2 = rif.SetupPoint.Intermedio2;
            i3 = rif.SetupPoint.Intermedio3;
            nuovoTRK = true;

            if (rif.ModalitaSessione) chiamataEventoAggiungi(0, indice);
            EventControl.aggiornaGriglie();
            TrackControl.modificaReferences(indice);
            btnModify.IsChecked = false;
            modificaLinee(null, null);
        }

        private void griglia(object sender, RoutedEventArgs e)
        {
            TrackControl.setGriglia();
        }

        private void cambiaMappa(object sender, RoutedEventArgs e)
        {
            TrackControl.setGlobeVerify(0);
        }

        /// <summary>
        /// Switches street and satellite tiles and applies the current map source again.
        /// </summary>
        private void cambiaStreet(object sender, RoutedEventArgs e)
        {
            Street = checkStreet.IsChecked == true;
            TrackControl.setGlobeVerify(1);
        }

        private void cambiaLayout(object sender, RoutedEventArgs e)
        {
            StatoVisualizzazione = StatoVisualizzazione == 1 ? 2 : 1;
            posizionaControlli();
        }

        /// <summary>
        /// Places map and chart by StatoVisualizzazione. Both panels are emptied first, since a
        /// control can have only one parent.
        /// </summary>
        private void posizionaControlli()
        {
            panelMain.Child = null;
            panelBottom.Child = null;
            panelMain.Child = StatoVisualizzazione == 1 ? (UIElement)TrackControl : ChartControl;
            panelBottom.Child = StatoVisualizzazione == 1 ? (UIElement)ChartControl : TrackControl;
            TrackControl.scaleTrack();
        }

        #endregion linee e mappa
    }
}
