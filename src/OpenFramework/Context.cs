using UnityEngine;

namespace OpenFramework
{
	/// <summary>
	/// The scene's context object, which each game derives to hold its services.
	/// </summary>
	public class Context : MonoBehaviour
	{
	}
}
