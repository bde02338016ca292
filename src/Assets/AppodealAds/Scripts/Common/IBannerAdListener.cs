namespace AppodealAds.Unity.Common
{
    public interface IBannerAdListener
    {
        /**
         * Called when Appodeal loads banner ad.
         */
        void onBannerLoaded();

        /**
         * Called when Appodeal didn't load banner ad or display load error.
         */
        void onBannerFailedToLoad();

        /**
         * Called when Appodeal displayed banner ad.
         */
        void onBannerShown();

        /**
         * Called when Appodeal was clicked banner.
         */
        void onBannerClicked();
    }
}
