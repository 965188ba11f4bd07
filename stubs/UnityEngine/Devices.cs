// Stands in for the Unity engine, which does not exist here: the camera, input, the application, and components
// that would drive a device (sound, sprites, text). No device is rebuilt: each keeps what it would show or play.
namespace UnityEngine {

	/// <summary>
	/// An orthographic camera over a screen of pixelWidth x pixelHeight.
	/// </summary>
	public class Camera : Behaviour {

		public float orthographicSize = 5;
		public int pixelWidth = 1600;
		public int pixelHeight = 1000;

		/// <summary>
		/// The active camera tagged MainCamera.
		/// </summary>
		public static Camera main {
			get {
				GameObject camera = Host.objects.Find(o => o.activeInHierarchy && o.tag == "MainCamera");
				return camera?.GetComponent<Camera>();
			}
		}

		public Vector3 ScreenToWorldPoint(Vector3 position) {
			Vector3 centre = transform.position;
			float halfWidth = orthographicSize * pixelWidth / pixelHeight;
			return new Vector3(centre.x + (2 * position.x / pixelWidth - 1) * halfWidth,
				centre.y + (2 * position.y / pixelHeight - 1) * orthographicSize, centre.z + position.z);
		}

		public Ray ScreenPointToRay(Vector3 position) {
			return new Ray(ScreenToWorldPoint(position), new Vector3(0, 0, 1));
		}
	}

	public enum KeyCode {
		None,
		Escape
	}

	/// <summary>
	/// The left mouse button and the keyboard; the host sets them before a frame.
	/// </summary>
	public static class Input {

		public static Vector3 mousePosition;
		// host: the key that is down in this frame
		public static KeyCode keyDown;
		static bool held, down, up;

		public static bool GetMouseButton(int button) {
			return held;
		}

		public static bool GetMouseButtonDown(int button) {
			return down;
		}

		public static bool GetMouseButtonUp(int button) {
			return up;
		}

		public static bool GetKeyDown(KeyCode key) {
			return keyDown == key;
		}

		// host: presses or releases the button; Down or Up is true until the frame ends
		public static void SetMouseButton(bool pressed) {
			down = pressed && !held;
			up = held && !pressed;
			held = pressed;
		}

		internal static void EndFrame() {
			down = up = false;
			keyDown = KeyCode.None;
		}
	}

	public static class Application {

		// host: set by Quit; the start ends on it
		public static bool quitting;

		public static void Quit() {
			quitting = true;
		}
	}

	public class AudioClip : Object {
	}

	public class AudioSource : Behaviour {

		public AudioClip clip;
		// host: no device plays it, so the last clip played once is kept
		public AudioClip lastOneShot;

		public bool isPlaying { get; private set; }

		public void Play() {
			isPlaying = true;
		}

		public void Stop() {
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) {
			lastOneShot = clip;
		}
	}

	public class Sprite : Object {
	}

	public class SpriteRenderer : Behaviour {

		public Sprite sprite;
	}

	public class TextMesh : Component {

		public string text;
	}

	public class MeshRenderer : Behaviour {
	}

	public class HideInInspector : System.Attribute {
	}
}
