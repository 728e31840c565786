#if UNITY_5_3 || UNITY_5_4 || UNITY_5_5 || UNITY_5_6 || UNITY_5_7 || UNITY_5_8
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;
#endif

namespace GoogleMobileAds.Api
{
    // Ad position for GoogleMobileAds.Api.BannerView.
    public enum AdPosition
    {
        Top = 0,
        Bottom = 1,
        TopLeft = 2,
        TopRight = 3,
        BottomLeft = 4,
        BottomRight = 5,
    }
    public enum Gender
    {
        Unknown = 0,
        Male = 1,
        Female = 2,
    }
}
