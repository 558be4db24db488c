using UnityEngine;

/// <summary>
/// Base of the scene managers: instance is the live T of the loaded scene, so a new scene's
/// manager replaces the old one's when it wakes.
/// </summary>
public class SingletonMono<T> : MonoBehaviour where T : MonoBehaviour
{
	public static T instance;

	protected virtual void Awake()
	{
		instance = this as T;
	}
}
