namespace DralaVio.Core
{
    abstract class ConfigCommon : IConfig
    {
        public abstract string UrlApi { get; }

        // The setting DRALAVIO_API_URL, when set, replaces the environment's API address.
        string IConfig.UrlApi { get { return System.Environment.GetEnvironmentVariable("DRALAVIO_API_URL") ?? UrlApi; } }

        public string ApiKey { get { return @"YOUR_API_KEY"; } }
    }
}
