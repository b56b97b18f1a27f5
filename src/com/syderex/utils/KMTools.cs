/*
 * Utility helpers for Unity. They scale immediate-mode GUI buttons from a 1136x640 design space to
 * the real screen, shorten type names, create child GameObjects under a parent with a reset local
 * transform, and pick a random item from a List. Both button helpers place their rectangle through
 * KMRect. The generic AddChild<T> overloads go through the non-generic AddChild and name the new
 * object with GetTypeName<T>. ListExt keeps one static Random that all calls share.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

namespace com.syderex.utils
{
	public class KMTools
	{
		public KMTools ()
		{
		}
		
		public static bool GUIHiddenButton(float _x,float _y,float _width,float _height)
		{
			// A default GUIStyle draws no background, so only the loaded texture shows. If the
			// resource does not load as a Texture, the cast gives null.
			GUIStyle style = new GUIStyle();

			return GUI.Button(KMRect(_x,_y,_width,_height), Resources.Load("AAA") as Texture, style);
		}
		public static bool GUIScaleButton(float _x,float _y,float _width,float _height,string _str)
		{
			return GUI.Button(KMRect(_x,_y,_width,_height), _str);
		}
		
		public static Rect KMRect(float _x,float _y,float _width,float _height)
		{
			// Design resolution, swapped to 640x1136 when the screen is portrait. A square screen
			// keeps the landscape values.
			float screenScaleX = 1136f;
			float screenScaleY = 640f;
			if(Screen.width < Screen.height){
				screenScaleX = 640;
				screenScaleY = 1136;
			}
			
			float _width_scale = _width / screenScaleX;
			float width = _width_scale * Screen.width;
			
			float _height_scale = _height / screenScaleY;
			float height = _height_scale * Screen.height;
			
			// Example on a 2272x1280 screen: KMRect(100,50,200,80) gives x=200, y=100, width=400,
			// height=160.
			float x = _x / screenScaleX * Screen.width;
			float y = _y / screenScaleY * Screen.height;
			return new Rect (x, y, width, height);
		}

	    /// <summary>
	    /// Trims a leading "UI" or "UnityEngine." (12 characters), so UnityEngine.Camera becomes
	    /// "Camera". The "UI" test runs on the full name, so it only matters for types with no
	    /// namespace.
	    /// </summary>
	    static public string GetTypeName<T> () { string s = typeof(T).ToString(); if (s.StartsWith("UI")) s = s.Substring(2); else if (s.StartsWith("UnityEngine.")) s = s.Substring(12); return s; }

	    /// <summary>
	    /// Safe version of obj.name which will return the object's type name if the object is null.
	    /// </summary>

	    static public string GetTypeName (UnityEngine.Object obj)
	    {
	        // A destroyed object compares equal to null through Unity's operator, so it also
	        // returns "Null".
	        if (obj == null) return "Null"; string s = obj.GetType().ToString();
	        if (s.StartsWith("UI")) s = s.Substring(2);
	        else if (s.StartsWith("UnityEngine.")) s = s.Substring(12);
	        return s;
	    }

	    static public GameObject AddChild (GameObject parent)
	    {
	        return AddChild(parent, true);
	    }

	    /// <summary>
	    /// Add a new child game object.
	    /// </summary>

	    static public GameObject AddChild (GameObject parent, bool undo)
	    {
	        // Without a parent, the object stays at the scene root with a default transform.
	        GameObject go = new GameObject();

	        if (parent != null)
	        {
	            Transform t = go.transform;
	            // Setting parent keeps the world pose. The local resets that follow then place the
	            // child exactly at the parent's origin, on the parent's layer.
	            t.parent = parent.transform;
	            t.localPosition = Vector3.zero;
	            t.localRotation = Quaternion.identity;
	            t.localScale = Vector3.one;
	            go.layer = parent.layer;
	        }
	        return go;
	    }

	    /// <summary>
	    /// Instantiate an object and add it to the specified parent.
	    /// </summary>

	    static public GameObject AddChild (GameObject parent, GameObject prefab)
	    {
	        // The clone keeps the prefab's transform values unless a parent is given below.
	        GameObject go = GameObject.Instantiate(prefab) as GameObject;

	        if (go != null && parent != null)
	        {
	            Transform t = go.transform;
	            t.parent = parent.transform;
	            t.localPosition = Vector3.zero;
	            t.localRotation = Quaternion.identity;
	            t.localScale = Vector3.one;
	            go.layer = parent.layer;
	        }
	        return go;
	    }

	    static public T AddChild<T> (GameObject parent) where T : Component
	    {
	        GameObject go = AddChild(parent);
	        // For example, AddChild<Camera> produces an object named "Camera" that carries the new
	        // Camera.
	        go.name = GetTypeName<T>();
	        return go.AddComponent<T>();
	    }

	    static public T AddChild<T> (GameObject parent, bool undo) where T : Component
	    {
	        GameObject go = AddChild(parent, undo);
	        go.name = GetTypeName<T>();
	        return go.AddComponent<T>();
	    }
	}

    public static class ListExt
    {
            // One generator for all calls, so calls in quick succession differ.
            static System.Random r = new System.Random();

            /// <summary>
            /// Random item from given list.
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <param name="list"></param>
            /// <returns></returns>
            public static T RandomItem<T>(this List<T> list)
            {
                if (list.Count == 0)
                {
                    // For an empty list this is null for reference types and 0 for numbers, so
                    // callers cannot tell "empty" from a stored default.
                    return default(T);
                }
                else if (list.Count == 1)
                {
                    return list[0];
                }
                else
                {
                    // The upper bound of Next is exclusive, so the index always falls in
                    // 0..Count-1.
                    return list[r.Next(0, list.Count)];
                }
            }
    }
}
