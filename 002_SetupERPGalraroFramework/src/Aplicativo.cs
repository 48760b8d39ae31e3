/*
 * Holds one installable application's settings: its name, file, shortcut name, folder, download
 * address, archive password, and the Instalar flag that step 3's checkboxes set.
 */
namespace SetupERPGalraroFramework
{
    public class Aplicativo
    {
        public int Id { get; set; }
        public string NomeAplicativo { get; set; }
        public string NomeArquivo { get; set; }
        public string NomeAtalho { get; set; }
        public string DiretorioAplicativo { get; set; }
        public string UrlDownload { get; set; }
        public string SenhaCompactado { get; set; }
        public bool Instalar { get; set; }
    }
}
