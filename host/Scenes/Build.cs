/*
 * Scene builders call these helpers to create GameObjects, parent and place them, add components
 * and get them back for more setup. Obj underlies most of them. UI makes a RectTransform object
 * that Host.ScreenPoint reads as screen pixels, while Box and Box2D add colliders that it projects
 * through the camera MainCamera tags.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Start
{
	/// <summary>Small helpers the scene builders use to lay out objects as the scene files would.</summary>
	public static class Build
	{
		public static GameObject Obj(string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
		{
			var go = new GameObject(name);
			// With false the local transform is kept, so x, y and z are offsets from the parent.
			if (parent != null) go.transform.SetParent(parent.transform, false);
			go.transform.localPosition = new Vector3(x, y, z);
			return go;
		}
		public static GameObject Hidden(string name, GameObject parent = null)
		{
			var go = Obj(name, parent);
			// Host.Find still finds a hidden object but prefers an active one of the same name.
			go.SetActive(false);
			return go;
		}
		/// <summary>An object with a box collider of the given size, to be touched through the main camera.</summary>
		public static GameObject Box(string name, GameObject parent, float x, float y, float w = 1, float h = 1, float z = 0)
		{
			var go = Obj(name, parent, x, y, z);
			// The depth stays 1; only width and height vary.
			go.AddComponent<BoxCollider>().size = new Vector3(w, h, 1);
			return go;
		}
		public static GameObject Box2D(string name, GameObject parent, float x, float y, float w = 1, float h = 1)
		{
			var go = Obj(name, parent, x, y);
			go.AddComponent<BoxCollider2D>().size = new Vector2(w, h);
			return go;
		}
		public static Camera MainCamera(float x = 0, float y = 0, float size = 5, GameObject parent = null)
		{
			var go = Obj("Main Camera", parent, x, y, -10);
			// The tag is what Camera.main finds, which ScreenPoint relies on.
			go.tag = "MainCamera";
			var cam = go.AddComponent<Camera>();
			// Orthographic size is half the view's height in world units, so 5 shows 10 units top
			// to bottom.
			cam.orthographicSize = size;
			return cam;
		}
		/// <summary>A UI object; its position is in screen pixels.</summary>
		public static GameObject UI(string name, GameObject parent = null, float x = 0, float y = 0, float w = 100, float h = 100)
		{
			// The RectTransform is what ScreenPoint checks to read the position directly.
			var go = new GameObject(name, typeof(RectTransform));
			if (parent != null) go.transform.SetParent(parent.transform, false);
			var rt = (RectTransform)go.transform;
			rt.localPosition = new Vector3(x, y, 0);
			rt.sizeDelta = new Vector2(w, h);
			return go;
		}
		public static Text Label(string name, GameObject parent = null, string text = "")
		{
			var t = UI(name, parent).AddComponent<Text>();
			t.text = text;
			return t;
		}
		/// <summary>A UI button that runs onClick when clicked.</summary>
		public static GameObject Button(string name, GameObject parent, Action onClick)
		{
			var go = UI(name, parent);
			go.AddComponent<Image>();
			var b = go.AddComponent<Button>();
			// Null adds no listener, for buttons wired afterwards such as ReklamaIcons.
			if (onClick != null) b.onClick.AddListener(() => onClick());
			return go;
		}
		public static T With<T>(this GameObject go, Action<T> init = null) where T : Component
		{
			var c = go.AddComponent<T>();
			// Init runs before the component is returned.
			if (init != null) init(c);
			return c;
		}
		public static AudioClip Clip(string name, float length = 1f) { return new AudioClip { name = name, length = length }; }
	}
}
