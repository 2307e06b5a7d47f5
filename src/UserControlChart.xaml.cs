using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using C1.WPF.C1Chart;
using SeriesAxis;

namespace IxreTra
{
    /// <summary>
    /// The charts of the session: one plot per shown channel of getValue, holding a series (with
    /// its own Y axis) for each active lap channel 1..3, a ChartPane beside each plot with the
    /// values under the markers and a ChartPaneAnalisys with the values at both ends of the
    /// slider's range.
    /// </summary>
    public partial class UserControlChart : UserControl
    {
        #region dati

        /// <summary>
        /// The keys of Evento.getValue, in the order the charts start in.
        /// </summary>
        private static readonly string[] Chiavi = { "SpeedGps", "Dir", "Gear", "AxisX", "AxisY", "AxisZ", "Batt", "Power", "Rpm", "Speed1", "Speed2", "Th20",
                                                    "An1", "An2", "An3", "An4", "An5", "An6", "An7", "An8", "Ds1", "Ds2", "DsS" };
        /// <summary>
        /// Keys of the header lines *A1..*A8 (SetupAnalogiche.Analogiche, in file order).
        /// </summary>
        private static readonly string[] ChiaviAnalogiche = { "An1", "An2", "An3", "An4", "An5", "An6", "An7", "An8" };
        /// <summary>
        /// Keys of the header lines *SP1, *SP2, *RPM, *AX, *AY, *AZ, *SP GPS, *TEMP
        /// (SetupDigitali.Digitali, in file order).
        /// </summary>
        private static readonly string[] ChiaviDigitali = { "Speed1", "Speed2", "Rpm", "AxisX", "AxisY", "AxisZ", "SpeedGps", "Th20" };
        /// <summary>
        /// Keys of the three math channels D1, D2, DS (Evento.DataMath, in .mth order).
        /// </summary>
        private static readonly string[] ChiaviMath = { "Ds1", "Ds2", "DsS" };

        private WindowContainer _Container;
        private List<recordChart> _Grafici = new List<recordChart>();
        /// <summary>
        /// The shown charts top to bottom; index = PlotAreaIndex of their panes.
        /// </summary>
        private List<recordChart> _Mostrati = new List<recordChart>();
        /// <summary>
        /// The lap channels added by aggiungiGiri and not yet removed.
        /// </summary>
        private List<Canale> _Canali = new List<Canale>();
        /// <summary>
        /// Per shown chart, the series of channels 1..3 (index = channel, null = none).
        /// </summary>
        private List<XYDataSeries[]> _Serie = new List<XYDataSeries[]>();
        private List<ChartPane> _Pannelli = new List<ChartPane>();
        private List<ChartPaneAnalisys> _Analisi = new List<ChartPaneAnalisys>();
        /// <summary>
        /// Marker of channels 1..3 in OLE Automation days from lap start; NaN = no marker.
        /// </summary>
        private double[] _Marker = { double.NaN, double.NaN, double.NaN, double.NaN };

        #endregion dati

        public UserControlChart(WindowContainer wc)
        {
            InitializeComponent();
            _Container = wc;
        }

        #region metodi

        /// <summary>
        /// Builds one recordChart per getValue key, labelled from the reference session's setup,
        /// with speed and rpm shown, and draws the charts of the channels already added.
        /// </summary>
        public void setMainEvent(Evento e)
        {
            Evento rif = _Container.ListaEventi.FirstOrDefault(ev => ev.References) ?? e;
            _Grafici = Chiavi.Select((chiave, i) => new recordChart
            {
                chartName = chiave,
                chartLabel = etichetta(rif, chiave),
                chartIndex = i,
                chartVisible = chiave == "SpeedGps" || chiave == "Rpm"
            }).ToList();
            mostraGrafici();
            clearPannelMarker();
        }

        /// <summary>
        /// Shows lap (0 = whole session) of session evento as channel canale in every shown chart.
        /// </summary>
        public void aggiungiGiri(int lap, int evento, int canale)
        {
            _Canali.RemoveAll(c => c.canale == canale);
            _Canali.Add(new Canale { canale = canale, evento = evento, lap = lap, attivo = true });
            mostraGrafici();
        }

        /// <summary>
        /// Removes the series and axes of channel canale (which held that lap) and its marker.
        /// </summary>
        public void eliminaGiri(int lap, int evento, int canale)
        {
            _Canali.RemoveAll(c => c.canale == canale);
            _Marker[canale] = double.NaN;
            mostraGrafici();
        }

        /// <summary>
        /// Sets the marker of channel canale at x (day fraction from lap start, as convertToOADate
        /// gives it) and writes the values under it.
        /// </summary>
        public void addMarker(double x, int canale)
        {
            _Marker[canale] = x;
            aggiornaValori();
        }

        public void clearPannelMarker()
        {
            for (int c = 1; c < _Marker.Length; c++)
            {
                _Marker[c] = double.NaN;
            }
            aggiornaValori();
        }

