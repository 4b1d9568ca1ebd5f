using it.Soldevia.FX.TORRITRA.Common;
using it.Soldevia.FX.TORRITRA.GIS;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    /// <summary>
    /// Form di editing delle entità registrate da Main.RegisterFormDalItem
    /// </summary>
    public class FormConnection : FormDalItemFields
    {
        public FormConnection() : base(typeof(Connection), "Connessione")
        {
            AddField("Descrizione", "Description");
            AddField("Provider (DLL)", "AssemblyDll");
            AddField("Connessione", "ConnectionString");
        }
    }

    public class FormRole : FormDalItemFields
    {
        public FormRole() : base(typeof(Role), "Ruolo")
        {
            AddField("Descrizione", "Description");
        }
    }

    public class FormTask : FormDalItemFields
    {
        public FormTask() : base(typeof(Task), "Processo")
        {
            AddField("Descrizione", "Description");
            AddField("Classe", "ClassName");
            AddField("Condizione", "FilterCondition");
            AddField("Esecuzione", "Execution");
        }
    }

    public class FormUm : FormDalItemFields
    {
        public FormUm() : base(typeof(UM), "Unità di Misura")
        {
            AddField("Sigla", "Sigla");
            AddField("Descrizione", "Descrizione");
            AddLookup("Tipologia", "Tipologia", Main.ListaCodiceTipoUm, "Codice");
            AddField("Sequenza", "Sequenza");
        }
    }

    public class FormUmConversione : FormDalItemFields
    {
        public FormUmConversione() : base(typeof(UMConv), "Conversione Unità di Misura")
        {
            AddLookup("Da", "IdUnitaDa", new System.Collections.Generic.List<UM>(Main.ListaUM), "Id");
            AddLookup("A", "IdUnitaA", new System.Collections.Generic.List<UM>(Main.ListaUM), "Id");
            AddField("Fattore", "FattoreScala");
        }
    }

    public class FormPhoto : FormDalItemFields
    {
        public FormPhoto() : base(typeof(Photo), "Fotografia")
        {
            AddField("Note", "Note");
            AddField("Data", "Data");
            AddField("X", "X");
            AddField("Y", "Y");
            AddField("Latitudine", "Latitudine");
            AddField("Longitudine", "Longitudine");
        }
    }

    public class FormClient : FormDalItemFields
    {
        public FormClient() : base(typeof(Client), "Postazione")
        {
            AddField("Nome", "DeviceName");
            AddField("Indirizzo IP", "IpAddress");
            AddField("MAC", "MacAddress");
            AddField("Server LAN", "LanServer");
            AddField("Server FTP", "FtpServerUrl");
            AddField("Utente FTP", "FtpUser");
            AddField("Aggiornamenti", "UpdaterEnabled");
            AddField("Timer (min)", "UpdaterTimer");
        }
    }
}
