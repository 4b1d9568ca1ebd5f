namespace Nettuno2KBLL.Language {
    /// <summary>
    ///   Classe di risorse fortemente tipizzata per la ricerca di stringhe localizzate e così via.
    /// </summary>
    // Questa classe è stata generata automaticamente dalla classe StronglyTypedResourceBuilder
    // tramite uno strumento quale ResGen o Visual Studio.
    // Per aggiungere o rimuovere un membro, modificare il file con estensione ResX ed eseguire nuovamente ResGen
    // con l'opzione /str oppure ricompilare il progetto VS.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "2.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class LanguageStrings {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal LanguageStrings() {
        }
        
        /// <summary>
        ///   Restituisce l'istanza di ResourceManager nella cache utilizzata da questa classe.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Nettuno2KBLL.Language.LanguageStrings", typeof(LanguageStrings).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Esegue l'override della proprietà CurrentUICulture del thread corrente per tutte le
        ///   ricerche di risorse eseguite utilizzando questa classe di risorse fortemente tipizzata.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        internal static string cmdAnnulla_Text {
            get {
                return ResourceManager.GetString("cmdAnnulla_Text", resourceCulture);
            }
        }
        
        internal static string cmdOK_Text {
            get {
                return ResourceManager.GetString("cmdOK_Text", resourceCulture);
            }
        }
        
        internal static string Form7Parametri__lblDX_Text {
            get {
                return ResourceManager.GetString("Form7Parametri__lblDX_Text", resourceCulture);
            }
        }
        
        internal static string Form7Parametri__lblDY_Text {
            get {
                return ResourceManager.GetString("Form7Parametri__lblDY_Text", resourceCulture);
            }
        }
        
        internal static string Form7Parametri__lblDZ_Text {
            get {
                return ResourceManager.GetString("Form7Parametri__lblDZ_Text", resourceCulture);
            }
        }
        
        internal static string Form7Parametri__lblPPM_Text {
            get {
                return ResourceManager.GetString("Form7Parametri__lblPPM_Text", resourceCulture);
            }
        }
        
        internal static string Form7Parametri__lblRX_Text {
            get {
                return ResourceManager.GetString("Form7Parametri__lblRX_Text", resourceCulture);
            }
        }
        
        internal static string Form7Parametri__lblRY_Text {
            get {
                return ResourceManager.GetString("Form7Parametri__lblRY_Text", resourceCulture);
            }
        }
        
        internal static string Form7Parametri__lblRZ_Text {
            get {
                return ResourceManager.GetString("Form7Parametri__lblRZ_Text", resourceCulture);
            }
        }
        
        internal static string Form7Parametri_Text {
            get {
                return ResourceManager.GetString("Form7Parametri_Text", resourceCulture);
            }
        }
        
        internal static string FormFindGeoName_Text {
            get {
                return ResourceManager.GetString("FormFindGeoName_Text", resourceCulture);
            }
        }
        
        internal static string FormFindGeoName_thmColAsciiName {
            get {
                return ResourceManager.GetString("FormFindGeoName_thmColAsciiName", resourceCulture);
            }
        }
        
        internal static string FormFindGeoName_thmColLatitude {
            get {
                return ResourceManager.GetString("FormFindGeoName_thmColLatitude", resourceCulture);
            }
        }
        
        internal static string FormFindGeoName_thmColLongitude {
            get {
                return ResourceManager.GetString("FormFindGeoName_thmColLongitude", resourceCulture);
            }
        }
        
        internal static string FormFindGeoName_thmGroupPanel1 {
            get {
                return ResourceManager.GetString("FormFindGeoName_thmGroupPanel1", resourceCulture);
            }
        }
        
        internal static string FormFindGeoName_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormFindGeoName_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormFindGeoName_thmHtmlLabel2 {
            get {
                return ResourceManager.GetString("FormFindGeoName_thmHtmlLabel2", resourceCulture);
            }
        }
        
        internal static string FormFindGeoName_thmHtmlLabel3 {
            get {
                return ResourceManager.GetString("FormFindGeoName_thmHtmlLabel3", resourceCulture);
            }
        }
        
        internal static string FormGenerateRoute_optDestra {
            get {
                return ResourceManager.GetString("FormGenerateRoute_optDestra", resourceCulture);
            }
        }
        
        internal static string FormGenerateRoute_optSinistra {
            get {
                return ResourceManager.GetString("FormGenerateRoute_optSinistra", resourceCulture);
            }
        }
        
        internal static string FormGenerateRoute_Text {
            get {
                return ResourceManager.GetString("FormGenerateRoute_Text", resourceCulture);
            }
        }
        
        internal static string FormGenerateRoute_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormGenerateRoute_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormGenerateRoute_thmHtmlLabel2 {
            get {
                return ResourceManager.GetString("FormGenerateRoute_thmHtmlLabel2", resourceCulture);
            }
        }
        
        internal static string FormGenerateRoute_thmHtmlLabel3 {
            get {
                return ResourceManager.GetString("FormGenerateRoute_thmHtmlLabel3", resourceCulture);
            }
        }
        
        internal static string FormGenerateRoute_UpdateHtmlLabel {
            get {
                return ResourceManager.GetString("FormGenerateRoute_UpdateHtmlLabel", resourceCulture);
            }
        }
        
        internal static string FormGpsStatus_Text {
            get {
                return ResourceManager.GetString("FormGpsStatus_Text", resourceCulture);
            }
        }
        
        internal static string FormGpsStatus_thmGroupPanel1 {
            get {
                return ResourceManager.GetString("FormGpsStatus_thmGroupPanel1", resourceCulture);
            }
        }
        
        internal static string FormGpsStatus_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormGpsStatus_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormGpsStatus_thmHtmlLabel11 {
            get {
                return ResourceManager.GetString("FormGpsStatus_thmHtmlLabel11", resourceCulture);
            }
        }
        
        internal static string FormGpsStatus_thmHtmlLabel2 {
            get {
                return ResourceManager.GetString("FormGpsStatus_thmHtmlLabel2", resourceCulture);
            }
        }
        
        internal static string FormGpsStatus_thmHtmlLabel3 {
            get {
                return ResourceManager.GetString("FormGpsStatus_thmHtmlLabel3", resourceCulture);
            }
        }
        
        internal static string FormGpsStatus_thmHtmlLabel4 {
            get {
                return ResourceManager.GetString("FormGpsStatus_thmHtmlLabel4", resourceCulture);
            }
        }
        
        internal static string FormGpsStatus_thmHtmlLabel5 {
            get {
                return ResourceManager.GetString("FormGpsStatus_thmHtmlLabel5", resourceCulture);
            }
        }
        
        internal static string FormImportMark_chkFirstRow {
            get {
                return ResourceManager.GetString("FormImportMark_chkFirstRow", resourceCulture);
            }
        }
        
        internal static string FormImportMark_cmdOk {
            get {
                return ResourceManager.GetString("FormImportMark_cmdOk", resourceCulture);
            }
        }
        
        internal static string FormImportMark_ovlColumn1 {
            get {
                return ResourceManager.GetString("FormImportMark_ovlColumn1", resourceCulture);
            }
        }
        
        internal static string FormImportMark_ovlColumn2 {
            get {
                return ResourceManager.GetString("FormImportMark_ovlColumn2", resourceCulture);
            }
        }
        
        internal static string FormImportMark_ovlColumn3 {
            get {
                return ResourceManager.GetString("FormImportMark_ovlColumn3", resourceCulture);
            }
        }
        
        internal static string FormImportMark_Text {
            get {
                return ResourceManager.GetString("FormImportMark_Text", resourceCulture);
            }
        }
        
        internal static string FormImportMark_thmGroupPanel {
            get {
                return ResourceManager.GetString("FormImportMark_thmGroupPanel", resourceCulture);
            }
        }
        
        internal static string FormImportMark_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormImportMark_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormImportMark_thmHtmlLabel2 {
            get {
                return ResourceManager.GetString("FormImportMark_thmHtmlLabel2", resourceCulture);
            }
        }
        
        internal static string FormImportMark_thmHtmlLabel3 {
            get {
                return ResourceManager.GetString("FormImportMark_thmHtmlLabel3", resourceCulture);
            }
        }
        
        internal static string FormImportMark_thmHtmlLabel4 {
            get {
                return ResourceManager.GetString("FormImportMark_thmHtmlLabel4", resourceCulture);
            }
        }
        
        internal static string FormListMarks_btnImport {
            get {
                return ResourceManager.GetString("FormListMarks_btnImport", resourceCulture);
            }
        }
        
        internal static string FormListMarks_btnNavigation {
            get {
                return ResourceManager.GetString("FormListMarks_btnNavigation", resourceCulture);
            }
        }
        
        internal static string FormListMarks_btnRemove_Click {
            get {
                return ResourceManager.GetString("FormListMarks_btnRemove_Click", resourceCulture);
            }
        }
        
        internal static string FormListMarks_olvColumn1 {
            get {
                return ResourceManager.GetString("FormListMarks_olvColumn1", resourceCulture);
            }
        }
        
        internal static string FormListMarks_olvColumn2 {
            get {
                return ResourceManager.GetString("FormListMarks_olvColumn2", resourceCulture);
            }
        }
        
        internal static string FormListMarks_Text {
            get {
                return ResourceManager.GetString("FormListMarks_Text", resourceCulture);
            }
        }
        
        internal static string FormListMarks_thmColNote {
            get {
                return ResourceManager.GetString("FormListMarks_thmColNote", resourceCulture);
            }
        }
        
        internal static string FormListMarks_thmColNumber {
            get {
                return ResourceManager.GetString("FormListMarks_thmColNumber", resourceCulture);
            }
        }
        
        internal static string FormListPoint_Text {
            get {
                return ResourceManager.GetString("FormListPoint_Text", resourceCulture);
            }
        }
        
        internal static string FormListPoint_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormListPoint_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormListPoint_tsbProcedure {
            get {
                return ResourceManager.GetString("FormListPoint_tsbProcedure", resourceCulture);
            }
        }
        
        internal static string FormListRoutes_btnImport {
            get {
                return ResourceManager.GetString("FormListRoutes_btnImport", resourceCulture);
            }
        }
        
        internal static string FormListRoutes_btnRemove_Click {
            get {
                return ResourceManager.GetString("FormListRoutes_btnRemove_Click", resourceCulture);
            }
        }
        
        internal static string FormListRoutes_Text {
            get {
                return ResourceManager.GetString("FormListRoutes_Text", resourceCulture);
            }
        }
        
        internal static string FormListRoutes_thmColActive {
            get {
                return ResourceManager.GetString("FormListRoutes_thmColActive", resourceCulture);
            }
        }
        
        internal static string FormListRoutes_thmColCompleteProgress {
            get {
                return ResourceManager.GetString("FormListRoutes_thmColCompleteProgress", resourceCulture);
            }
        }
        
        internal static string FormListRoutes_thmColLenght {
            get {
                return ResourceManager.GetString("FormListRoutes_thmColLenght", resourceCulture);
            }
        }
        
        internal static string FormListRoutes_thmColNumber {
            get {
                return ResourceManager.GetString("FormListRoutes_thmColNumber", resourceCulture);
            }
        }
        
        internal static string FormListRoutes_thmHtmlLabale1 {
            get {
                return ResourceManager.GetString("FormListRoutes_thmHtmlLabale1", resourceCulture);
            }
        }
        
        internal static string FormListRoutes_thmHtmlLabale2 {
            get {
                return ResourceManager.GetString("FormListRoutes_thmHtmlLabale2", resourceCulture);
            }
        }
        
        internal static string FormListVessels_btnRemove_Click {
            get {
                return ResourceManager.GetString("FormListVessels_btnRemove_Click", resourceCulture);
            }
        }
        
        internal static string FormListVessels_Text {
            get {
                return ResourceManager.GetString("FormListVessels_Text", resourceCulture);
            }
        }
        
        internal static string FormListVessels_thmColName {
            get {
                return ResourceManager.GetString("FormListVessels_thmColName", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_btnLoadFile {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_btnLoadFile", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_btnOK {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_btnOK", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_chkFirstRow {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_chkFirstRow", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_FileDialog {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_FileDialog", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_ovlColumn1 {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_ovlColumn1", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_ovlColumn2 {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_ovlColumn2", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_ovlColumn3 {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_ovlColumn3", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_Text {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_Text", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_thmGroupPanel {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_thmGroupPanel", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_thmHtmlLabale1 {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_thmHtmlLabale1", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_thmHtmlLabale2 {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_thmHtmlLabale2", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_thmHtmlLabale3 {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_thmHtmlLabale3", resourceCulture);
            }
        }
        
        internal static string FormLivelloIdrometrico_thmHtmlLabale4 {
            get {
                return ResourceManager.GetString("FormLivelloIdrometrico_thmHtmlLabale4", resourceCulture);
            }
        }
        
        internal static string FormMark_btnOpenNavigation {
            get {
                return ResourceManager.GetString("FormMark_btnOpenNavigation", resourceCulture);
            }
        }
        
        internal static string FormMark_Text {
            get {
                return ResourceManager.GetString("FormMark_Text", resourceCulture);
            }
        }
        
        internal static string FormMark_thmGroupPanel1 {
            get {
                return ResourceManager.GetString("FormMark_thmGroupPanel1", resourceCulture);
            }
        }
        
        internal static string FormMark_thmGroupPanel2 {
            get {
                return ResourceManager.GetString("FormMark_thmGroupPanel2", resourceCulture);
            }
        }
        
        internal static string FormNavigationRoute_Text {
            get {
                return ResourceManager.GetString("FormNavigationRoute_Text", resourceCulture);
            }
        }
        
        internal static string FormNavigationRoute_thmGroupPanel1 {
            get {
                return ResourceManager.GetString("FormNavigationRoute_thmGroupPanel1", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_btnRegisterPoint {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_btnRegisterPoint", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_btnSaveCSV {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_btnSaveCSV", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_btnSavePoint {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_btnSavePoint", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_btnStopRegister {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_btnStopRegister", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_btnStopRegister2 {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_btnStopRegister2", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_olvColumn2 {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_olvColumn2", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_Text {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_Text", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_thmHtmlLabel2 {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_thmHtmlLabel2", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_thmHtmlLabel3 {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_thmHtmlLabel3", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_thmHtmlLabel4 {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_thmHtmlLabel4", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_thmHtmlLabel5 {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_thmHtmlLabel5", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_UpdateBearing {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_UpdateBearing", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_UpdateBearingLeft {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_UpdateBearingLeft", resourceCulture);
            }
        }
        
        internal static string FormNavigationWayPoint_UpdateBearingRight {
            get {
                return ResourceManager.GetString("FormNavigationWayPoint_UpdateBearingRight", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_cmdOK_Click1 {
            get {
                return ResourceManager.GetString("FormNettunoProject_cmdOK_Click1", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_cmdOK_Click2 {
            get {
                return ResourceManager.GetString("FormNettunoProject_cmdOK_Click2", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_Text {
            get {
                return ResourceManager.GetString("FormNettunoProject_Text", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_thmGroupPanel {
            get {
                return ResourceManager.GetString("FormNettunoProject_thmGroupPanel", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormNettunoProject_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_thmHtmlLabel2 {
            get {
                return ResourceManager.GetString("FormNettunoProject_thmHtmlLabel2", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_thmHtmlLabel3 {
            get {
                return ResourceManager.GetString("FormNettunoProject_thmHtmlLabel3", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_thmHtmlLabel4 {
            get {
                return ResourceManager.GetString("FormNettunoProject_thmHtmlLabel4", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_thmHtmlLabel5 {
            get {
                return ResourceManager.GetString("FormNettunoProject_thmHtmlLabel5", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_thmHtmlLabel6 {
            get {
                return ResourceManager.GetString("FormNettunoProject_thmHtmlLabel6", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_thmHtmlLabel7 {
            get {
                return ResourceManager.GetString("FormNettunoProject_thmHtmlLabel7", resourceCulture);
            }
        }
        
        internal static string FormNettunoProject_thmHtmlLabel8 {
            get {
                return ResourceManager.GetString("FormNettunoProject_thmHtmlLabel8", resourceCulture);
            }
        }
        
        internal static string FormRouteGraph_cmbViewScaleX_Item1 {
            get {
                return ResourceManager.GetString("FormRouteGraph_cmbViewScaleX_Item1", resourceCulture);
            }
        }
        
        internal static string FormRouteGraph_lblRotta {
            get {
                return ResourceManager.GetString("FormRouteGraph_lblRotta", resourceCulture);
            }
        }
        
        internal static string FormRouteGraph_lblRotta1 {
            get {
                return ResourceManager.GetString("FormRouteGraph_lblRotta1", resourceCulture);
            }
        }
        
        internal static string FormRouteGraph_Text {
            get {
                return ResourceManager.GetString("FormRouteGraph_Text", resourceCulture);
            }
        }
        
        internal static string FormRouteGraph_Text1 {
            get {
                return ResourceManager.GetString("FormRouteGraph_Text1", resourceCulture);
            }
        }
        
        internal static string FormRouteGraph_thmGroupPanel1 {
            get {
                return ResourceManager.GetString("FormRouteGraph_thmGroupPanel1", resourceCulture);
            }
        }
        
        internal static string FormRouteGraph_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormRouteGraph_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormSelectDxfLayer_Text {
            get {
                return ResourceManager.GetString("FormSelectDxfLayer_Text", resourceCulture);
            }
        }
        
        internal static string FormSelectDxfLayer_thmColName {
            get {
                return ResourceManager.GetString("FormSelectDxfLayer_thmColName", resourceCulture);
            }
        }
        
        internal static string FormVessel_btnRemove_Click {
            get {
                return ResourceManager.GetString("FormVessel_btnRemove_Click", resourceCulture);
            }
        }
        
        internal static string FormVessel_cmdOK_Click {
            get {
                return ResourceManager.GetString("FormVessel_cmdOK_Click", resourceCulture);
            }
        }
        
        internal static string FormVessel_Text {
            get {
                return ResourceManager.GetString("FormVessel_Text", resourceCulture);
            }
        }
        
        internal static string FormVessel_thmColSensorType {
            get {
                return ResourceManager.GetString("FormVessel_thmColSensorType", resourceCulture);
            }
        }
        
        internal static string FormVessel_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormVessel_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormVessel_thmHtmlLabel2 {
            get {
                return ResourceManager.GetString("FormVessel_thmHtmlLabel2", resourceCulture);
            }
        }
        
        internal static string FormVessel_thmHtmlLabel3 {
            get {
                return ResourceManager.GetString("FormVessel_thmHtmlLabel3", resourceCulture);
            }
        }
        
        internal static string FormVessel_thmHtmlLabel4 {
            get {
                return ResourceManager.GetString("FormVessel_thmHtmlLabel4", resourceCulture);
            }
        }
        
        internal static string FormVessel_thmHtmlLabel5 {
            get {
                return ResourceManager.GetString("FormVessel_thmHtmlLabel5", resourceCulture);
            }
        }
        
        internal static string FormVessel_thmHtmlLabel6 {
            get {
                return ResourceManager.GetString("FormVessel_thmHtmlLabel6", resourceCulture);
            }
        }
        
        internal static string FormVesselSensor_Text {
            get {
                return ResourceManager.GetString("FormVesselSensor_Text", resourceCulture);
            }
        }
        
        internal static string FormVesselSensor_thmHtmlLabel1 {
            get {
                return ResourceManager.GetString("FormVesselSensor_thmHtmlLabel1", resourceCulture);
            }
        }
        
        internal static string FormVesselSensor_thmHtmlLabel2 {
            get {
                return ResourceManager.GetString("FormVesselSensor_thmHtmlLabel2", resourceCulture);
            }
        }
        
        internal static string FormVesselSensor_thmHtmlLabel3 {
            get {
                return ResourceManager.GetString("FormVesselSensor_thmHtmlLabel3", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_btnSelectItems {
            get {
                return ResourceManager.GetString("frmSearchGrid_btnSelectItems", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_lblSelected {
            get {
                return ResourceManager.GetString("frmSearchGrid_lblSelected", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_lblTotali {
            get {
                return ResourceManager.GetString("frmSearchGrid_lblTotali", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_lblTotali1 {
            get {
                return ResourceManager.GetString("frmSearchGrid_lblTotali1", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_SaveEdit {
            get {
                return ResourceManager.GetString("frmSearchGrid_SaveEdit", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbDelete {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbDelete", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbDelete_Click {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbDelete_Click", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbExport {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbExport", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbGraphics {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbGraphics", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbInvertSelection {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbInvertSelection", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbNewItem {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbNewItem", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbOpen {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbOpen", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbOpenReport {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbOpenReport", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbPrint {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbPrint", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbRemoveSelected {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbRemoveSelected", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbSave {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbSave", resourceCulture);
            }
        }
        
        internal static string frmSearchGrid_tsbZoomRecord {
            get {
                return ResourceManager.GetString("frmSearchGrid_tsbZoomRecord", resourceCulture);
            }
        }
        
        internal static string ListMenuGPS_Text1 {
            get {
                return ResourceManager.GetString("ListMenuGPS_Text1", resourceCulture);
            }
        }
        
        internal static string ListMenuGPS_Text2 {
            get {
                return ResourceManager.GetString("ListMenuGPS_Text2", resourceCulture);
            }
        }
        
        internal static string ListMenuGPS_Text3 {
            get {
                return ResourceManager.GetString("ListMenuGPS_Text3", resourceCulture);
            }
        }
        
        internal static string ListMenuGyro_Text1 {
            get {
                return ResourceManager.GetString("ListMenuGyro_Text1", resourceCulture);
            }
        }
        
        internal static string ListMenuGyro_Text2 {
            get {
                return ResourceManager.GetString("ListMenuGyro_Text2", resourceCulture);
            }
        }
        
        internal static string ListMenuSingleBeam_Text1 {
            get {
                return ResourceManager.GetString("ListMenuSingleBeam_Text1", resourceCulture);
            }
        }
        
        internal static string ListMenuSingleBeam_Text2 {
            get {
                return ResourceManager.GetString("ListMenuSingleBeam_Text2", resourceCulture);
            }
        }
    }
}
