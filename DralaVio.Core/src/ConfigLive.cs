/*
 * Supplies the API base address used when Mode is Live.
 */
namespace DralaVio.Core
{
    sealed class ConfigLive : ConfigCommon
    {
        public override string UrlApi { get { return @"https://housing-api.example/api/live/housing/v1.1/lp/public"; } }
    }
}
