namespace it.Soldevia.FX.DAL.CadFile.Dxf
{
    /// <summary>
    /// AutoCAD Color Index (group code 62): 1-255 a palette colour, 0 by block, 256 by layer.
    /// </summary>
    public class AciColor
    {
        public const short ByLayerIndex = 256;

        private short mIndex;

        public AciColor(short index)
        {
            mIndex = index;
        }

        public short Index
        {
            get { return mIndex; }
        }
    }
}
