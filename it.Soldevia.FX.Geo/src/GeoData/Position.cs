namespace it.Soldevia.FX.Geo.GeoData
{
    /// <summary>
    /// Posizione geografica WGS84; latitudine e longitudine NaN indicano un fix non valido.
    /// </summary>
    public struct Position
    {
        public static readonly Position Invalid = new Position(new Latitude(double.NaN), new Longitude(double.NaN));

        private readonly Latitude _Latitude;
        private readonly Longitude _Longitude;

        public Position(Latitude latitude, Longitude longitude)
        {
            _Latitude = latitude;
            _Longitude = longitude;
        }

        public Latitude Latitude
        {
            get { return _Latitude; }
        }

        public Longitude Longitude
        {
            get { return _Longitude; }
        }
    }
}
