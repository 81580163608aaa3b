// Stand-in for Orthello 2D: OT makes and destroys sprites; OTObject's position and rotation are its transform's.
using UnityEngine;

public static class OT
{
	public static bool objectPooling;
	public static bool isValid { get { return true; } }

	// A copy of the scene's sprite object of that name, as it stands, made active: prototypes are kept inactive.
	public static OTSprite CreateSprite(string name)
	{
		GameObject prototype = System.Linq.Enumerable.FirstOrDefault(EngineLoop.Live(), go => go.MatchesPath(name));
		if (prototype == null) return null;
		GameObject copy = Object.Instantiate(prototype);
		copy.SetActive(true);
		return copy.GetComponent<OTSprite>();
	}

	public static void DestroyObject(Component o) { if (o != null) Object.Destroy(o.gameObject); }
	public static void DestroyObject(GameObject o) { if (o != null) Object.Destroy(o); }
}

public class OTObject : MonoBehaviour
{
	public delegate void ObjectDelegate(OTObject owner);
	[System.NonSerialized] public ObjectDelegate onCollision;
	public OTObject collisionObject;

	public Vector2 position
	{
		get { return transform.position; }
		set { transform.position = new Vector3(value.x, value.y, transform.position.z); }
	}
	public Vector2 worldPosition { get { return position; } set { position = value; } }

	public float rotation
	{
		get { return transform.eulerAngles.z; }
		set { Vector3 e = transform.eulerAngles; e.z = value; transform.eulerAngles = e; }
	}

	// Rotation 0 points up; r degrees counter-clockwise gives (-sin r, cos r).
	public Vector2 yVector
	{
		get { float r = rotation * Mathf.Deg2Rad; return new Vector2(-Mathf.Sin(r), Mathf.Cos(r)); }
	}

	public void RotateTowards(Vector2 point)
	{
		Vector2 d = point - position;
		rotation = Mathf.Atan2(-d.x, d.y) * Mathf.Rad2Deg;
	}

	// The host's `hit`: this object touches another.
	public void Touch(OTObject other)
	{
		collisionObject = other;
		if (onCollision != null) onCollision(this);
	}
}

public class OTSprite : OTObject { }

public class OTAnimatingSprite : OTSprite
{
	public string playing;
	public void PlayOnce(string animation) { playing = animation; }
	public void PlayLoop(string animation) { playing = animation; }
}
