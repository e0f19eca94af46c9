/*
 * ConfigType names three environments, and IConfig supplies an API URL and key.
 */
namespace DralaVio.Core
{
    public enum ConfigType
    {
        Live,
        Uat,
        Test
    }

    public interface IConfig
    {
        string UrlApi { get; }
        string ApiKey { get; }
    }
}
