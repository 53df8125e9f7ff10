// Stand-in for the Facebook SDK's platform types (IFacebook, IOSFacebook, FBComponentFactory, IfNotExist); no platform code runs here.
using UnityEngine;

namespace Facebook
{
	public interface IFacebook
	{
	}

	public class IOSFacebook : MonoBehaviour, IFacebook
	{
	}

	public enum IfNotExist
	{
		AddNew,
		ReturnNull
	}

	public class FBComponentFactory
	{
		static GameObject s_object;

		// The SDK's components live on one kept object.
		public static T GetComponent<T>(IfNotExist ifNotExist = IfNotExist.AddNew) where T : MonoBehaviour
		{
			if (s_object == null)
			{
				s_object = new GameObject("FacebookSDK");
				Object.DontDestroyOnLoad(s_object);
			}
			T component = s_object.GetComponent<T>();
			if (component == null && ifNotExist == IfNotExist.AddNew)
				component = s_object.AddComponent<T>();
			return component;
		}
	}
}
