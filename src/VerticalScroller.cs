using UnityEngine;

public class VerticalScroller : MonoBehaviour
{
	public Transform content;

	private Vector3 lastPosition;

	void Start()
	{
		lastPosition = content.position;
	}

	void Update()
	{
		lastPosition = content.position;
	}

	/// <summary>
	/// True when the content moved since the last frame.
	/// </summary>
	public bool isMoved()
	{
		Vector3 position = content.position;
		return position.x != lastPosition.x || position.y != lastPosition.y || position.z != lastPosition.z;
	}
}
