// Stand-in for the AppMetrica analytics plug-in: it prints each event.
public class AppMetrica
{
	public static AppMetrica Instance = new AppMetrica();

	public void ReportEvent(string message) { System.Console.WriteLine("AppMetrica event: " + message); }
}
