/*
 * Holds product-wide constants for the app: the name passed to the base ApplicationInfo, the
 * terms-of-use address, and marketing and social links that carry campaign tracking parameters.
 * Each platform subclass supplies its own store install link, and VotdClient resolves this type
 * from the container to read the user agent.
 */
using Lorvinix.Mobile;

namespace BibleScreen.Core
{
    public abstract class ProductConfiguration : ApplicationInfo
    {
        protected ProductConfiguration()
            : base("BibleScreen", false)
        {
        }

        public override string TermsAndConditionsUrl => "https://auth.vendor.example/oauth/v1/terms?brand=biblescreen";

        public string LearnMoreUrl => "http://product.example?utm_source=biblescreen_app&utm_medium=biblescreen_app&utm_content=buttonlink&utm_campaign=vendor";

        public string LearnMoreRokuUrl => "https://owner.roku.com/add/BibleScreen?utm_source=biblescreen_app&utm_medium=biblescreen_app&utm_content=buttonlink&utm_campaign=vendor";

        public string LearnMoreDigitalPhotoFramesUrl => "https://www.vendor.example/bible-screen/activity?utm_source=biblescreen_app&utm_medium=biblescreen_app&utm_content=buttonlink&utm_campaign=vendor";

        public string FacebookUrl => "https://www.facebook.com/biblescreen";

        public string TwitterUrl => "https://twitter.com/biblescreen";

        public abstract string MarketAppInstallUrl { get; }

        protected override ConsumerInfo GetConsumerInfoForEndpoint(string endpoint)
        {
            // No consumer credentials are given for any endpoint, because VotdClient builds its
            // own authorization header.
            return null;
        }
    }
}
