// Stand-in for the Unity engine: only the empty types that the plug-in names.
namespace UnityEngine
{
	/// <summary>
	/// Unity warns on new MonoBehaviour; this stub does not.
	/// </summary>
	public class MonoBehaviour
	{
	}

	public class Sprite
	{
	}
}
