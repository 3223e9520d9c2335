// Stand-in for the ad service: it shows no ads and prints each ad call.
using System;

public static class ReklamScript {
    public static void InsterstitialGoster()
    {
        Console.WriteLine("Ad: InsterstitialGoster");
    }

    public static void BannerGizle()
    {
        Console.WriteLine("Ad: BannerGizle");
    }
}
