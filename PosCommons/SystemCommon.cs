namespace PosCommons.CommonMethod
{
    using System.Configuration;

    public class SystemCommon
    {
        /// <summary>
        /// The named setting from the program's config file (appSettings), or null when absent.
        /// </summary>
        public static string getStringSystemParam(string name)
        {
            return ConfigurationManager.AppSettings[name];
        }
    }
}
