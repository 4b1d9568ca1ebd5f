namespace it.Soldevia.FX.GPS.Sensors
{
    /// <summary>
    /// Tipo di sensore: nome mostrato all'utente e riconoscimento delle sue righe nel rilevamento.
    /// </summary>
    public interface ISensorType
    {
        string Description { get; }

        /// <summary>
        /// Vero se la riga è un dato di questo tipo di sensore
        /// </summary>
        bool Recognize(string line);
    }
}
