/*
 * Record holds one logged sample as public read-write properties. These cover a time, a position,
 * GPS text and speed, a direction, a gear, three axis readings, and battery, power and rpm values.
 * They also cover two speeds and a set of analog and other numeric channels.
 */
namespace IxreTra
{
    public class Record
    {
        /// <summary>
        /// Every property is an auto-property, so a new Record holds 0 for each double and null for
        /// Gps until it is assigned.
        /// </summary>
        public Record() { }

        public double Time { get; set; }

        public double Latitudine { get; set; }

        public double Longitudine { get; set; }

        public string Gps { get; set; }

        public double SpeedGps { get; set; }

        public double Dir { get; set; }

        public double Gear { get; set; }

        public double AxisX { get; set; }

        public double AxisY { get; set; }

        public double AxisZ { get; set; }

        public double Batt { get; set; }

        public double Power { get; set; }

        public double Rpm { get; set; }

        public double Speed1 { get; set; }

        public double Speed2 { get; set; }

        public double Th20 { get; set; }

        public double An1 { get; set; }

        public double An2 { get; set; }

        public double An3 { get; set; }

        public double An4 { get; set; }

        public double An5 { get; set; }

        public double An6 { get; set; }

        public double An7 { get; set; }

        public double An8 { get; set; }

        public double D1 { get; set; }

        public double D2 { get; set; }

        public double Ds { get; set; }

    }
}
