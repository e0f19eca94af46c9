/*
 * Supplies the API base address used when Mode is Uat.
 */
namespace DralaVio.Core
{
    sealed class ConfigUat : ConfigCommon
    {
        public override string UrlApi { get { return @"https://housing-api.example/api/uat/housing/v1.1/lp/public"; } }
    }
}
