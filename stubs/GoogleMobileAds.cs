// Stand-in for the Google Mobile Ads plug-in's argument types, empty: the interfaces in
// src/GoogleMobileAds only need them to build.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest { }

    public class AdFailedToLoadEventArgs : EventArgs { }

    public class CustomNativeEventArgs : EventArgs { }
}
