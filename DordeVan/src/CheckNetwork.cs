/*
 * Reports whether Android has an active network that is connected; no active network at all counts
 * as offline, and the activities shown call this before their portal requests.
 */
using Android.App;
using Android.Content;
using Android.Net;

namespace DordeVan
{
    /// <summary>
    /// Asks Android's ConnectivityManager whether a network is connected.
    /// </summary>
    public static class CheckNetwork
    {
        public static bool CheckNetworkConnection()
        {
            ConnectivityManager connectivityManager = (ConnectivityManager)Application.Context.GetSystemService(Context.ConnectivityService);
            NetworkInfo networkInfo = connectivityManager.ActiveNetworkInfo;
            return networkInfo != null && networkInfo.IsConnected;
        }
    }
}
