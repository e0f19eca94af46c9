/*
 * Supplies the API base address for Test or unlisted modes.
 */
namespace DralaVio.Core
{
    sealed class ConfigTest : ConfigCommon
    {
        public override string UrlApi { get { return @"http://10.0.0.120/APIProjects/public"; } }
    }
}
