/*
 * Holds the installation settings as static fields, each read once from appSettings when the class
 * is first used; a missing key leaves its field null. The fields are public and writable, so other
 * code, such as the test fixture, can replace them before the setup forms read them.
 */
using System.Configuration;

namespace SetupERPGalraroFramework
{
    /// <summary>
    /// Valores da instalação, lidos do appSettings do App.config do programa.
    /// </summary>
    public static class VariaveisGlobais
    {
        public static string DiretorioInstalacao = ConfigurationManager.AppSettings["DiretorioInstalacao"];
        public static string DiretorioSystem = ConfigurationManager.AppSettings["DiretorioSystem"];
        public static string ServidorBanco = ConfigurationManager.AppSettings["ServidorBanco"];
        public static string NomeBanco = ConfigurationManager.AppSettings["NomeBanco"];
        public static string UsuarioBanco = ConfigurationManager.AppSettings["UsuarioBanco"];
        public static string SenhaBanco = ConfigurationManager.AppSettings["SenhaBanco"];
    }
}
