using OpenFramework;

namespace MrAsghar2
{
	/// <summary>
	/// This game's context; its services are made with it, before any service's Awake reads them.
	/// </summary>
	public class MrAsgharContext : Context
	{
		public PlayerPropertyService playerPropertyService = new PlayerPropertyService();
		public SaveLoadService saveLoadService = new SaveLoadService();
	}
}
