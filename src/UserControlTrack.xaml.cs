/*
 * Draws up to three laps on the C1Maps control, one per channel (channel 1 red, 2 green, 3
 * yellow), and moves a marker pin along each lap's recorded samples. A marker's position is the
 * per-channel index _IndiceLap1/2/3 into that lap's Dati list. The playback timers, the step
 * buttons, right-clicks on the track and the chart (through addPinFromchart) all write that index
 * and move the pin, and all but addPinFromchart also push the sample to the container's statistics
 * and chart marker. Each polyline's Visibility is the shared flag for whether its channel is
 * shown, so aggiungiGiri must show a channel before Play, stepping or clicking can act on it. In
 * modify mode, right-clicks place reference pins and store them in nuoviPoint instead, and only
 * setMainEvent assigns nuoviPoint and _mainEvent.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.Maps;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

namespace IxreTra
{
    public partial class UserControlTrack : System.Windows.Controls.UserControl
    {
        /// <summary>
        /// Layers for the reference pins "ico-i1", "ico-i2", "ico-i3" and "ico-fl". Each holds at
        /// most one image, and none is added to C1Maps.Layers until addPin first places its pin.
        /// </summary>
        private C1MapItemsLayer _I1;
        private C1MapItemsLayer _I2;
        private C1MapItemsLayer _I3;
        private C1MapItemsLayer _Fl;
        //Pin mobili
        private C1MapItemsLayer _PtRed;
        /// <summary>
        /// Like _PtRed above, these layers hold the moving pin for one channel (red 1, yellow 3,
        /// green 2). inizializzate adds them to the map once, and afterwards only their Items
        /// change.
        /// </summary>
        private C1MapItemsLayer _PtYellow;
        private C1MapItemsLayer _PtGreen;

        /// <summary>
        /// Holds the three lap polylines. It is added to the map before the grid layer and the
        /// moving-pin layers.
        /// </summary>
        private C1VectorLayer _LayerMap;
        /// <summary>
        /// Dashed grid lines rebuilt by createGriglia. The layer stays hidden until setGriglia
        /// toggles it on.
        /// </summary>
        private C1VectorLayer _Griglia;

        /// <summary>
        /// One polyline per channel. Its Visibility is read throughout as "this channel is shown",
        /// so hiding it disables playback, stepping and clicks for that channel.
        /// </summary>
        private C1VectorPolyline _LineGiro1;
        private C1VectorPolyline _LineGiro2;
        private C1VectorPolyline _LineGiro3;

        /// <summary>
        /// Session whose XMapMin/XMapMax/YMapMin/YMapMax bounds are used for centering and zoom. It
        /// stays null until setMainEvent runs.
        /// </summary>
        private Evento _mainEvent;
        /// <summary>
        /// Owner window. It supplies the event list (ListaEventi), the channel list (Canali), the
        /// mode flags, the statistics panel and the chart marker calls.
        /// </summary>
        private WindowContainer _Container;

        /// <summary>
        /// Playback timers, one per channel. Each tick advances that channel's index by one sample.
        /// </summary>
        private DispatcherTimer _Dispatcher1;
        private DispatcherTimer _Dispatcher2;
        private DispatcherTimer _Dispatcher3;

        /// <summary>
        /// Toggle state used by setGriglia.
        /// </summary>
        private Boolean _GrigliaAttiva;
        /// <summary>
        /// Stays false until setMainEvent has built the first grid, so changeGridValue ignores
        /// slider changes that arrive before then.
        /// </summary>
        private Boolean _CreazioneMappa;

        /// <summary>
        /// Current sample index into Dati of the lap shown on each channel. Ticks, stepping, clicks
        /// and chart sync all read and write these, so they must stay below that lap's Dati.Count.
        /// </summary>
        private int _IndiceLap1;
        private int _IndiceLap2;
        private int _IndiceLap3;

  
        /// <summary>
        /// Collects the points placed in modify mode. It is created in setMainEvent, so right-click
        /// placement before that call has no object to write to.
        /// </summary>
        public SetupPoint nuoviPoint;

        /// <summary>
        /// Map background choice read by setGlobe: 1 gives no tile source, 2 a GoogleMaps source, 3
        /// a VirtualEarth source. setGlobeVerify cycles it.
        /// </summary>
        private int _MapSource = 1;

        public UserControlTrack(WindowContainer wc)
        {
            InitializeComponent();
            // inizializzate runs before _Container is assigned. This works because it only creates
            // timers, polylines and layers and never touches the container.
            inizializzate();
            _Container = wc;

        }
        //POSIZIONA NUOVA FL
        private void c1Maps1_MouseRightButtonUp(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            // In modify mode, a right-click fixes the reference pin whose Modify flag is set.
            // Otherwise, outside session mode, it jumps each active channel's marker to the lap
            // sample nearest the click.
            if (_Container.Modify)
            {
                if (System.Windows.Input.Mouse.RightButton == MouseButtonState.Released)
                {
                    if (_Container.ModifyFl)
                    {
                        System.Windows.Point p = C1Maps.ScreenToGeographic(e.GetPosition(C1Maps));
                        // Rounds to 6 decimals before storing, e.g. a longitude of 9.1234567
                        // becomes 9.123457.
                        System.Windows.Point puntoArrotondato = new System.Windows.Point(Math.Round(p.X, 6), Math.Round(p.Y, 6));
                        nuoviPoint.Traguardo = puntoArrotondato;
                        addPin(puntoArrotondato, "ico-fl");
                        // Clearing the flag makes only the first click after the flag was raised
                        // fix the point. Later moves no longer drag this pin in
                        // MouseMoveCoordinates.
                        _Container.ModifyFl = false;
                    }
                    // The flags are tested independently, so if several are set together they all
                    // receive the same clicked point.
                    if (_Container.ModifyI1)
                    {
                        System.Windows.Point p = C1Maps.ScreenToGeographic(e.GetPosition(C1Maps));
                        System.Windows.Point puntoArrotondato = new System.Windows.Point(Math.Round(p.X, 6), Math.Round(p.Y, 6));
                        nuoviPoint.Intermedio1 = puntoArrotondato;
                        addPin(puntoArrotondato, "ico-i1");
                        _Container.ModifyI1 = false;
                    }
                    if (_Container.ModifyI2)
                    {
                        System.Windows.Point p = C1Maps.ScreenToGeographic(e.GetPosition(C1Maps));
                        System.Windows.Point puntoArrotondato = new System.Windows.Point(Math.Round(p.X, 6), Math.Round(p.Y, 6));
                        nuoviPoint.Intermedio2 = puntoArrotondato;
                        addPin(puntoArrotondato, "ico-i2");
                        _Container.ModifyI2 = false;
                    }
                    if (_Container.ModifyI3)
                    {
                        System.Windows.Point p = C1Maps.ScreenToGeographic(e.GetPosition(C1Maps));
                        System.Windows.Point puntoArrotondato = new System.Windows.Point(Math.Round(p.X, 6), Math.Round(p.Y, 6));
                        nuoviPoint.Intermedio3 = puntoArrotondato;
                        addPin(puntoArrotondato, "ico-i3");
                        _Container.ModifyI3 = false;
                    }
                }
            }
            //AGGIUNGI PIN MOBILE NEL GRANDE
            else if (!_Container.Modify && !_Container.ModalitàSession())
            {
                if (System.Windows.Input.Mouse.RightButton == MouseButtonState.Released)
                {
                    // ScreenToGeographic returns X as longitude and Y as latitude, which is why
                    // Distance gets p.Y first.
                    System.Windows.Point p = C1Maps.ScreenToGeographic(e.GetPosition(C1Maps));
                    Distanza n = new Distanza();
                    foreach (var canale in _Container.Canali)
                    {
                        int index = 0, min_index = 0;
                        // min_index starts at 0 and only a strictly smaller distance replaces it,
                        // so among equal distances the earliest sample wins.
                        double dist_min = 999999999;
                        if (canale.attivo)
                        {
                            // Laps are 1-based in Canali, hence the lap - 1 index into Giri. The
                            // same convention holds in every method below.
                            foreach (var racc in _Container.ListaEventi[canale.evento].Giri[canale.lap - 1].Dati)
                            {
                                double dist = n.Distance(p.Y, p.X, racc.Latitudine, racc.Longitudine, 'M');
                                if (dist < dist_min)
                                {
                                    dist_min = dist;
                                    min_index = index;
                                }
                                index++;
                            }
                            // Builds the map point from the nearest sample itself, not from the
                            // click, so the pin snaps onto the recorded line.
                            System.Windows.Point nuovo = new System.Windows.Point(_Container.ListaEventi[canale.evento].Giri[canale.lap - 1].Dati[min_index].Longitudine, _Container.ListaEventi[canale.evento].Giri[canale.lap - 1].Dati[min_index].Latitudine);
                            // controllaPoint only acts if this channel's polyline is visible;
                            // otherwise the search result is discarded.
                            controllaPoint(min_index, nuovo, canale);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Shows channel canale (1 to 3) with the points of lap lap from event evento, then resets
        /// playback on every channel, not only this one. Any other canale value only does the
        /// reset.
        /// </summary>
        public void aggiungiGiri(int lap, int evento, int canale)
        {
            switch (canale)
            {
                case 1:
                    _LineGiro1.Visibility = Visibility.Visible;
                    // getPointGiro supplies the point collection, and assigning it replaces
                    // whatever lap the polyline showed before.
                    _LineGiro1.Points = _Container.ListaEventi[evento].getPointGiro(lap);
                    break;
                case 2:
                    _LineGiro2.Visibility = Visibility.Visible;
                    _LineGiro2.Points = _Container.ListaEventi[evento].getPointGiro(lap);
                    break;
                case 3:
                    _LineGiro3.Visibility = Visibility.Visible;
                    _LineGiro3.Points = _Container.ListaEventi[evento].getPointGiro(lap);
                    break;
            }
            // After a lap change every index returns to the first sample, every moving pin is
            // removed and every timer stops, so a previous index cannot point past the end of a
            // new, shorter lap.
            _IndiceLap1 = 0;
            _IndiceLap2 = 0;
            _IndiceLap3 = 0;
            _PtGreen.Items.Clear();
            _PtRed.Items.Clear();
            _PtYellow.Items.Clear();

            _Dispatcher1.Stop();
            _Dispatcher2.Stop();
            _Dispatcher3.Stop();
        }
        /// <summary>
        /// Hides channel canale and clears its statistics. The lap and evento arguments are not
        /// read. It ends with the same all-channel reset as aggiungiGiri.
        /// </summary>
        public void eliminaGiri(int lap, int evento, int canale)
        {
            // A fresh Record together with -1 for event and lap is the value passed to
            // aggiornaStatistiche to clear a channel's statistics panel.
            Record r = new Record();

            switch (canale)
            {
                case 1:
                    _LineGiro1.Visibility = Visibility.Hidden;
                    _PtRed.Items.Clear();
                    _Dispatcher1.Stop();
                    _IndiceLap1 = 0;
                    _Container.aggiornaStatistiche(1, r, -1, -1);
                    break;
                case 2:
                    _LineGiro2.Visibility = Visibility.Hidden;
                    _PtGreen.Items.Clear();
                    _Dispatcher2.Stop();
                    _IndiceLap2 = 0;
                    _Container.aggiornaStatistiche(2, r, -1, -1);
                    break;
                case 3:
                    _LineGiro3.Visibility = Visibility.Hidden;
                    _PtYellow.Items.Clear();
                    _Dispatcher3.Stop();
                    _IndiceLap3 = 0;
                    _Container.aggiornaStatistiche(3, r, -1, -1);
                    break;
            }
            // Repeats the reset for all three channels, so removing one channel also stops
            // playback and removes the markers on the others.
            _IndiceLap1 = 0;
            _IndiceLap2 = 0;
            _IndiceLap3 = 0;
            _PtGreen.Items.Clear();
            _PtRed.Items.Clear();
            _PtYellow.Items.Clear();

            _Dispatcher1.Stop();
            _Dispatcher2.Stop();
            _Dispatcher3.Stop();
        }
        /// <summary>
        /// Redraws the four reference pins of event evento. A pin whose stored point has X or Y
        /// equal to 0.0 is treated as unset, and its layer is removed from the map.
        /// </summary>
        public void modificaReferences(int evento)
        {
            if (_Container.ListaEventi[evento].SetupPoint.Intermedio1.X != 0.0 && _Container.ListaEventi[evento].SetupPoint.Intermedio1.Y != 0.0)
            {
                addPin(_Container.ListaEventi[evento].SetupPoint.Intermedio1, "ico-i1");
            }
            else
            {
                // Removing a layer that is not currently in the map leaves Layers unchanged;
                // addPin re-adds it when a pin is set later.
                C1Maps.Layers.Remove(_I1);
            }
            if (_Container.ListaEventi[evento].SetupPoint.Intermedio2.X != 0.0 && _Container.ListaEventi[evento].SetupPoint.Intermedio2.Y != 0.0)
            {
                addPin(_Container.ListaEventi[evento].SetupPoint.Intermedio2, "ico-i2");
            }
            else
            {
                C1Maps.Layers.Remove(_I2);
            }
            if (_Container.ListaEventi[evento].SetupPoint.Intermedio3.X != 0.0 && _Container.ListaEventi[evento].SetupPoint.Intermedio3.Y != 0.0)
            {
                addPin(_Container.ListaEventi[evento].SetupPoint.Intermedio3, "ico-i3");
            }
            else
            {
                C1Maps.Layers.Remove(_I3);
            }

            if (_Container.ListaEventi[evento].SetupPoint.Traguardo.X != 0.0 && _Container.ListaEventi[evento].SetupPoint.Traguardo.Y != 0.0)
            {
                addPin(_Container.ListaEventi[evento].SetupPoint.Traguardo, "ico-fl");
            }
            else
            {
                C1Maps.Layers.Remove(_Fl);
            }
        }
        /// <summary>
        /// Shows the cursor's coordinates in the container rounded to 8 decimals. In modify mode it
        /// drags the pending reference pin with the cursor; nuoviPoint is written only on the
        /// right-button release.
        /// </summary>
        private void MouseMoveCoordinates(object sender, MouseEventArgs e)
        {
            C1.WPF.Maps.C1Maps mappa = (sender as C1.WPF.Maps.C1Maps);
            System.Windows.Point coordinate = mappa.ScreenToGeographic(e.GetPosition(mappa)); // coordinate contiene le coordinate, quindi non in mercator, quindi non necessita ulteriore conversione.

            _Container.lblLONG.Content = Math.Round(coordinate.X, 8);
            _Container.lablLAT.Content = Math.Round(coordinate.Y, 8);

            if (_Container.Modify)
            {
                // The pin follows the cursor only while the right button is up.
                if (System.Windows.Input.Mouse.RightButton == MouseButtonState.Released)
                {
                    if (_Container.ModifyFl)
                    {
                        addPin(coordinate, "ico-fl");
                    }
                    if (_Container.ModifyI1)
                    {
                        addPin(coordinate, "ico-i1");
                    }
                    if (_Container.ModifyI2)
                    {
                        addPin(coordinate, "ico-i2");
                    }
                    if (_Container.ModifyI3)
                    {
                        addPin(coordinate, "ico-i3");
                    }
                }
            }
        }
        /// <summary>
        /// Moves channel sel.canale's marker to sample i at map point nuovo. It also sets the
        /// playback index so Play continues from there, and refreshes the statistics and the chart
        /// marker.
        /// </summary>
        private void controllaPoint(int i, System.Windows.Point nuovo, Canale sel)
        {
            if (_LineGiro1.Visibility == Visibility.Visible && sel.canale == 1)
            {
                // Only the branch whose number equals sel.canale can run, and only while that
                // channel's polyline is visible.
                _IndiceLap1 = i;
                Record r = _Container.ListaEventi[sel.evento].Giri[sel.lap - 1].Dati[i];
                _Container.aggiornaStatistiche(1, r, sel.evento, sel.lap);
                // Chart markers use time since the lap's first sample, converted to a day fraction
                // by convertToOADate.
                _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[sel.evento].Giri[sel.lap - 1].Dati[0].Time), sel.canale);
                addPin(nuovo, "ico-red");
            }
            if (_LineGiro2.Visibility == Visibility.Visible && sel.canale == 2)
            {
                _IndiceLap2 = i;
                Record r = _Container.ListaEventi[sel.evento].Giri[sel.lap - 1].Dati[i];
                _Container.aggiornaStatistiche(2, r, sel.evento, sel.lap);
                _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[sel.evento].Giri[sel.lap - 1].Dati[0].Time), sel.canale);
                addPin(nuovo, "ico-green");
            }
            if (_LineGiro3.Visibility == Visibility.Visible && sel.canale == 3)
            {
                _IndiceLap3 = i;
                Record r = _Container.ListaEventi[sel.evento].Giri[sel.lap - 1].Dati[i];
                _Container.aggiornaStatistiche(3, r, sel.evento, sel.lap);
                _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[sel.evento].Giri[sel.lap - 1].Dati[0].Time), sel.canale);
                addPin(nuovo, "ico-yellow");
            }
        }
        /// <summary>
        /// Turns a number of seconds into an OLE Automation day fraction. Only the minutes, seconds
        /// and milliseconds parts are kept, so hours are dropped.
        /// </summary>
        private double convertToOADate(double Sec)
        {
            TimeSpan ts = TimeSpan.FromSeconds(Sec);
            // Example: 75.5 s gives 0 h 1 min 15 s 500 ms. 3700 s gives 1 min 40 s, because its
            // hour is discarded. A negative Sec yields negative components, which this DateTime
            // constructor rejects with an exception.
            DateTime date = new DateTime(1, 1, 1, 0, ts.Minutes, ts.Seconds, ts.Milliseconds);
            
            // For a DateTime shorter than one day after 0001-01-01, ToOADate returns just the day
            // fraction. So 75.5 s becomes 75.5 / 86400, about 0.000874.
            return date.ToOADate();
        }
        /*********************************** Eventi Button ***************************************/
        private void btnLeftClick(object sender, RoutedEventArgs e)
        {
            // For every loaded event, calls setPuntiX(false) and then setGiri. setGiri runs once
            // per event, rebuilding all active lines from getPointGiro after each change.
            foreach (var item in _Container.ListaEventi)
            {
                item.setPuntiX(false);
                setGiri();
                
            }
        }
        /// <summary>
        /// Same pattern as btnLeftClick, with setPuntiX(true).
        /// </summary>
        private void btnRightClick(object sender, RoutedEventArgs e)
        {            
            foreach (var item in _Container.ListaEventi)
            {
                item.setPuntiX(true);
                setGiri();
            }        
        }
        /// <summary>
        /// Same pattern on the Y axis, with setPuntiY(true).
        /// </summary>
        private void btnUpClick(object sender, RoutedEventArgs e)
        {
            foreach (var item in _Container.ListaEventi)
            {
                item.setPuntiY(true);
                setGiri();
            }        
        }
        private void btnCenterClick(object sender, RoutedEventArgs e)
        {
            // Centres on the middle of the main session's track bounds.
            CenterMap(new System.Windows.Point((_mainEvent.XMapMin + _mainEvent.XMapMax) / 2, (_mainEvent.YMapMin + _mainEvent.YMapMax) / 2));
        }
        /// <summary>
        /// Same pattern on the Y axis, with setPuntiY(false).
        /// </summary>
        private void btnBottomClick(object sender, RoutedEventArgs e)
        {
            foreach (var item in _Container.ListaEventi)
            {
                item.setPuntiY(false);
                setGiri();
            }
        }

        /// <summary>
        /// Rebuilds every active channel: it removes the lap, reads its points again through
        /// aggiungiGiri, and redraws the reference pins of that channel's event.
        /// </summary>
        private void setGiri()
        {
            foreach (var item in _Container.Canali)
            {
                if (item.attivo)
                {
                    // Because eliminaGiri and aggiungiGiri each reset all channels, every marker
                    // ends at index 0 with no pin shown and every timer stops after a refresh.
                    eliminaGiri(item.lap, item.evento, item.canale);
                    aggiungiGiri(item.lap, item.evento, item.canale);
                    modificaReferences(item.evento);
                }
            }
        }
        /*********************************** Gestione Map ***************************************/
        private void inizializzate()
        {
            //Dispatcher per i pallini
            _Dispatcher1 = new DispatcherTimer();
            // Each timer is wired to its own tick handler, and each of those only moves its own
            // channel's pin.
            _Dispatcher1.Tick += new EventHandler(dt_Tick1);
            // The 2 ms interval sets how often a tick is requested. One tick moves the marker by
            // one recorded sample.
            _Dispatcher1.Interval = new TimeSpan(0, 0, 0, 0, 2);

            _Dispatcher2 = new DispatcherTimer();
            _Dispatcher2.Tick += new EventHandler(dt_Tick2);
            _Dispatcher2.Interval = new TimeSpan(0, 0, 0, 0, 2);

            _Dispatcher3 = new DispatcherTimer();
            _Dispatcher3.Tick += new EventHandler(dt_Tick3);
            _Dispatcher3.Interval = new TimeSpan(0, 0, 0, 0, 2);
            //creazione Vector
            _LayerMap = new C1VectorLayer();
            // Polylines start hidden, so no channel counts as shown until aggiungiGiri.
            _LineGiro1 = new C1VectorPolyline();
            _LineGiro2 = new C1VectorPolyline();
            _LineGiro3 = new C1VectorPolyline();
 
            _LineGiro1.Visibility = Visibility.Hidden;
            _LineGiro2.Visibility = Visibility.Hidden;
            _LineGiro3.Visibility = Visibility.Hidden;
            
            // Layer order in C1Maps.Layers: lap lines, then grid, then the moving pins. addPin
            // re-adds reference pin layers at the end.
            C1Maps.Layers.Add(_LayerMap);
            _Griglia = new C1VectorLayer();
            C1Maps.Layers.Add(_Griglia);
            // The grid is created hidden; setGriglia toggles it.
            _Griglia.Visibility = Visibility.Hidden;

            _LayerMap.Children.Add(_LineGiro1);
            _LayerMap.Children.Add(_LineGiro2);
            _LayerMap.Children.Add(_LineGiro3);
            //creazione dei pin

            _I1 = new C1MapItemsLayer();
            // Only the moving-pin layers are added here. The reference pin layers join the map
            // through addPin.
            _I2 = new C1MapItemsLayer();
            _I3 = new C1MapItemsLayer();
            _Fl = new C1MapItemsLayer();
            _PtRed = new C1MapItemsLayer();
            _PtGreen = new C1MapItemsLayer();
            _PtYellow = new C1MapItemsLayer();
            C1Maps.Layers.Add(_PtRed);
            C1Maps.Layers.Add(_PtYellow);
            C1Maps.Layers.Add(_PtGreen);
        }
        /// <summary>
        /// Prepares the control for session e. It clears the tile source, starts a new nuoviPoint,
        /// styles the three lap lines, shows the reference pins already stored, builds the grid and
        /// enables slider-driven grid updates.
        /// </summary>
        public void setMainEvent(Evento e)
        {
            _mainEvent = e;
            // A null Source leaves only the vector layers and pins visible, matching _MapSource
            // value 1.
            C1Maps.Source = null;
            nuoviPoint = new SetupPoint();

            // Line colours match the channel pins: red for 1, lime green for 2, gold for 3.
            _LineGiro1.Opacity = 100;
            _LineGiro1.Stroke = new SolidColorBrush(Colors.Red);
            _LineGiro1.StrokeThickness = 3;
            _LineGiro2.Opacity = 100;
            _LineGiro2.Stroke = new SolidColorBrush(Colors.LimeGreen);
            _LineGiro2.StrokeThickness = 3;
            _LineGiro3.Opacity = 100;
            _LineGiro3.Stroke = new SolidColorBrush(Colors.Gold);
            _LineGiro3.StrokeThickness = 3;
            
            // Reads the reference points of ListaEventi[0], not of e. Unlike modificaReferences it
            // tests only X for 0.0.
            if (_Container.ListaEventi[0].SetupPoint.Intermedio1.X != 0.0)
            {
                addPin(_Container.ListaEventi[0].SetupPoint.Intermedio1, "ico-i1");
            }
            if( _Container.ListaEventi[0].SetupPoint.Intermedio2.X != 0.0)
            {
                addPin(_Container.ListaEventi[0].SetupPoint.Intermedio2, "ico-i2");
            }
            if(_Container.ListaEventi[0].SetupPoint.Intermedio3.X != 0.0)
            {
                addPin(_Container.ListaEventi[0].SetupPoint.Intermedio3, "ico-i3");
            }
            if(_Container.ListaEventi[0].SetupPoint.Traguardo.X != 0.0)
            {
                addPin(_Container.ListaEventi[0].SetupPoint.Traguardo, "ico-fl");
            }
            // Passes the slider minimum as the step. createGriglia still builds nothing unless the
            // slider's current Value lies between 50 and 500.
            createGriglia((int)stepGrigliaTrack.Minimum);
            // From here on, changeGridValue rebuilds the grid whenever the slider moves.
            _CreazioneMappa = true;
        }
        /// <summary>
        /// Centres the map and picks a zoom that fits the main session's bounds into the visible
        /// panel. The initial placeholder file gets a fixed view instead.
        /// </summary>
        private void setZoom()
        {
            double PosX =  (_mainEvent.XMapMin + _mainEvent.XMapMax)/2;
            double PosY = (_mainEvent.YMapMin + _mainEvent.YMapMax) / 2;
            System.Windows.Point center = new System.Windows.Point(PosX, PosY);
            // For a new track (nuovoTRK) the centre is the container's fl point instead of the
            // bounds midpoint.
            if (_Container.nuovoTRK)
            {
                C1Maps.TargetCenter = _Container.fl;
            }
            else
            {
                C1Maps.TargetCenter = center;
            }

            string baseDir = System.AppDomain.CurrentDomain.BaseDirectory;
            // When the first event's file is initFile.SES in the application folder, it uses zoom
            // 18, selects the GoogleMaps source with Street on, and skips the fitting below.
            if (_Container.ListaEventi[0].File == baseDir + "initFile.SES")
            {
                C1Maps.Zoom = 18;
                _MapSource = 2;
                _Container.Street = true;
                _Container.checkStreet.IsChecked = true;
                setGlobe();
                return;
            }

            // Extents of the bounds in degrees. Abs keeps them positive whichever way min and max
            // are stored.
            double XDist = Math.Abs(_mainEvent.XMapMax - _mainEvent.XMapMin);
            double YDist = Math.Abs(_mainEvent.YMapMax - _mainEvent.YMapMin);
            double zoomC=0.0;
			// StatoVisualizzazione 1 fits into panelMain; any other value fits into panelBottom.
			if (_Container.StatoVisualizzazione == 1)
            {
                double scaleW = _Container.panelMain.ActualWidth / XDist;
                double scaleH = _Container.panelMain.ActualHeight / YDist;
                double scale = Math.Min(scaleW, scaleH);

                // Example: an 800 × 600 panel with extents 0.01 × 0.005 gives scales 80000 and
                // 120000. The min, 80000, divided by 2.5 is 32000, and log2 of that is about
                // 14.97. An extent of zero makes that axis infinite, so Math.Min takes the other.
                zoomC = Math.Log(scale / 2.5, 2);
            }
            else
            {
                double scaleW = _Container.panelBottom.ActualWidth / XDist;
                double scaleH = _Container.panelBottom.ActualHeight / YDist;
                double scale = Math.Min(scaleW, scaleH);

                zoomC = Math.Log(scale / 2.5, 2);
            }


            // Zoom is set after TargetCenter, so both apply to the same centre.
            C1Maps.Zoom = zoomC;
        }

        // PIN NEL TRACK
        //Function for added pin based on string 
        public void addPin(System.Windows.Point coordinate, String elemento)
        {
            // Builds a new image from the resource named elemento. FindResource throws if no such
            // resource exists, and a name not handled by the switch creates an image that is never
            // shown.
            System.Windows.Controls.Image image = new System.Windows.Controls.Image();
            image.Source = (ImageSource)FindResource(elemento);
            switch (elemento)
            {
                case "ico-fl":
                    // Remove before Add keeps each reference layer in C1Maps.Layers exactly once,
                    // even after modificaReferences removed it. It also moves the layer to the end
                    // of the collection.
                    C1Maps.Layers.Remove(_Fl);
                    C1Maps.Layers.Add(_Fl);
                    // The pinpoint is the pixel inside the image that lands on the coordinate: (6,
                    // 32) for ico-fl, and (16, 38) for the three ico-i pins.
                    C1MapCanvas.SetPinpoint(image, new System.Windows.Point(6, 32));
                    C1MapCanvas.SetLatLong(image, coordinate);
                    // Clearing before adding keeps at most one image per layer, so placing a pin
                    // again replaces it.
                    _Fl.Items.Clear();
                    _Fl.Items.Add(image);
                    break;
                case "ico-i1":
                    C1Maps.Layers.Remove(_I1);
                    C1Maps.Layers.Add(_I1);
                    C1MapCanvas.SetPinpoint(image, new System.Windows.Point(16, 38));
                    C1MapCanvas.SetLatLong(image, coordinate);
                    _I1.Items.Clear();
                    _I1.Items.Add(image);
                    break;
                case "ico-i2":
                    C1Maps.Layers.Remove(_I2);
                    C1Maps.Layers.Add(_I2);
                    C1MapCanvas.SetPinpoint(image, new System.Windows.Point(16, 38));
                    C1MapCanvas.SetLatLong(image, coordinate);
                    _I2.Items.Clear();
                    _I2.Items.Add(image);
                    break;
                case "ico-i3":
                    C1Maps.Layers.Remove(_I3);
                    C1Maps.Layers.Add(_I3);
                    C1MapCanvas.SetPinpoint(image, new System.Windows.Point(16, 38));
                    C1MapCanvas.SetLatLong(image, coordinate);
                    _I3.Items.Clear();
                    _I3.Items.Add(image);
                    break;
                // Moving pins are anchored at (8, 8) and their layers are never re-added, only
                // their Items replaced.
                case "ico-red":
                    C1MapCanvas.SetPinpoint(image, new System.Windows.Point(8, 8));
                    C1MapCanvas.SetLatLong(image, coordinate);
                    _PtRed.Items.Clear();
                    _PtRed.Items.Add(image);
                    break;
                case "ico-yellow":
                    C1MapCanvas.SetPinpoint(image, new System.Windows.Point(8, 8));
                    C1MapCanvas.SetLatLong(image, coordinate);
                    _PtYellow.Items.Clear();
                    _PtYellow.Items.Add(image);
                    break;
                case "ico-green":
                    C1MapCanvas.SetPinpoint(image, new System.Windows.Point(8, 8));
                    C1MapCanvas.SetLatLong(image, coordinate);
                    _PtGreen.Items.Clear();
                    _PtGreen.Items.Add(image);
                    break;
            }
        }
        /// <summary>
        /// Rescales the control's button panels for the container's display state. State 2 gets a
        /// 0.7 scale and tighter margins; any other state restores scale 1 and the default margins.
        /// </summary>
        public void scaleTrack()
        {
            if (_Container.StatoVisualizzazione == 2)
            {
                // One ScaleTransform instance is shared by the three panels, so a change to it
                // would affect all of them.
                ScaleTransform s = new ScaleTransform();
                s.ScaleY = 0.7;
                s.ScaleX = 0.7;
                
                PanelBottomTrack.Margin = new System.Windows.Thickness(-70, 0, 0, 5);
                PanelBottomTrack.RenderTransform = s;
                PanelBottom.Margin = new System.Windows.Thickness(250, 0, 0, 0);
                PanelBottom.HorizontalAlignment = System.Windows.HorizontalAlignment.Center;
                PanelTopTrack.Margin = new System.Windows.Thickness(0, 10, -20, 0);
                PanelTopTrack.RenderTransform = s;
                PanelBottom.RenderTransform = s;
                // In session mode with state 2, the bottom track panel is hidden. The else branch
                // makes it visible again for other states.
                if (_Container.ModalitàSession())
                {
                    PanelBottomTrack.Visibility = Visibility.Hidden;
                }
            }
            else
            {
                ScaleTransform s = new ScaleTransform();
                s.ScaleY = 1;
                s.ScaleX = 1;
                
                PanelBottomTrack.Visibility = Visibility.Visible;
                PanelBottomTrack.Margin = new System.Windows.Thickness(-20, 0, 0, 20);
                PanelBottomTrack.RenderTransform = s;
                PanelBottom.Margin = new System.Windows.Thickness(0, 0, 10, 10);
                PanelBottom.HorizontalAlignment = System.Windows.HorizontalAlignment.Right;
                PanelTopTrack.Margin = new System.Windows.Thickness(0, 20, 20, 0);
                PanelTopTrack.RenderTransform = s;
                PanelBottom.RenderTransform = s;
            }

        }
        /// <summary>
        /// Chooses the next map source and applies it. With mapp 0 it cycles 1 → 2 → 3 → 1, because
        /// 3 is first set to 0 and then incremented. mapp 20 forces 2, and any other value
        /// reapplies the current source.
        /// </summary>
        public void setGlobeVerify(int mapp = 0)
        {
            if(mapp == 0 && _MapSource == 3)
            {
                _MapSource = 0;
            }
            if (mapp == 0) 
            {
                _MapSource = _MapSource + 1;
            }
            if (mapp == 20)
            {
                _MapSource = 2;
            }
            setGlobe();
        }
        /// <summary>
        /// Applies _MapSource to C1Maps.Source. Values outside 1 to 3 leave the source unchanged.
        /// </summary>
        private void setGlobe()
        {
            if (_MapSource == 1)
            {
                C1Maps.Source = null;
            }
            if (_MapSource == 2)
            {
                // _Container.Street picks between the two variants of each source: a GoogleMaps
                // built with "y" or "s", or VirtualEarth hybrid versus aerial.
                if (_Container.Street) 
                {
                    C1Maps.Source = new GoogleMaps("y");
                }
                else
                {
                    C1Maps.Source = new GoogleMaps("s");
                }
            }
            if (_MapSource == 3)
            {
                if (_Container.Street) 
                {
                    C1Maps.Source = new VirtualEarthHybridSource();
                }
                else
                {
                    C1Maps.Source = new VirtualEarthAerialSource();
                }
            }
        }


        /********** GRIGLIA *****************/

        public void setGriglia()
        {
            // Toggles the grid layer together with PanelBottomRight, and records the new state in
            // _GrigliaAttiva.
            if (!_GrigliaAttiva)
            {
                _Griglia.Visibility = Visibility.Visible;
                this.PanelBottomRight.Visibility = Visibility.Visible;
                _GrigliaAttiva = true;
            }
            else
            {
                this._Griglia.Visibility = Visibility.Hidden;
                PanelBottomRight.Visibility = Visibility.Hidden;
                _GrigliaAttiva = false;
            } 
        }
        /// <summary>
        /// Rebuilds the dashed grid around the first sample of the first lap of the first event.
        /// Line spacing scales with step, and nothing is rebuilt unless the slider Value is between
        /// 50 and 500 inclusive.
        /// </summary>
        private void createGriglia(int step)
        {
            // The range test reads stepGrigliaTrack.Value, not the step argument.
            if (stepGrigliaTrack.Value >= 50 && stepGrigliaTrack.Value <= 500)
            {
                _Griglia.Children.Clear();
                // The grid centre needs ListaEventi[0] to hold at least one lap with at least one
                // sample.
                double LongS = _Container.ListaEventi[0].Giri[0].Dati[0].Longitudine;
                double LatS = _Container.ListaEventi[0].Giri[0].Dati[0].Latitudine;
                Color light = Colors.LightGray; Color dark = Color.FromArgb(255, 68, 68, 68); Color nero = Colors.Black;
                C1Maps.Foreground = new SolidColorBrush(light);
                C1Maps.Background = new SolidColorBrush(dark);
                C1Maps.BorderBrush = new SolidColorBrush(nero);
                   
                SolidColorBrush easyGray = new SolidColorBrush(Colors.LightGray);
                double punti = 30;
                // Spacing grows linearly with step: step 100 gives 0.00124 in longitude and
                // 0.00089832 in latitude, and step 50 gives half of each.
                double passoX = 0.00124 * step / 100;
                double passoY = 0.00089832 * step / 100;
                // The half-width is fixed at 30 base cells whatever the step: ±0.0372 in longitude
                // and ±0.0269496 in latitude.
                double distX = punti * 0.00124;
                double distY = punti * 0.00089832;

                // With step 100 this gives about 61 vertical lines, and with step 50 about 121.
                // Accumulated floating-point error can drop the last line at the upper edge.
                for (var posLong = LongS - distX; posLong <= LongS + distX; posLong = posLong + passoX)
                {
                    DoubleCollection col = new DoubleCollection();
                    col.Add(5.0);
                    col.Add(2.0);
                    C1VectorPolyline linea = new C1VectorPolyline() { Stroke = easyGray, StrokeDashArray = col };
                    var puntiLinea = new PointCollection();
                    puntiLinea.Add(new System.Windows.Point(posLong, LatS - distY));
                    puntiLinea.Add(new System.Windows.Point(posLong, LatS + distY));
                    linea.Points = puntiLinea;
                    // Insert at 0 puts each new line first in the layer's children.
                    _Griglia.Children.Insert(0, linea);
                }
                // Horizontal lines are built the same way, stepping latitude by passoY across the
                // same fixed span.
                for (var posLat = LatS - distY; posLat <= LatS + distY; posLat = posLat + passoY)
                {
                    DoubleCollection col = new DoubleCollection();
                    col.Add(5.0);
                    col.Add(2.0);
                    C1VectorPolyline linea = new C1VectorPolyline() { Stroke = easyGray, StrokeDashArray = col};
                    var puntiLinea = new PointCollection();
                    puntiLinea.Add(new System.Windows.Point(LongS - distX, posLat));
                    puntiLinea.Add(new System.Windows.Point(LongS + distX, posLat));
                    linea.Points = puntiLinea;
                    _Griglia.Children.Insert(0, linea);
                }
            }
        }
        /// <summary>
        /// Rebuilds the grid from the slider's current value, but only after setMainEvent has set
        /// _CreazioneMappa.
        /// </summary>
        private void changeGridValue(object sender, C1.WPF.PropertyChangedEventArgs<double> e)
        {
            if (_CreazioneMappa)
            {
                createGriglia((int)stepGrigliaTrack.Value);
            }
        }
        /***************Controlli Pallino ******************/
        private void btnPlay(object sender, RoutedEventArgs e)
        {
            // Starts playback only outside session mode, and only for channels whose line is
            // visible. Each timer resumes from its channel's current index.
            if (!_Container.ModalitàSession())
            {
                if (_LineGiro1.Visibility == Visibility.Visible)
                {
                    _Dispatcher1.Start();
                }
                if (_LineGiro2.Visibility == Visibility.Visible)
                {
                    _Dispatcher2.Start();
                }
                if (_LineGiro3.Visibility == Visibility.Visible)
                {
                    _Dispatcher3.Start();
                }
            }

        }
        /// <summary>
        /// Channel 1 playback step: it places the red pin at the current sample, moves the chart
        /// marker, then advances the index.
        /// </summary>
        private void dt_Tick1(object sender, EventArgs e)
        {
            foreach (var item in _Container.Canali)
            {
                // Only an active Canali entry for channel 1 moves this channel, and only while its
                // line is visible.
                if (_LineGiro1.Visibility == Visibility.Visible && item.canale == 1 && item.attivo)
                {
                    int giro = item.lap;
                    int ev = item.evento;
                    Record r = _Container.ListaEventi[ev].Giri[giro - 1].Dati[_IndiceLap1];

                    // Statistics refresh only on every 20th sample (indices 0, 20, 40, …), while
                    // pin and chart marker move on every tick.
                    if (_IndiceLap1 % 20 == 0)
                    {
                        _Container.aggiornaStatistiche(1, r, ev, giro);
                    }
                    System.Windows.Point nuovo = new System.Windows.Point(r.Longitudine, r.Latitudine);
                    addPin(nuovo, "ico-red");
                    _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time), item.canale);

                    // On the last sample the timer stops. The increment below then wraps the index
                    // to 0, so the next Play starts the lap over.
                    if (_IndiceLap1 == _Container.ListaEventi[ev].Giri[giro - 1].Dati.Count - 1)
                    {
                        _Dispatcher1.Stop();
                    }
                    // Example with 100 samples: index 99 is drawn, the timer stops, and the index
                    // becomes 100 and is reset to 0.
                    _IndiceLap1++;
                    if (_IndiceLap1 == (_Container.ListaEventi[ev].Giri[giro - 1].Dati.Count))
                    {
                        _IndiceLap1 = 0;
                    }
                }
            }
        }
        /// <summary>
        /// Same stepping as dt_Tick1 for channel 2, the green pin and _IndiceLap2.
        /// </summary>
        private void dt_Tick2(object sender, EventArgs e)
        {
            foreach (var item in _Container.Canali)
            {
                if (_LineGiro2.Visibility == Visibility.Visible && item.canale == 2 && item.attivo)
                {
                    int giro = item.lap;
                    int ev = item.evento;
                    Record r = _Container.ListaEventi[ev].Giri[giro - 1].Dati[_IndiceLap2];

                    if (_IndiceLap2 % 20 == 0)
                    {
                        _Container.aggiornaStatistiche(2, r, ev, giro);
                    }
                    System.Windows.Point nuovo = new System.Windows.Point(r.Longitudine, r.Latitudine);
                    addPin(nuovo, "ico-green");
                    _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time), item.canale);

                    if (_IndiceLap2 == _Container.ListaEventi[ev].Giri[giro - 1].Dati.Count - 1)
                    {
                        _Dispatcher2.Stop();
                    }
                    _IndiceLap2++;
                    if (_IndiceLap2 == (_Container.ListaEventi[ev].Giri[giro - 1].Dati.Count))
                    {
                        _IndiceLap2 = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Same stepping as dt_Tick1 for channel 3, the yellow pin and _IndiceLap3.
        /// </summary>
        private void dt_Tick3(object sender, EventArgs e)
        {
            foreach (var item in _Container.Canali)
            {
                if (_LineGiro3.Visibility == Visibility.Visible && item.canale == 3 && item.attivo)
                {
                    int giro = item.lap;
                    int ev = item.evento;

                    Record r = _Container.ListaEventi[ev].Giri[giro - 1].Dati[_IndiceLap3];
                    if (_IndiceLap3 % 20 == 0)
                    {
                        _Container.aggiornaStatistiche(3, r, ev, giro);
                    }
                    System.Windows.Point nuovo = new System.Windows.Point(r.Longitudine, r.Latitudine);
                    addPin(nuovo, "ico-yellow");
                    _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time), item.canale);

                    if (_IndiceLap3 == _Container.ListaEventi[ev].Giri[giro - 1].Dati.Count - 1)
                    {
                        _Dispatcher3.Stop();
                    }
                    _IndiceLap3++;
                    if (_IndiceLap3 == (_Container.ListaEventi[ev].Giri[giro - 1].Dati.Count))
                    {
                        _IndiceLap3 = 0;
                    }
                }
            }
        }

        /// <summary>
        /// Clears the chart markers. For each channel that has moved off index 0, it returns the
        /// marker to the lap's first sample, clears that channel's statistics and stops its timer.
        /// </summary>
        private void btnStop(object sender, RoutedEventArgs e)
        {
            _Container.ChartControl.clearPannelMarker();
            // The reset path runs only when the index is non-zero. A channel already at index 0
            // just has its pin removed.
            if (_IndiceLap1 != 0) 
            {
                _IndiceLap1 = 0;
                _PtRed.Items.Clear();
                Record r = new Record();
                _Container.aggiornaStatistiche(1, r, -1, -1);
                System.Windows.Point pos = new System.Windows.Point();
                int lap = -1, ev = -1;
                // Finds the lap and event of the active, visible channel 1 entry; the last
                // matching entry wins.
                foreach (var item in _Container.Canali)
                {
                    if (_LineGiro1.Visibility == Visibility.Visible && item.canale == 1 && item.attivo)
                    {
                        lap = item.lap;
                        ev = item.evento;
                    }
                }
                // The pin is put back on sample 0, where the reset index now points.
                pos.X = _Container.ListaEventi[ev].Giri[lap - 1].Dati[0].Longitudine;
                pos.Y = _Container.ListaEventi[ev].Giri[lap - 1].Dati[0].Latitudine;
                addPin(pos, "ico-red");

                _Dispatcher1.Stop();
            }
            else
            {
                // Here the pin is removed and the timer is left as it is.
                _PtRed.Items.Clear();
            }
            if (_IndiceLap2 != 0)
            {
                _IndiceLap2 = 0;
                _PtGreen.Items.Clear();
                Record r = new Record();
                _Container.aggiornaStatistiche(2, r, -1, -1);
                System.Windows.Point pos = new System.Windows.Point();
                int lap = -1, ev = -1;
                foreach (var item in _Container.Canali)
                {
                    if (_LineGiro2.Visibility == Visibility.Visible && item.canale == 2 && item.attivo)
                    {
                        lap = item.lap;
                        ev = item.evento;
                    }
                }
                pos.X = _Container.ListaEventi[ev].Giri[lap - 1].Dati[0].Longitudine;
                pos.Y = _Container.ListaEventi[ev].Giri[lap - 1].Dati[0].Latitudine;
                addPin(pos, "ico-green");
                _Dispatcher2.Stop();
            }
            else
            {
                _PtGreen.Items.Clear();
            }
            if (_IndiceLap3 != 0)
            {
                _IndiceLap3 = 0;
                _PtYellow.Items.Clear();
                Record r = new Record();
                _Container.aggiornaStatistiche(3, r, -1, -1);
                System.Windows.Point pos = new System.Windows.Point();
                int lap = -1,ev = -1 ;
                foreach (var item in _Container.Canali)
                {
                    if (_LineGiro3.Visibility == Visibility.Visible && item.canale == 3 && item.attivo)
                    {
                        lap = item.lap;
                        ev = item.evento;
                    }
                }
                pos.X = _Container.ListaEventi[ev].Giri[lap - 1].Dati[0].Longitudine;
                pos.Y = _Container.ListaEventi[ev].Giri[lap - 1].Dati[0].Latitudine;
                
                addPin(pos, "ico-yellow");
                _Dispatcher3.Stop();
            }
            else
            {
                _PtYellow.Items.Clear();
            }
        }

        /// <summary>
        /// Stops all timers but keeps the indices, so Play resumes where each marker stopped.
        /// </summary>
        private void btnPause(object sender, RoutedEventArgs e)
        {
            _Dispatcher1.Stop();
            _Dispatcher2.Stop();
            _Dispatcher3.Stop();
        }
        /// <summary>
        /// Jumps 5 samples forward or back, outside session mode only.
        /// </summary>
        private void buttonClickSalto(object sender, RoutedEventArgs e)
        {
            if (!_Container.ModalitàSession())
            {
                if (sender == btnAvanti)
                {
                    GestioneAvanzamento(true, 5);
                }
                else if (sender == btnIndietro)
                {
                    GestioneAvanzamento(false, 5);
                }
            }
        }
        /// <summary>
        /// Moves every visible, active channel by valore samples. Forward moves are clamped to the
        /// last sample and backward moves to 0, and each move refreshes statistics, chart marker
        /// and pin.
        /// </summary>
        public void GestioneAvanzamento(Boolean avanti, int valore)
        {
            if (avanti)
            {
                //canale1
                if (_LineGiro1.Visibility == Visibility.Visible)
                {
                    foreach (var item in _Container.Canali)
                    {
                        // A channel already on its last sample (index Count - 1) is not moved
                        // forward.
                        if (item.canale == 1 && item.attivo && _IndiceLap1 <= (_Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati.Count - 2))
                        {
                            // Example: Count 100, index 97, valore 5 gives Math.Min(102, 99) = 99.
                            _IndiceLap1 = Math.Min(_IndiceLap1 + valore, _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati.Count - 1);
                            int giro = item.lap;
                            int ev = item.evento;
                            Record r = _Container.ListaEventi[ev].Giri[giro - 1].Dati[_IndiceLap1];
                            _Container.aggiornaStatistiche(1, r, ev, giro);
                            System.Windows.Point punto = new System.Windows.Point(r.Longitudine, r.Latitudine);
                            _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time), item.canale);
                            addPin(punto, "ico-red");
                        }
                    }
                }
                if (_LineGiro2.Visibility == Visibility.Visible)
                {
                    foreach (var item in _Container.Canali)
                    {
                        if (item.canale == 2 && item.attivo && _IndiceLap2 <= (_Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati.Count - 2))
                        {
                            _IndiceLap2 = Math.Min(_IndiceLap2 + valore, _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati.Count - 1);
                            int giro = item.lap;
                            int ev = item.evento;
                            Record r = _Container.ListaEventi[ev].Giri[giro - 1].Dati[_IndiceLap2];
                            _Container.aggiornaStatistiche(2, r, ev, giro);
                            System.Windows.Point punto = new System.Windows.Point(r.Longitudine, r.Latitudine);
                            _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time), item.canale);
                            addPin(punto, "ico-green");
                        }
                    }
                }
                if (_LineGiro3.Visibility == Visibility.Visible)
                {
                    foreach (var item in _Container.Canali)
                    {
                        if (item.canale == 3 && item.attivo && _IndiceLap3 <= (_Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati.Count - 2))
                        {
                            _IndiceLap3 = Math.Min(_IndiceLap3 + valore, _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati.Count - 1);
                            int giro = item.lap;
                            int ev = item.evento;
                            Record r = _Container.ListaEventi[ev].Giri[giro - 1].Dati[_IndiceLap3];
                            _Container.aggiornaStatistiche(3, r, ev, giro);
                            System.Windows.Point punto = new System.Windows.Point(r.Longitudine, r.Latitudine);
                            _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time), item.canale);
                            addPin(punto, "ico-yellow");
                        }
                    }
                }
            }
            else
            {
                //canale1
                if (_LineGiro1.Visibility == Visibility.Visible && _IndiceLap1 > 0)
                {
                    foreach (var item in _Container.Canali)
                    {
                        // Backward moves happen only from an index above 0, as the surrounding
                        // test requires.
                        if (item.canale == 1 && item.attivo && _IndiceLap1 <=( _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati.Count))
                        {
                            // Example: index 3 with valore 5 gives Math.Max(-2, 0) = 0.
                            _IndiceLap1 = Math.Max(_IndiceLap1 - valore, 0);
                            int giro = item.lap;
                            int ev = item.evento;
                            Record r = _Container.ListaEventi[ev].Giri[giro - 1].Dati[_IndiceLap1];
                            _Container.aggiornaStatistiche(1, r, ev, giro);
                            System.Windows.Point punto = new System.Windows.Point(r.Longitudine, r.Latitudine);
                            _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time), item.canale);
                            addPin(punto, "ico-red");
                            if (_IndiceLap1 == (_Container.ListaEventi[ev].Giri[giro - 1].Dati.Count))
                            {
                                _IndiceLap1 = 0;
                            }
                        }
                    }
                }
                if (_LineGiro2.Visibility == Visibility.Visible && _IndiceLap2 > 0)
                {
                    foreach (var item in _Container.Canali)
                    {
                        if (item.canale == 2 && item.attivo && _IndiceLap2 <= (_Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati.Count))
                        {
                            _IndiceLap2 = Math.Max(_IndiceLap2 - valore, 0);
                            int giro = item.lap;
                            int ev = item.evento;
                            Record r = _Container.ListaEventi[ev].Giri[giro - 1].Dati[_IndiceLap2];
                            _Container.aggiornaStatistiche(2, r, ev, giro);
                            System.Windows.Point punto = new System.Windows.Point(r.Longitudine, r.Latitudine);
                            _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time), item.canale);
                            addPin(punto, "ico-green");
                        }
                    }
                }
                if (_LineGiro3.Visibility == Visibility.Visible && _IndiceLap3 > 0)
                {
                    foreach (var item in _Container.Canali)
                    {
                        if (item.canale == 3 && item.attivo && _IndiceLap3 <= (_Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati.Count))
                        {
                            _IndiceLap3 = Math.Max(_IndiceLap3 - valore, 0);
                            int giro = item.lap;
                            int ev = item.evento;
                            Record r = _Container.ListaEventi[ev].Giri[giro - 1].Dati[_IndiceLap3];
                            _Container.aggiornaStatistiche(3, r, ev, giro);
                            System.Windows.Point punto = new System.Windows.Point(r.Longitudine, r.Latitudine);
                            _Container.addMarkerFromTrack(convertToOADate(r.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time), item.canale);
                            addPin(punto, "ico-yellow");
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Only deltas of exactly ±120 change the zoom, by 0.01 per notch. Wheel-down raises it and
        /// wheel-up lowers it, and other delta values are ignored.
        /// </summary>
        private void C1Maps_MouseWheel(object sender, MouseWheelEventArgs e)
        {
            if (e.Delta == -120)
            {
                C1Maps.Zoom = C1Maps.Zoom + 0.01;
            }
            else if (e.Delta == 120)
            {
                C1Maps.Zoom = C1Maps.Zoom - 0.01;
            }
        }
        /// <summary>
        /// The zoom buttons change the zoom by 0.5 per click.
        /// </summary>
        private void buttonZoomChanged(object sender, RoutedEventArgs e)
        {
            if (sender == btnZoomP)
            {
                C1Maps.Zoom = C1Maps.Zoom + 0.5;
            }
            else if (sender == btnZoomM)
            {
                C1Maps.Zoom = C1Maps.Zoom - 0.5;
            }
        }
        private void C1Maps_Loaded(object sender, RoutedEventArgs e)
        {
            // setZoom reads the panels' ActualWidth and ActualHeight, which WPF fills in only
            // after layout, so the fit is computed once the map has loaded.
            setZoom();
        }
        //gestione puntini
        // gestisco i pin mobili spostandoli in base allo scorrere del grafico
        public void addPinFromchart(double sec, Boolean tempoAssoluto = false, int lap = -1)
        {
            // Places each visible, active channel's pin on the first sample whose time reaches
            // sec, and stores that sample's index for playback. If no sample reaches sec, the pin
            // and index stay as they were.
            if (_LineGiro1.Visibility == Visibility.Visible)
            {
                foreach (var item in _Container.Canali)
                {
                    if (item.canale == 1 && item.attivo)
                    {
                        // index counts samples only inside the branch that runs, so it matches the
                        // Dati position passed to the pin.
                        int index = 0;
                        System.Windows.Point punto = new System.Windows.Point();
                        // Scans Dati in order, so the first sample meeting the time test wins and
                        // the break ends the scan.
                        foreach (var dati in _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati)
                        {
                            // When tempoAssoluto is true, sec is compared with the absolute record Time,
                            // and only the lap equal to the lap argument is moved. Otherwise sec
                            // is measured from the lap's first sample and every active channel is
                            // moved.
                            if (tempoAssoluto && ( item.lap ==  lap))
                            {
                                // Example: with sec = 12.0 and sample times 11.9 and 12.1, the pin
                                // goes to the 12.1 sample.
                                if (dati.Time >= sec)
                                {
                                    _IndiceLap1 = index;
                                    punto.X = dati.Longitudine;
                                    punto.Y = dati.Latitudine;
                                    addPin(punto, "ico-red");
                                    break;
                                }
                                index++;
                            }
                            else if (!tempoAssoluto)
                            {
                                if ((dati.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time) >= sec)
                                {
                                    _IndiceLap1 = index;
                                    punto.X = dati.Longitudine;
                                    punto.Y = dati.Latitudine;
                                    addPin(punto, "ico-red");
                                    break;
                                }
                                index++;
                            }
                        }
                    }
                }
            }
            // Same search for channel 2, moving the green pin and _IndiceLap2.
            if (_LineGiro2.Visibility == Visibility.Visible)
            {
                foreach (var item in _Container.Canali)
                {
                    if (item.canale == 2 && item.attivo)
                    {
                        int index = 0;
                        System.Windows.Point punto = new System.Windows.Point();
                        foreach (var dati in _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati)
                        {
                            if (tempoAssoluto && ( item.lap == lap))
                            {
                                if (dati.Time >= sec)
                                {
                                    _IndiceLap2 = index;
                                    punto.X = dati.Longitudine;
                                    punto.Y = dati.Latitudine;
                                    addPin(punto, "ico-green");
                                    break;
                                }
                                index++;
                            }
                            else if (!tempoAssoluto)
                            {
                                if ((dati.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time) >= sec)
                                {
                                    _IndiceLap2 = index;
                                    punto.X = dati.Longitudine;
                                    punto.Y = dati.Latitudine;
                                    addPin(punto, "ico-green");
                                    break;
                                }
                                index++;
                            }
                            
                        }
                    }
                }
            }
            // Same search for channel 3, moving the yellow pin and _IndiceLap3.
            if (_LineGiro3.Visibility == Visibility.Visible)
            {
                foreach (var item in _Container.Canali)
                {
                    if (item.canale == 3 && item.attivo)
                    {
                        int index = 0;
                        System.Windows.Point punto = new System.Windows.Point();
                        foreach (var dati in _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati)
                        {
                            if (tempoAssoluto && ( item.lap == lap))
                            {
                                if (dati.Time >= sec)
                                {
                                    _IndiceLap3 = index;
                                    punto.X = dati.Longitudine;
                                    punto.Y = dati.Latitudine;
                                    addPin(punto, "ico-yellow");
                                    break;
                                }
                                index++;
                            }
                            else if (!tempoAssoluto)
                            {
                                if ((dati.Time - _Container.ListaEventi[item.evento].Giri[item.lap - 1].Dati[0].Time) >= sec)
                                {
                                    _IndiceLap3 = index;
                                    punto.X = dati.Longitudine;
                                    punto.Y = dati.Latitudine;
                                    addPin(punto, "ico-yellow");
                                    break;
                                }
                                index++;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Fills the button tooltips with localized text, looked up in ControlLanguage by each
        /// tooltip element's Name.
        /// </summary>
        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            this.tipBtnD.Text = _Container.ControlLanguage.Find(this.tipBtnD.Name);
            this.tipBtnS.Text = _Container.ControlLanguage.Find(this.tipBtnS.Name);

            this.tipBtnGiu.Text = _Container.ControlLanguage.Find(this.tipBtnGiu.Name);
            this.tipBtnSu.Text = _Container.ControlLanguage.Find(this.tipBtnSu.Name);

            this.tipBtnPause.Text = _Container.ControlLanguage.Find(this.tipBtnPause.Name);
            this.tipBtnPlay.Text = _Container.ControlLanguage.Find(this.tipBtnPlay.Name);
            this.tipBtnStop.Text = _Container.ControlLanguage.Find(this.tipBtnStop.Name);

            this.tipBtnFr.Text = _Container.ControlLanguage.Find(this.tipBtnFr.Name);
            this.tipBtnFf.Text = _Container.ControlLanguage.Find(this.tipBtnFf.Name);
        }
        /// <summary>
        /// Centres the map on p. It also forces zoom 14, replacing any zoom computed by setZoom.
        /// </summary>
        public void CenterMap(System.Windows.Point p)
        {
            C1Maps.TargetCenter = p;
            C1Maps.Zoom = 14;
        }
    }
}