        /// <summary>
        /// Opens the zoom range on all that is shown.
        /// </summary>
        public void aperturaZoomer()
        {
            slider.LowerValue = slider.Minimum;
            slider.UpperValue = slider.Maximum;
            aggiornaZoom();
        }

        /// <summary>
        /// Rebuilds the series, axes and panes of the shown charts from the channels.
        /// </summary>
        private void mostraGrafici()
        {
            chart.Series.Clear();
            chart.Axes.Clear();
            canvasPane.Children.Clear();
            canvasAnalisi.Children.Clear();
            _Serie.Clear();
            _Pannelli.Clear();
            _Analisi.Clear();
            _Mostrati = _Grafici.Where(g => g.chartVisible).OrderBy(g => g.chartIndex).ToList();
            for (int i = 0; i < _Mostrati.Count; i++)
            {
                XYDataSeries[] serie = new XYDataSeries[4];
                foreach (Canale c in _Canali)
                {
                    serie[c.canale] = aggiungiSerie(_Mostrati[i], c, i);
                }
                _Serie.Add(serie);

                int p = i;
                ChartPane pane = new ChartPane { PlotAreaIndex = i, ToolTip = _Mostrati[i].chartLabel, Background = Brushes.Transparent };
                pane.AddAbove += (s, a) => aggiungiGrafico(p, 0);
                pane.AddBelow += (s, a) => aggiungiGrafico(p, 1);
                pane.Remove += (s, a) => rimuoviGrafico(p);
                canvasPane.Children.Add(pane);
                _Pannelli.Add(pane);

                ChartPaneAnalisys analisi = new ChartPaneAnalisys { PlotAreaIndex = i, ToolTip = _Mostrati[i].chartLabel, Background = Brushes.Transparent };
                analisi.AddAbove += (s, a) => aggiungiGrafico(p, 0);
                analisi.AddBelow += (s, a) => aggiungiGrafico(p, 1);
                analisi.Remove += (s, a) => rimuoviGrafico(p);
                canvasAnalisi.Children.Add(analisi);
                _Analisi.Add(analisi);
            }
            posizionaPannelli();
            aggiornaValori();
            aggiornaZoom();
        }

        /// <summary>
        /// Adds to the chart the series of channel c in chart g (X = time from the lap's first
        /// sample, Y = getValue) with its Y axis in plot area indice.
        /// </summary>
        private XYDataSeries aggiungiSerie(recordChart g, Canale c, int indice)
        {
            Evento ev = _Container.ListaEventi[c.evento];
            List<Record> dati = c.lap == 0 ? ev.Giri.SelectMany(giro => giro.Dati).ToList() : ev.Giri[c.lap - 1].Dati;
            XYDataSeries serie = new XYDataSeries
            {
                XValuesSource = dati.Select(r => DateTime.MinValue.AddSeconds(r.Time - dati[0].Time)).ToList(),
                ValuesSource = ev.getValue(g.chartName, c.lap)
            };
            chart.Series.Add(serie);
            YSeriesAxis asse = new YSeriesAxis(chart, serie, c.canale == 2 ? AxisPosition.Far : AxisPosition.Near)
            {
                PlotAreaIndex = indice,
                Title = g.chartLabel
            };
            impostaScala(asse, ev, g.chartName, c.lap);
            return serie;
        }

        /// <summary>
        /// Range of a Y axis: CMIN/CMAX of the channel's setup line, or of the math channel; where
        /// D/U is set, the least/greatest value of the lap (lap 0 keeps CMIN/CMAX). Channels without
        /// a setup line scale on their data.
        /// </summary>
        private void impostaScala(Axis asse, Evento ev, string chiave, int lap)
        {
            recordSetup s = setupCanale(ev, chiave);
            int m = Array.IndexOf(ChiaviMath, chiave);
            if (s != null)
            {
                asse.Min = s.AutoScaleDown && lap > 0 ? ev.trovaMinimo(lap, chiave) : s.ChartYMin;
                asse.Max = s.AutoScaleUp && lap > 0 ? ev.trovaMassimo(lap, chiave) : s.ChartYMax;
            }
            else if (m >= 0 && ev.MathFound)
            {
                asse.Min = ev.DataMath[m].ChartMin;
                asse.Max = ev.DataMath[m].ChartMax;
            }
        }

        /// <summary>
        /// The header line of a getValue key, null for keys without one (Dir, Gear, Batt, Power,
        /// the math channels).
        /// </summary>
        private recordSetup setupCanale(Evento ev, string chiave)
        {
            int a = Array.IndexOf(ChiaviAnalogiche, chiave);
            int d = Array.IndexOf(ChiaviDigitali, chiave);
            if (a >= 0) return ev.SetupAnalogiche.Analogiche[a];
            if (d >= 0) return ev.SetupDigitali.Digitali[d];
            return null;
        }

