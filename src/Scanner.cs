/*
 * Holds mutable static settings: the host name list for certificate checks and the chunk byte
 * size.
 */
namespace AppCleaner
{
    public static class Scanner
    {
        public static string MainProgramName = "AppCleaner";
        public static string[] CertAndSystemNames = { "digicert", "verisign", "globalsign", "sectigo", "letsencrypt", "windowsupdate", "msftncsi" };
        public static int ChunkProcessSize = 1048576;
    }
}
