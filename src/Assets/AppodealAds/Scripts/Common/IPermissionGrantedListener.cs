namespace AppodealAds.Unity.Common
{
    public interface IPermissionGrantedListener
    {
        /**
         * Called when Appodeal ask WRITE_EXTERNAL_STORAGE permission response.
         */
        void writeExternalStorageResponse(int result);

        /**
         * Called when Appodeal ask ACCESS_COARSE_LOCATION permission response.
         */
        void accessCoarseLocationResponse(int result);
    }
}