        /// <summary>
        /// The name of the channel in the session's setup or .mth file, else the key.
        /// </summary>
        private string etichetta(Evento rif, string chiave)
        {
            recordSetup s = setupCanale(rif, chiave);
            int m = Array.IndexOf(ChiaviMath, chiave);
            if (s != null && !string.IsNullOrEmpty(s.VarName)) return s.VarName;
            if (m >= 0 && rif.MathFound) return rif.DataMath[m].Nome;
            return chiave;
        }

        /// <summary>
        /// Shows the first hidden chart directly above (dopo 0) or below (dopo 1) the shown chart
        /// at posizione.
        /// </summary>
        private void aggiungiGrafico(int posizione, int dopo)
        {
            List<recordChart> ordine = _Grafici.OrderBy(g => g.chartIndex).ToList();
            recordChart nuovo = ordine.FirstOrDefault(g => !g.chartVisible);
            if (nuovo == null) return;
            ordine.Remove(nuovo);
            ordine.Insert(ordine.IndexOf(_Mostrati[posizione]) + dopo, nuovo);
            for (int i = 0; i < ordine.Count; i++)
            {
                ordine[i].chartIndex = i;
            }
            nuovo.chartVisible = true;
            mostraGrafici();
        }

        /// <summary>
        /// Hides the chart at posizione; the last shown chart stays, so a pane is left to add from.
        /// </summary>
        private void rimuoviGrafico(int posizione)
        {
            if (_Mostrati.Count == 1) return;
            _Mostrati[posizione].chartVisible = false;
            mostraGrafici();
        }

        /// <summary>
        /// Places each pane beside its plot: the plots share the chart's height equally.
        /// </summary>
        private void posizionaPannelli()
        {
            double h = chart.ActualHeight / _Mostrati.Count;
            foreach (ChartPane p in _Pannelli)
            {
                p.Rect = new Rect(0, p.PlotAreaIndex * h, canvasPane.ActualWidth, h);
            }
            foreach (ChartPaneAnalisys a in _Analisi)
            {
                a.Rect = new Rect(0, a.PlotAreaIndex * h, canvasAnalisi.ActualWidth, h);
            }
        }

        /// <summary>
        /// Writes in each pane the value of every channel under its marker, empty where there is
        /// none.
        /// </summary>
        private void aggiornaValori()
        {
            for (int i = 0; i < _Pannelli.Count; i++)
            {
                for (int c = 1; c <= 3; c++)
                {
                    double v = _Serie[i][c] != null ? ChartDataSeriesTools.GetYValue(_Serie[i][c], _Marker[c]) : double.NaN;
                    _Pannelli[i].SetValue(c, double.IsNaN(v) ? "" : Math.Round(v, 2).ToString());
                }
            }
        }

        /// <summary>
        /// Shows on the X axis the slider's range (a fraction of the whole) and writes in each
        /// analysis pane the values of channels A/B/C (1/2/3) at both ends of it.
        /// </summary>
        private void aggiornaZoom()
        {
            Axis asseX = chart.AxisX;
            asseX.Scale = slider.UpperValue - slider.LowerValue;
            asseX.Value = asseX.Scale < 1 ? slider.LowerValue / (1 - asseX.Scale) : 0;
            double min = asseX.GetDispMin();
            double max = asseX.GetDispMax();
            for (int i = 0; i < _Analisi.Count; i++)
            {
                XYDataSeries[] s = _Serie[i];
                _Analisi[i].SetValueYA1(valore(s[1], min));
                _Analisi[i].SetValueYA2(valore(s[1], max));
                _Analisi[i].SetValueYB1(valore(s[2], min));
                _Analisi[i].SetValueYB2(valore(s[2], max));
                _Analisi[i].SetValueYC1(valore(s[3], min));
                _Analisi[i].SetValueYC2(valore(s[3], max));
            }
        }

        /// <summary>
        /// The value of the series at x rounded to two decimals; past its last point (a lap shorter
        /// than the range) its last value; 0 without a series.
        /// </summary>
        private double valore(XYDataSeries serie, double x)
        {
            if (serie == null) return 0;
            List<DateTime> tempi = (List<DateTime>)serie.XValuesSource;
            return Math.Round(ChartDataSeriesTools.GetYValue(serie, Math.Min(x, tempi[tempi.Count - 1].ToOADate())), 2);
        }

        #endregion metodi

        #region eventi

        /// <summary>
        /// A left click sets every channel's marker at the time under the mouse and, unless a
        /// session is in session mode, moves the map pins there.
        /// </summary>
        private void areaGrafico_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            double min = chart.AxisX.GetDispMin();
            double x = min + e.GetPosition(chart).X / chart.ActualWidth * (chart.AxisX.GetDispMax() - min);
            foreach (Canale c in _Canali)
            {
                _Marker[c.canale] = x;
            }
            aggiornaValori();
            if (!_Container.ModalitàSession())
            {
                _Container.TrackControl.addPinFromchart(x * 86400);
            }
        }

        private void chart_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            posizionaPannelli();
        }

        private void slider_ValueChanged(object sender, C1.WPF.PropertyChangedEventArgs<double> e)
        {
            aggiornaZoom();
        }

        #endregion eventi
    }
}
