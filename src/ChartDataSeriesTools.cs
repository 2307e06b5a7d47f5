/*
 * Finds the Y value of a chart data series at a given X by linear interpolation. The series' X
 * values may be doubles or DateTimes, and DateTimes are compared as OLE Automation dates. The
 * result is NaN when no value can be found.
 */
using System;
using System.Windows;
using System.Collections.Generic;
using C1.WPF.C1Chart;

namespace IxreTra
{
    public class ChartDataSeriesTools
    {
        // if the XValueSource is in dateTime then x input is resolved automatic
        public static double GetYValue(XYDataSeries ds, double x)
        {
            int validXPoints = 0;
            // Only X lists of double or DateTime count; any other source leaves validXPoints at 0,
            // so the method returns NaN.
            IList<double> VL = ds.XValuesSource as IList<double>;
            IList<DateTime> VLD = null;
            if (VL != null) validXPoints = VL.Count;
            else
            {
                VLD = ds.XValuesSource as IList<DateTime>;
                if (VLD != null) validXPoints = VLD.Count;
            }


            IList<double> VLy = ds.ValuesSource as IList<double>;
            if ((validXPoints > 0) && (VLy != null))
            {
                // The points are walked in order, so X is assumed to be ascending. An x past the
                // last point yields NaN. An x below the first point is extrapolated from the first
                // two points.
                for (int n=0; n < validXPoints; n++)
                {
                    double xval =
                            VL != null ?  VL[n] :  VLD[n].ToOADate();

                    if (xval == x)  return VLy[n];
                    else if (!(xval < x) && n > 0)
                    {
                        double prevxval = 
                            VL != null ? VL[n-1] : VLD[n - 1].ToOADate();
                        // Example: X values 0, 10, 20 with Y values 5, 15, 25 and x=13 give
                        // 15+(25-15)*(13-10)/(20-10)=18.
                        double y = VLy[n - 1] + ((VLy[n] - VLy[n - 1]) * (x - prevxval) / (xval - prevxval));
                        return y;
                    }
                }
            }
            return Double.NaN;
        }
    }
}
