using System;

namespace IxreTra
{
    /// <summary>
    /// Classe che calcola la distanza tra due punti date le coordinate
    /// </summary>
    public class Distanza
    {
        /// <summary>
        /// Calcola la distanza sul raggio della terra tra i due punti
        /// </summary>
        /// <param name="lat1">latitudine punto 1</param>
        /// <param name="lon1">Longitudine punto 1</param>
        /// <param name="lat2">latitudine punto 2</param>
        /// <param name="lon2">Longitudine punto2</param>
        /// <param name="unit">unità di misura in KM,Miglia,Nodi</param>
        /// <returns>La distanza</returns>
        public double Distance(double lat1, double lon1, double lat2, double lon2, char unit)
        {
            // This number is π divided by 180, which turns degrees into radians.
            const double DegreesToRadians = 0.01745329251994329509;
            double dlat1 = lat1 * DegreesToRadians;
            double dlon1 = lon1 * DegreesToRadians;
            double dlat2 = lat2 * DegreesToRadians;
            double dlon2 = lon2 * DegreesToRadians;

            // The mean Earth radius in km, so a unit of 'K' returns kilometres.
            const double dRadius = 6371.0090667;
            double dLon = dlon2 - dlon1;
            // Spherical law of cosines. Rounding can push the value inside Acos just past 1 for
            // points that are equal or very close, and Acos would give NaN; it is clamped to
            // [-1, 1], so equal points give 0.
            double dDist = Math.Acos(Math.Max(-1.0, Math.Min(1.0, Math.Sin(dlat1) * Math.Sin(dlat2) + Math.Cos(dlat1) * Math.Cos(dlat2) * Math.Cos(dLon)))) * dRadius;

            if (unit == 'K')
            {
                return dDist;
            }
            if (unit == 'M')
            {
                // km to statute miles: 10 km gives about 6.21.
                return dDist * 0.621371192;
            }
            if (unit == 'N')
            {
                // km to nautical miles: 10 km gives about 5.40.
                return dDist * 0.539956803;
            }
            // Any unit other than 'K', 'M' or 'N' returns 0.
            return 0;
        }
    }


}
