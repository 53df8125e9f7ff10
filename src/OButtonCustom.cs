using UnityEngine;

/**
 * @class OButtonCustom
 * @brief Button class that modifies OButton class for custom purpose button
 * */
public class OButtonCustom : OButton
{
	/// constructor
	public OButtonCustom()
	{
	}
} 				//class OButtonCustom : OButton
