// What the Unity editor does for the scene builders here: objects laid out in a hierarchy, components added, tags and layers set.
using UnityEngine;
using UnityEngine.UI;

static class Kit
{
	public static Transform Obj(string name, Transform parent = null, float x = 0, float y = 0, bool active = true)
	{
		GameObject o = new GameObject(name);
		o.transform.parent = parent;
		o.transform.localPosition = new Vector3(x, y, 0);
		o.SetActive(active);
		return o.transform;
	}

	public static T Add<T>(this Transform t) where T : Component, new()
	{
		return t.gameObject.AddComponent<T>();
	}

	public static Transform Box(this Transform t, float width, float height, string layer = "Default")
	{
		t.Add<BoxCollider>().size = new Vector3(width, height, 1);
		t.gameObject.layer = LayerMask.NameToLayer(layer);
		return t;
	}

	public static Transform Tagged(this Transform t, string tag)
	{
		t.gameObject.tag = tag;
		return t;
	}

	public static Camera MainCamera()
	{
		Transform eye = Obj("Main Camera").Tagged("MainCamera");
		eye.localPosition = new Vector3(0, 0, -10);
		return eye.Add<Camera>();
	}

	public static AudioClip Clip(string name)
	{
		return new AudioClip { name = name };
	}

	// A UI button wired in the inspector to a public method.
	public static Transform UiButton(string name, Transform parent, System.Action onClick, bool active = true)
	{
		Transform t = Obj(name, parent, 0, 0, active);
		t.Add<Button>().onClick.AddListener(onClick);
		return t;
	}

	// name1 to nameN side by side, hidden: the scripts show them.
	public static Transform[] Row(string name, Transform parent, int count)
	{
		Transform[] row = new Transform[count];
		for (int i = 0; i < count; i++)
		{
			row[i] = Obj(name + (i + 1), parent, i, 0, false);
		}
		return row;
	}
}
