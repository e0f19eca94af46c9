using Android.App;
using Android.Content;
using Android.Net;
using DralaVio.Common;
using Xamarin.Forms;
using Java.Net;
using Java.IO;

[assembly: Xamarin.Forms.Dependency(typeof(DralaVio.Droid.Dependencies.NetworkConnection))]

namespace DralaVio.Droid.Dependencies
{
    public class NetworkConnection : INetworkConnection
    {
        public NetworkConnection()
        { }

        public bool IsConnected
        {
            get
            {
                var context = global::Android.App.Application.Context;
                var connectivityManager = (ConnectivityManager)context.GetSystemService(Context.ConnectivityService);
                var activeConnection = connectivityManager.ActiveNetworkInfo;
                // ActiveNetworkInfo is null when there is no network. Connected means a link is
                // up, not that any host is reachable.
                bool blnNetworkAvailable = ((activeConnection != null) && activeConnection.IsConnected);
                return blnNetworkAvailable;
            }
        }

        public bool IsHostReachable(string strURL)
        {
            return true;
        }

        public bool IsHostReachable_TEST1(string strURL)
        {
            string strHostname;
            bool blnHostReachable = false;

            try
            {
                strHostname = "www.vendor-site.example";
                blnHostReachable = InetAddress.GetByName(strHostname).IsReachable(2000);
            }
            catch (UnknownHostException e)
            { }
            catch (IOException e)
            { }
            return blnHostReachable;
        }

        public bool IsHostReachable_TEST2(string strURL)
        {
            bool blnHostReachable = false;

            try
            {
                var objURL = new URL(strURL);
                var objConnection = objURL.OpenConnection();
                var objReader = new BufferedReader(new InputStreamReader(objConnection.InputStream));
                objReader.ReadLine();
                blnHostReachable = true;
            }
            catch (UnknownHostException e)
            { }
            catch (IOException e)
            { }
            return blnHostReachable;
        }
    }
}
