using System.Net.NetworkInformation;

/// <summary>
/// Whether the device is online, from the machine's network state.
/// </summary>
public class InternetConnection
{
    static InternetConnection instance;

    public bool isConnect = NetworkInterface.GetIsNetworkAvailable();

    public static InternetConnection Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new InternetConnection();
            }
            return instance;
        }
    }
}
