namespace DralaVio.Core
{
    abstract class ConfigCommon : IConfig
    {
        public abstract string UrlApi { get; }

        public string ApiKey { get { return @"YOUR_API_KEY"; } }
    }
}
