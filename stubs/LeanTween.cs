// Stand-in for the LeanTween tweening library: move slides an object to the target position over
// the given seconds as frames pass.
using System.Collections;
using UnityEngine;

public static class LeanTween
{
	public static void move(GameObject gameObject, Vector3 to, float time) => Engine.Run(Move(gameObject.transform, to, time));

	static IEnumerator Move(Transform transform, Vector3 to, float time)
	{
		Vector3 from = transform.position;
		float start = Time.time;
		while (Time.time < start + time) {
			transform.position = Vector3.Lerp(from, to, (Time.time - start) / time);
			yield return null;
		}
		transform.position = to;
	}
}
