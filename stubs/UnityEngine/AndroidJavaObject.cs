// Stand-in for the Unity engine's AndroidJavaObject, a Java plug-in object (engine stand-in; the AdMob
// plug-in reached through it prints each call, and an ad is always available).
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		readonly string m_className;

		public AndroidJavaObject(string className, params object[] args)
		{
			m_className = className;
			Debug.Log("AndroidJavaObject new " + className + "(" + Join(args) + ")");
		}

		public void Call(string methodName, params object[] args)
		{
			Debug.Log("AndroidJavaObject " + m_className + "." + methodName + "(" + Join(args) + ")");
		}

		// bool queries (is an ad / the service available) answer true; anything else gives the default.
		public ReturnType Call<ReturnType>(string methodName, params object[] args)
		{
			Call(methodName, args);
			if (typeof(ReturnType) == typeof(bool))
				return (ReturnType)(object)true;
			return default(ReturnType);
		}

		static string Join(object[] args) { return args == null ? "" : string.Join(", ", args); }
	}
}
