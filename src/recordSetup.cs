/*
 * Plain settable record of session header values (revision, driver, vehicle, track, note, date,
 * time, time zone) plus one channel's scale, filter, sensor, unit and autoscale settings; it holds
 * no logic.
 */
using System;

namespace IxreTra
{
    public class recordSetup
    {
        public string Rev { get; set; }
        public string DriverName { get; set; }
        public string VehicleName { get; set; }
        public string TrackName { get; set; }

        public string Note { get; set; }

        public string dataRecord { get; set; }
        public string timeRecord { get; set; }
        public int timeZoneRecord { get; set; }


        /// <summary>
        /// From here on the fields describe a single channel rather than the session.
        /// </summary>
        public string VarName { get; set; }
        public int XMin { get; set; }
        public int XMax { get; set; }
        public double YMin { get; set; }
        public double YMax { get; set; }
        public int Filter { get; set; }
        public int Type { get; set; }
        public int Sensor { get; set; }
        public int Unit { get; set; }
        public char UnitType { get; set; }
        public bool AutoScaleUp { get; set; }
        public bool AutoScaleDown { get; set; }
        public double ChartYMin { get; set; }
        public double ChartYMax { get; set; }
    }
}
