namespace it.Soldevia.FX.Windows.Transitions
{
    internal static class Utility
    {
        /// <summary>
        /// Quadratic ease-in/ease-out: accelerates over the first half and decelerates over the second.
        /// </summary>
        public static double convertLinearToEaseInEaseOut(double dElapsed)
        {
            if (dElapsed <= 0.5)
                return 2.0 * dElapsed * dElapsed;

            double dRemaining = 1.0 - dElapsed;
            return 1.0 - 2.0 * dRemaining * dRemaining;
        }
    }
}
