// Stands in for the Unity engine, which does not exist here: 2D colliders as axis-aligned boxes and their triggers.
// No gravity and no collisions: nothing moves a body but the scripts and the start.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {

	public class Collider2D : Behaviour {

		public bool isTrigger;
		public Vector2 size = new Vector2(1, 1);

		internal bool Overlaps(Vector2 centre, Vector2 otherSize) {
			Vector3 position = transform.position;
			return Math.Abs(position.x - centre.x) < (size.x + otherSize.x) / 2 && Math.Abs(position.y - centre.y) < (size.y + otherSize.y) / 2;
		}
	}

	public struct RaycastHit2D {

		public Transform transform;
	}

	public static class Physics2D {

		internal static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

		/// <summary>
		/// Only the ray of zero length that the scripts cast: the collider under the point, if any.
		/// </summary>
		public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction) {
			Collider2D hit = Boxes().FirstOrDefault(box => box.Overlaps(origin, Vector2.zero));
			return new RaycastHit2D { transform = hit?.transform };
		}

		static List<Collider2D> Boxes() {
			return Host.objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Collider2D>()).Where(box => box.enabled).ToList();
		}

		/// <summary>
		/// Two boxes that start to overlap, one of them a trigger, send OnTriggerEnter2D(the other) to each object.
		/// </summary>
		internal static void Step() {
			List<Collider2D> boxes = Boxes();
			HashSet<(Collider2D, Collider2D)> now = new HashSet<(Collider2D, Collider2D)>();
			for (int i = 0; i < boxes.Count; i++) {
				for (int j = i + 1; j < boxes.Count; j++) {
					Collider2D a = boxes[i], b = boxes[j];
					if ((a.isTrigger || b.isTrigger) && a.Overlaps(b.transform.position, b.size) && now.Add((a, b)) && !touching.Contains((a, b))) {
						a.gameObject.SendMessage("OnTriggerEnter2D", b);
						b.gameObject.SendMessage("OnTriggerEnter2D", a);
					}
				}
			}
			touching = now;
		}
	}
}
