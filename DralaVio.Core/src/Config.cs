/*
 * Picks the environment settings once: Active builds the IConfig matching Mode on first use and
 * returns that same instance afterwards.
 */
namespace DralaVio.Core
{
    public sealed class Config
    {
        /// <summary>
        /// Fixed to Uat, so Active yields ConfigUat.
        /// </summary>
        public static ConfigType Mode { get { return ConfigType.Uat; } }

        private static IConfig mConfig;

        public static IConfig Active
        {
            get
            {
                if (mConfig == null)
                {
                    switch (Mode)
                    {
                        case ConfigType.Live:
                            mConfig = new ConfigLive();
                            break;
                        case ConfigType.Uat:
                            mConfig = new ConfigUat();
                            break;
                        case ConfigType.Test:
                        // Test and any unlisted mode fall back to ConfigTest.
                        default:
                            mConfig = new ConfigTest();
                            break;
                    }
                }
                return mConfig;
            }
        }

        
    }
}
