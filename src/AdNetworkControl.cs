// Which ad network the scripts use; the start makes it Admob when given "admob".
public static class AdNetworkControl {

	public enum AdNetwork { Admob, Startapp }

	public static AdNetwork DefaultAdNetwork = AdNetwork.Startapp;
}
