namespace it.Soldevia.FX.Geo.CoordinateSystems.Transformations
{
    /// <summary>
    /// Trasformazione tra due sistemi di coordinate
    /// </summary>
    public interface ICoordinateTransformation
    {
        IMathTransform MathTransform { get; }
    }
}
