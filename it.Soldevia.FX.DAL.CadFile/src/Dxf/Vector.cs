namespace it.Soldevia.FX.DAL.CadFile.Dxf
{
    /// <summary>
    /// A 2D position read from a drawing.
    /// </summary>
    public class Vector2
    {
        public double X;
        public double Y;
    }

    /// <summary>
    /// A 3D position read from a drawing.
    /// </summary>
    public class Vector3
    {
        public double X;
        public double Y;
        public double Z;
    }
}
