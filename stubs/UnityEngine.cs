// Stand-in for the Unity engine.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine;

public class GameObject {

	public Transform transform = new();
	public List<Component> components = new();
	public bool activeSelf = true;

	public GameObject(Transform parent = null) {
		transform.gameObject = this;
		transform.root = parent == null ? transform : parent.root;
		parent?.children.Add(transform);
	}

	public T AddComponent<T>() where T : Component, new() {
		T component = new();
		component.gameObject = this;
		components.Add(component);
		return component;
	}

	public void SetActive(bool value) {
		activeSelf = value;
	}
}

public class Component {

	public GameObject gameObject;

	public Transform transform {
		get { return gameObject.transform; }
	}

	public T GetComponentInChildren<T>() where T : Component {
		T found = gameObject.components.OfType<T>().FirstOrDefault();
		foreach (Transform child in transform.children) {
			found = found ?? child.GetComponentInChildren<T>();
		}
		return found;
	}
}

public class Transform : Component {

	public Transform root;
	public List<Transform> children = new();
}

public class MonoBehaviour : Component {

	public List<IEnumerator> coroutines = new();

	/// <summary>
	/// Unity resumes the routine each frame; this stub runs only its first step and leaves later
	/// steps to callers.
	/// </summary>
	public void StartCoroutine(IEnumerator routine) {
		routine.MoveNext();
		coroutines.Add(routine);
	}
}

public static class PlayerPrefs {

	static Dictionary<string, string> values = new();

	public static bool HasKey(string key) {
		return values.ContainsKey(key);
	}

	/// <summary>
	/// A missing key throws KeyNotFoundException here; Unity instead returns a default.
	/// </summary>
	public static string GetString(string key) {
		return values[key];
	}

	public static void SetString(string key, string value) {
		values[key] = value;
	}
}

public static class Random {

	public static float Range(float min, float max) {
		return min + (float)System.Random.Shared.NextDouble() * (max - min);
	}
}

public class WaitForSeconds {

	public WaitForSeconds(float seconds) {
	}
}
