using UnityEngine;
using UnityEngine.SceneManagement;

namespace MrAsghar2.GamePlay
{
	/// <summary>
	/// Leaves the level for the map or plays it again.
	/// </summary>
	public class LevelController : MonoBehaviour
	{
		public void BackToMap()
		{
			SceneManager.LoadScene("Map");
		}

		public void ResetLevel()
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().name);
		}
	}
}
