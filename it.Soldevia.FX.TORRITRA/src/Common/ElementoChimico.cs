namespace it.Soldevia.FX.TORRITRA.Common
{
    /// <summary>
    /// Elemento della tavola periodica, letto dalla risorsa TavolaPeriodica.xml
    /// </summary>
    public class ElementoChimico
    {
        /// <summary>
        /// Simbolo chimico (es. "Fe")
        /// </summary>
        public string Sigla;

        /// <summary>
        /// Nome dell'elemento (es. "Ferro")
        /// </summary>
        public string Denominazione;
    }
}
