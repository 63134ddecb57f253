// Stand-in for Unity's scene manager (UnityEngine.SceneManagement): no scene files, but a table of
// builders, one for each scene name, that the start fills in.
using System;
using System.Collections.Generic;

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();

		// The old scene's started scripts get OnDestroy, its objects, coroutines and invokes end; the
		// named scene is built.
		public static void LoadScene(string name)
		{
			Engine.Clear();
			builders[name]();
		}
	}
}
