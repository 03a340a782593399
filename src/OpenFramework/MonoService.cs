using UnityEngine;

namespace OpenFramework
{
	/// <summary>
	/// A behaviour that reaches the game's services through the scene's context object.
	/// </summary>
	public class MonoService : MonoBehaviour
	{
		public Context context;
	}
}
