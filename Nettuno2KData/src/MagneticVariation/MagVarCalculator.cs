using System;
using System.Globalization;
using System.IO;

namespace Nettuno2K.Data.MagneticVariation
{
    /// <summary>
    /// Declinazione magnetica dal World Magnetic Model: sviluppo in armoniche sferiche di grado 12
    /// con i coefficienti WMM.COF incorporati (epoca e variazione secolare).
    /// </summary>
    public static class MagVarCalculator
    {
        const int MaxDegree = 12;
        const double ReferenceRadius = 6371.2;      // km
        const double WgsA = 6378.137;               // km
        const double WgsF = 1 / 298.257223563;

        static double mEpoch;
        static double[,] mG, mH, mGDot, mHDot;

        /// <summary>
        /// Declinazione (radianti, positiva a est) nel punto geodetico WGS84 latRad/lonRad
        /// (radianti) a quota altitude (km) alla data date. model è il codice del modello
        /// richiesto dal chiamante: è incorporato il solo WMM. In errors tornano le componenti del
        /// campo in nT: nord, est, verso il basso, orizzontale e totale.
        /// </summary>
        public static double CalculateVariation(double latRad, double lonRad, double altitude, DateTime date, int model, out double[] errors)
        {
            if (mG == null) LoadCoefficients();

            double dt = date.Year + (date.DayOfYear - 1 + date.TimeOfDay.TotalDays) / (DateTime.IsLeapYear(date.Year) ? 366.0 : 365.0) - mEpoch;

            // Geodetico -> geocentrico sferico
            double e2 = WgsF * (2 - WgsF);
            double sinLat = Math.Sin(latRad);
            double rc = WgsA / Math.Sqrt(1 - e2 * sinLat * sinLat);
            double p = (rc + altitude) * Math.Cos(latRad);
            double z = (rc * (1 - e2) + altitude) * sinLat;
            double r = Math.Sqrt(p * p + z * z);
            double latC = Math.Asin(z / r);

            // Funzioni di Legendre (normalizzazione di Gauss) e derivate rispetto alla colatitudine
            double cosT = Math.Sin(latC), sinT = Math.Cos(latC);
            double[,] P = new double[MaxDegree + 1, MaxDegree + 1];
            double[,] dP = new double[MaxDegree + 1, MaxDegree + 1];
            P[0, 0] = 1;
            for (int n = 1; n <= MaxDegree; n++)
            {
                for (int m = 0; m <= n; m++)
                {
                    if (n == m)
                    {
                        P[n, m] = sinT * P[n - 1, m - 1];
                        dP[n, m] = sinT * dP[n - 1, m - 1] + cosT * P[n - 1, m - 1];
                    }
                    else
                    {
                        double k = n == 1 ? 0 : ((n - 1) * (n - 1) - m * m) / (double)((2 * n - 1) * (2 * n - 3));
                        double p2 = n >= 2 ? P[n - 2, m] : 0, dp2 = n >= 2 ? dP[n - 2, m] : 0;
                        P[n, m] = cosT * P[n - 1, m] - k * p2;
                        dP[n, m] = cosT * dP[n - 1, m] - sinT * P[n - 1, m] - k * dp2;
                    }
                }
            }

            // Somma delle armoniche con i coefficienti di Schmidt portati alla data
            double bx = 0, by = 0, bz = 0;
            double schmidtN = 1;
            for (int n = 1; n <= MaxDegree; n++)
            {
                schmidtN *= (2 * n - 1) / (double)n;
                double s = schmidtN;
                double ar = Math.Pow(ReferenceRadius / r, n + 2);
                for (int m = 0; m <= n; m++)
                {
                    if (m > 0)
                        s *= Math.Sqrt((n - m + 1) * (m == 1 ? 2.0 : 1.0) / (n + m));
                    double g = s * (mG[n, m] + dt * mGDot[n, m]);
                    double h = s * (mH[n, m] + dt * mHDot[n, m]);
                    double cosM = Math.Cos(m * lonRad), sinM = Math.Sin(m * lonRad);
                    bx += ar * (g * cosM + h * sinM) * dP[n, m];
                    by += ar * m * (g * sinM - h * cosM) * P[n, m];
                    bz -= ar * (n + 1) * (g * cosM + h * sinM) * P[n, m];
                }
            }
            by /= sinT;

            // Dal riferimento geocentrico a quello geodetico
            double psi = latC - latRad;
            double x = bx * Math.Cos(psi) - bz * Math.Sin(psi);
            double zd = bx * Math.Sin(psi) + bz * Math.Cos(psi);
            double hz = Math.Sqrt(x * x + by * by);
            errors = new double[] { x, by, zd, hz, Math.Sqrt(hz * hz + zd * zd) };
            return Math.Atan2(by, x);
        }

        static void LoadCoefficients()
        {
            double[,] g = new double[MaxDegree + 1, MaxDegree + 1], h = new double[MaxDegree + 1, MaxDegree + 1];
            double[,] gDot = new double[MaxDegree + 1, MaxDegree + 1], hDot = new double[MaxDegree + 1, MaxDegree + 1];
            Stream s = typeof(MagVarCalculator).Assembly.GetManifestResourceStream("Nettuno2K.Data.MagneticVariation.WMM.COF");
            TextReader rd = new StreamReader(s);
            char[] sep = new char[] { ' ', '\t' };
            mEpoch = double.Parse(rd.ReadLine().Split(sep, StringSplitOptions.RemoveEmptyEntries)[0], CultureInfo.InvariantCulture);
            string riga;
            while ((riga = rd.ReadLine()) != null && !riga.StartsWith("9999"))
            {
                string[] v = riga.Split(sep, StringSplitOptions.RemoveEmptyEntries);
                int n = int.Parse(v[0]), m = int.Parse(v[1]);
                g[n, m] = double.Parse(v[2], CultureInfo.InvariantCulture);
                h[n, m] = double.Parse(v[3], CultureInfo.InvariantCulture);
                gDot[n, m] = double.Parse(v[4], CultureInfo.InvariantCulture);
                hDot[n, m] = double.Parse(v[5], CultureInfo.InvariantCulture);
            }
            rd.Close();
            mGDot = gDot;
            mHDot = hDot;
            mH = h;
            mG = g;
        }
    }
}
