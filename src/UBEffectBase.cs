/*
 * Holds static state shared by all effect components: a rendering-in-progress flag and a cache of
 * render textures keyed by string.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

public class UBEffectBase: MonoBehaviour
{

		public static bool InsideRendering {
				get { 
						return _insiderendering;
				}
				set { 
						_insiderendering = value;
				}
		}
		public static Dictionary<String, RenderTexture> AlreadyRendered = new Dictionary<string, RenderTexture> ();
		

		private static bool _insiderendering = false;


}
