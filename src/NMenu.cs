/// <summary>
/// Shared flag Main prints as Online or Offline; tests expect it cleared without a reply.
/// </summary>
public class NMenu {

	public static bool showExitFullScreen;
}
