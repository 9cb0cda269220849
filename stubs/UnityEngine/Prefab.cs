// Stand-in for Unity's prefabs (the host's side: objects kept in the project, outside any scene). A prefab is
// never updated nor found; Instantiate makes live copies of it. The start's scene tables make with it the
// prefabs whose parts hold scripts of their own (a row's checkbox, a card's button).
namespace UnityEngine
{
	public static class Prefab
	{
		/// <summary>A prefab holding the given scripts; objects put under it are its parts.</summary>
		public static GameObject Make(string name, params System.Type[] scripts)
		{
			GameObject go = Engine.Make(name, scripts);
			go.asset = true;
			return go;
		}
	}
}
