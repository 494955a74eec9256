/*
 * Computes great-circle distance in metres with the haversine formula on a sphere of radius
 * 6,371,000 m.
 */
using System;

namespace Jalnerel.Mobile.SharedServices.Helpers
{
    public static class MathHelper
    {
        const int R = 6371000;
        public static double Getdistance(double? latA, double? lonA, double? latB, double? lonB)
        {
            // Any missing coordinate returns -1 instead of a distance.
            if (!latA.HasValue || !latB.HasValue || !lonA.HasValue || !lonB.HasValue)
                return -1;

            double dlon = (lonB.Value - lonA.Value).ToRad();
            double dlat = (latB.Value - latA.Value).ToRad();

            // The deltas are taken from degree values first; only then are the latitudes
            // converted, because the cosines need radians.
            latA = latA.Value.ToRad();
            latB = latB.Value.ToRad();

            double a = Math.Pow(Math.Sin(dlat / 2), 2) + Math.Pow(Math.Sin(dlon / 2), 2) * Math.Cos(latA.Value) * Math.Cos(latB.Value);
            double c = 2 * Math.Atan2(Math.Sqrt(a), Math.Sqrt(1 - a));
            // E.g. (0,0) to (0,1): c is about 0.017453 rad, so d is about 111,195 m.
            double d = R * c;

            return d;
        }

        private static double ToRad(this double degs)
        {
            return degs * 0.017453292519943295;
        }
    }
}
