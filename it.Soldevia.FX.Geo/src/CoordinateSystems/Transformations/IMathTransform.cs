namespace it.Soldevia.FX.Geo.CoordinateSystems.Transformations
{
    /// <summary>
    /// Trasformazione di un punto di 2 o 3 ordinate (per i sistemi geografici X = longitudine, Y = latitudine in gradi)
    /// </summary>
    public interface IMathTransform
    {
        double[] Transform(double[] point);
    }
}
