/*
 * Spins its object about the local z axis by _speed degrees per second.
 */
using UnityEngine;

public class RotateScript : MonoBehaviour
{
	private Transform _transform;
	
	[SerializeField]
	private float _speed = 50f;

	private void Awake()
	{
		_transform = GetComponent<Transform>();
	}

	private void Update()
	{
		_transform.Rotate(Vector3.forward, Time.deltaTime * _speed);
	}
}
