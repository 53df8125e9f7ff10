/// <summary>
/// Passes each event message unchanged to OFlurryHandler for sending.
/// </summary>
public class OAnalyticsMgr : Singleton<OAnalyticsMgr>
{

	// Normal Class Functions
	public void SendEvent(string eventMsg) {
		OFlurryHandler.Instance.SendEvent(eventMsg);
	}
  
}
