// Stand-in for the AppMetrica analytics plug-in, which is not rebuilt: a reported event is printed.
public class AppMetrica
{
	public static AppMetrica Instance = new AppMetrica();

	public void ReportEvent(string message) { System.Console.WriteLine("AppMetrica event: " + message); }
}
