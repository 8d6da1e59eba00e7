// Stand-in for the ad and more-games overlays of the ALLATRO SDK (SdkManager): only OnBack, which
// says whether the overlay was up and took the back press. Nothing here shows one.
namespace ALLATRO.Sdk.Services.Manager
{
    public class OverlayManager
    {
        public bool isShown;

        public bool OnBack()
        {
            bool took = isShown;
            isShown = false;
            return took;
        }
    }

    public class SdkManager
    {
        static SdkManager instance;
        public OverlayManager AdsManager = new OverlayManager();
        public OverlayManager MoreGamesManager = new OverlayManager();

        public static SdkManager Instance
        {
            get
            {
                if (instance == null)
                    instance = new SdkManager();
                return instance;
            }
        }
    }
}
