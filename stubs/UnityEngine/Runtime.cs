// Stand-in for the Unity engine: time, input, saved prefs, the application, resources, the social
// platform and the plain components (camera, renderers, animator, audio, UI text). Nothing is
// drawn or heard: sounds, ads and reports are printed as lines through Host.Log.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;

namespace UnityEngine {

	public static class Time {
		public static float timeScale = 1f;
		public static float deltaTime;
		public static float time;
	}

	public static class Input {
		public static bool GetKey (string name) => Host.keys.ContainsKey (name);
		public static bool GetKeyDown (string name) => Host.keys.TryGetValue (name, out int frame) && frame == Host.frame;
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live only in this dictionary and only as ints, where Unity's PlayerPrefs also
		/// keeps floats and strings and writes them to disk.
		/// </summary>
		static readonly Dictionary<string, int> values = new Dictionary<string, int> ();

		public static int GetInt (string key) => values.TryGetValue (key, out int value) ? value : 0;
		public static void SetInt (string key, int value) => values[key] = value;
		public static void DeleteAll () => values.Clear ();
	}

	public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

	public static class Application {
		public static int targetFrameRate = -1;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;

		// The scene is loaded at the start of the next frame.
		public static void LoadLevel (string name) => Host.pendingScene = name;

		public static void Quit () {
			Host.quit = true;
			Host.Log ("Application quit");
		}
	}

	public static class QualitySettings {
		public static int vSyncCount;
		public static int antiAliasing;
		public static int masterTextureLimit;
	}

	public static class Debug {
		public static void Log (object message) => Host.Log (message.ToString ());
		public static void DrawRay (Vector3 start, Vector3 dir, Color color) {
		}
	}

	public static class Resources {
		// A registered prefab, or for art that is missing, a blank object named after the path.
		public static Object Load (string path) => Host.Prefab (path) ?? Host.Asset (() => new GameObject (path));
	}

	public static class Social {
		public static ILocalUser localUser { get; } = new LocalUser ();

		public static void ReportProgress (string achievementID, double progress, Action<bool> callback) {
			Host.Log ("ReportProgress " + achievementID + " " + progress);
			callback (true);
		}

		public static void ReportScore (long score, string board, Action<bool> callback) {
			Host.Log ("ReportScore " + score + " " + board);
			callback (true);
		}

		public static void ShowAchievementsUI () => Host.Log ("Achievements shown");

		class LocalUser : ILocalUser {
			public void Authenticate (Action<bool> callback) {
				Host.Log ("Signed in");
				callback (true);
			}
		}
	}

	public enum CameraClearFlags { Skybox = 1, SolidColor = 2 }

	public class Camera : Behaviour {
		public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
		public Color backgroundColor;
	}

	public class Shader {
		public string name;
		/// <summary>
		/// Any name gives a new shader here, where Unity's Shader.Find returns null for a shader it
		/// cannot find.
		/// </summary>
		public static Shader Find (string name) => new Shader { name = name };
	}

	public class Material {
		public Shader shader;
		readonly Dictionary<string, float> floats = new Dictionary<string, float> ();

		public void SetFloat (string name, float value) => floats[name] = value;
		public float GetFloat (string name) => floats.TryGetValue (name, out float value) ? value : 0f;
	}

	public class Renderer : Component {
		public bool enabled = true;
		Material _material;

		public Material material { get => _material ??= new Material (); set => _material = value; }
	}

	public class MeshRenderer : Renderer {
	}

	public class Animator : Behaviour {
		readonly Dictionary<string, bool> parameters = new Dictionary<string, bool> ();

		public void SetBool (string name, bool value) => parameters[name] = value;
		public void SetTrigger (string name) => parameters[name] = true;
		public bool GetBool (string name) => parameters.TryGetValue (name, out bool value) && value;
	}

	public class AudioSource : Behaviour {
		public bool loop;
		public bool mute;
		public bool isPlaying { get; private set; }

		public void Play () {
			isPlaying = true;
			Host.Log ("Sound " + name);
		}

		public void Stop () => isPlaying = false;
	}
}

namespace UnityEngine.SocialPlatforms {
	public interface ILocalUser {
		void Authenticate (Action<bool> callback);
	}
}

namespace UnityEngine.UI {
	public class Text : Behaviour {
		public string text = "";
	}
}
